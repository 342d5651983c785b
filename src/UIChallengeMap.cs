/*
 * A challenge map screen that Show makes active; bLoadedRaceMap starts false.
 */
using UnityEngine;

public class UIChallengeMap : MonoBehaviour
{
	public bool bLoadedRaceMap = false;

	public void Show(bool flag)
	{
		gameObject.SetActive(true);
	}
}
