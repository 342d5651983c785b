/*
 * The challenge list screen: it holds one entry each for classic, speed and word, and shows itself
 * with the chosen mode as its title.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The challenge list, one entry a mode.
/// </summary>
public class UIChallenge : MonoBehaviour
{
	public class Challenge
	{
		public GameMode mode;
	}

	public Challenge[] challengeList = {
		new Challenge { mode = GameMode.CLASSIC },
		new Challenge { mode = GameMode.SPEED },
		new Challenge { mode = GameMode.WORD }
	};

	public Text textTitle;

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Show(GameMode mode)
	{
		// The enum name is shown as it stands, e.g. WORD.
		textTitle.text = mode.ToString();
		Show();
	}
}
