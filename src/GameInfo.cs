using UnityEngine;

/// <summary>
/// The player's progress and options. The properties are kept in PlayerPrefs under their own names.
/// </summary>
public class GameInfo : MonoSingleton<GameInfo>
{
	public static bool bUseCoin = true;
	// Games started since launch.
	public static int PlayCount = 0;

	public bool dontLoadMap = false;
	public bool UseChallengeMap = true;
	public bool IsGdprApplicable = false;
	public bool ForceNoAds = false;

	public int BestScore { get { return PlayerPrefs.GetInt("BestScore",0); } set { PlayerPrefs.SetInt("BestScore",value); } }
	public int BestTrack { get { return PlayerPrefs.GetInt("BestTrack",0); } set { PlayerPrefs.SetInt("BestTrack",value); } }
	public int Star { get { return PlayerPrefs.GetInt("Star",0); } set { PlayerPrefs.SetInt("Star",value); } }
	public int Coin { get { return PlayerPrefs.GetInt("Coin",0); } set { PlayerPrefs.SetInt("Coin",value); } }
	public int RacePlayCount { get { return PlayerPrefs.GetInt("RacePlayCount",0); } set { PlayerPrefs.SetInt("RacePlayCount",value); } }
	public bool UseVibrate { get { return PlayerPrefs.GetInt("UseVibrate",1)==1; } set { PlayerPrefs.SetInt("UseVibrate",value?1:0); } }
	public bool UseSound { get { return PlayerPrefs.GetInt("UseSound",1)==1; } set { PlayerPrefs.SetInt("UseSound",value?1:0); } }

	/// <summary>
	/// The saved stat of that name, such as PLAYDAYS or PLAYGAMES; 0 where none is saved.
	/// </summary>
	public int GetAchieveGameStat(string name)
	{
		return PlayerPrefs.GetInt(name,0);
	}
}
