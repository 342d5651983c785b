using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The race info shown before a track starts.
/// </summary>
public class UIChallengeReady : MonoBehaviour
{
	public Text textTitle;
	public Text textDesc;

	public void ShowRaceInfo(int stage, string desc)
	{
		textTitle.text = string.Format("Track {0}", stage);
		textDesc.text = desc;
		gameObject.SetActive(true);
	}
}
