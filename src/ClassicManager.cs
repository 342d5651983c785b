using UnityEngine;

public class ClassicManager : MonoSingleton<ClassicManager>
{
	// NEW_CLASSIC is set by the progression when a stage opens that has not been tried yet.
	public bool HasNewStage()
	{
		return PlayerPrefs.GetInt("NEW_CLASSIC",0)==1;
	}
}
