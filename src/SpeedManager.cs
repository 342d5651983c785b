using UnityEngine;

public class SpeedManager : MonoSingleton<SpeedManager>
{
	// NEW_SPEED is set by the progression when a stage opens that has not been tried yet.
	public bool HasNewStage()
	{
		return PlayerPrefs.GetInt("NEW_SPEED",0)==1;
	}
}
