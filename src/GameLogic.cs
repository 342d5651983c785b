/*
 * Looks up challenge rows in two fixed tables, counts the cleared word challenges, reports new
 * stages from the mode managers' saved flags, and counts plays when a mission starts.
 */
using System;
using System.Linq;

public class GameLogic : MonoSingleton<GameLogic>
{
	// The word challenges: key, type, value, speed, time.
	static readonly WordTable[] wordTable = {
		new WordTable(1,1,0,0,0),
		new WordTable(2,2,30,0,0),
		new WordTable(3,1,0,0,0),
		new WordTable(4,3,50,0,40),
		new WordTable(5,4,20,0,0)
	};

	// The race tracks in order: key, score.
	public static readonly RaceTable[] raceTable = {
		new RaceTable(1,100),
		new RaceTable(2,200),
		new RaceTable(3,300)
	};

	/// <summary>
	/// Word stages come from wordTable and race stages from raceTable, matched by key. Classic,
	/// speed or an unknown key give null. For example, RACE with stage 2 gives the row described as
	/// "Score 200 points".
	/// </summary>
	public ChallengeInfo GetInfo(GameMode mode, int stage)
	{
		if(mode==GameMode.WORD)
			return Array.Find(wordTable, w => w.key==stage);
		if(mode==GameMode.RACE)
			return Array.Find(raceTable, r => r.key==stage);
		return null;
	}

	public int GetChallengeTableCount()
	{
		return wordTable.Length;
	}

	public int GetChallengeClearCount()
	{
		return wordTable.Count(w => w.IsCleared());
	}

	public bool HasNewChallenge()
	{
		return MonoSingleton<ClassicManager>.Instance.HasNewStage() || MonoSingleton<SpeedManager>.Instance.HasNewStage() || MonoSingleton<WordManager>.Instance.HasNewStage();
	}

	public void StartMission(GameMode mode, int stage)
	{
		// PlayCount counts every mode and is not saved; RacePlayCount is saved and counts races
		// only.
		GameInfo.PlayCount++;
		if(mode==GameMode.RACE)
			MonoSingleton<GameInfo>.Instance.RacePlayCount++;
	}
}
