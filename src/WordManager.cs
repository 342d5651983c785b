using System;
using UnityEngine;

public class WordManager : MonoSingleton<WordManager>
{
	// The words of the "Complete the word" challenges, by challenge key.
	static readonly WordStageInfo[] stages = {
		new WordStageInfo { key = 1, word = "RED" },
		new WordStageInfo { key = 3, word = "BLUE" }
	};

	// NEW_WORD is set by the progression when a stage opens that has not been tried yet.
	public bool HasNewStage()
	{
		return PlayerPrefs.GetInt("NEW_WORD",0)==1;
	}

	public WordStageInfo GetStageInfo(int key)
	{
		return Array.Find(stages, s => s.key==key);
	}
}
