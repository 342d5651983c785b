/*
 * Returns to the main screen: hides the race info, then shows and opens the ready screen.
 */
using UnityEngine;

public class GameStateEnd : MonoBehaviour
{
	public void OnGoMain()
	{
		MonoSingleton<UI>.Instance.challengeReady.gameObject.SetActive(false);
		MonoSingleton<UI>.Instance.ready.gameObject.SetActive(true);
		MonoSingleton<UI>.Instance.ready.Show();
	}
}
