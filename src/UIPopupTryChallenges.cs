/*
 * Picks the first entry in the challenge list whose mode reports a new stage, then shows a popup
 * naming that mode. Confirming the popup opens the challenge screen on that mode. If no mode has a
 * new stage, nothing is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class UIPopupTryChallenges : MsgBox
{
	public void ShowPopup()
	{
		
		GameMode mode = GameMode.CLASSIC;


		bool bShowPopup = false;


		string message = "Try Speed mode!";

		for(int i=0;i< MonoSingleton<UI>.Instance.challenge.challengeList.Length;i++)
		{
			var m = MonoSingleton<UI>.Instance.challenge.challengeList[i].mode;
			// Modes other than these three match no case, so such entries never trigger the popup.
			switch(m)
			{
				case GameMode.CLASSIC:
				{
					if(MonoSingleton<ClassicManager>.Instance.HasNewStage())
					{
						bShowPopup = true;
						mode = GameMode.CLASSIC;
						message = "Try Classic mode!";
					}
				}
				break;
				case GameMode.SPEED:
				{
					if(MonoSingleton<SpeedManager>.Instance.HasNewStage())
					{
						bShowPopup = true;
						mode = GameMode.SPEED;
						message = "Try Speed mode!";
					}
				}
				break;
				case GameMode.WORD:
				{
					if(MonoSingleton<WordManager>.Instance.HasNewStage())
					{
						bShowPopup = true;
						mode = GameMode.WORD;
						message = "Try Word mode!";
					}
				}
				break;
			}
			// Stopping at the first hit keeps list order as the priority: a later mode with a new
			// stage is ignored.
			if(bShowPopup)
				break;
		}

		if(!bShowPopup)
			return;

		Show(message, ()=>{
			MonoSingleton<UI>.Instance.challenge.Show(mode);
		}, null);

	}
}
