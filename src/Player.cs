/*
 * Holds a spark effect object and a score type, SCORE or WORD.
 */
using UnityEngine;

public class Player : MonoSingleton<Player>
{
	public enum ScoreType
	{
		SCORE,
		WORD
	}

	public GameObject fxSpark;
	public ScoreType scoreType;
}
