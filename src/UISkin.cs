using UnityEngine;

public class UISkin : MonoBehaviour
{
	// A visit is saved for CheckNewSkin, and the main screen's skin notice is cleared.
	public void Show()
	{
		gameObject.SetActive(true);
		PlayerPrefs.SetInt("VISIT_SKIN",1);
		PlayerPrefs.SetInt("SKIN_NOTICE",0);
	}
}
