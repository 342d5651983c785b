/*
 * Runs the main-menu ready screen. Show refreshes counters, toggles, notice badges and
 * cohort-specific layout from GameInfo and the item managers. It then either opens challenges,
 * when GameController has flagged it, or checks for newly unlocked items, and after half a second
 * reveals the tap-to-start panel. The button handlers play a click, then open popups, start
 * purchases or launch a race. The settings menu expands and collapses around its first element,
 * with isSettingOn as the shared state. The new-skin and daily-skin checks record what they
 * announce, through the managers or PlayerPrefs, so an unlock is not announced again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;
public class UIReady : MonoBehaviour
{
	public GameObject panel;

	public GameObject panelAndroid;
	public GameObject paneliOS;

	public GameObject[] settingAndroid;
	public GameObject[] settingIOS;

	/// <summary>
	/// True while the settings menu is expanded; OnSetting flips it and InitSetting resets it to
	/// collapsed.
	/// </summary>
	bool isSettingOn = false;
	public Image guideHand;
	public Image guideLine;

	public Text textScore;
	public Text textTrack;
	public Text textBest;
	public GameObject bestIcon;
	
	public GameObject panelGem;
	public Text textStar;

	public GameObject panelCoin;
	public Text textCoin;

	public Toggle vibrate;
	public Toggle sound;

	public GameObject fxComingSoon;
	
	public Button btnNoAds;
	public Button btnRestore;
	public Button btnNoAds_Android;
	public Button btnSetting;

	public Image imgPrivacyPolicy;
	
	public Text textChallengeClearCount;
	public Text textChallengeMaxCount;
	public Image challengeNotice;

	public Image skinNotice;
	public Text textSkinUnlockCount;
	public Text textSkinMaxCount;
	public Button btnSkin;

	public Text textRaceLevel;
	public GameObject raceNotice;

	/// <summary>
	/// Holds the looping guide-hand tween; while it is non-null StartHandMove does nothing, and
	/// nothing in this class clears it.
	/// </summary>
	Sequence seqHandMove=null;

	public GameObject btnRace;
	public GameObject btnShop;
	public GameObject btnBuyHeart;

	public Button btnNoAdsInShop;

	public GameObject btnChallenge;

	public static bool bShowFirstInterstitial = false;

	void Awake()
	{
		// Swaps the challenge map reference at wake, so OnChallenges and OnRace use the mixed map
		// for this cohort.
		if(VoodooSauce.GetPlayerCohort()=="REDO_CHALLENGE_PROGRESSION")
		{
			MonoSingleton<UI>.Instance.challengeMap = MonoSingleton<UI>.Instance.challengeMapMixed;
		}
	}

	public void Show()
	{
		paneliOS.SetActive(false);

		CheckPremium();

		// These reference swaps happen before any handler runs, so OnBalls and OnShop open the
		// replacement popups.
		if(VoodooSauce.GetPlayerCohort()=="CHANGE_ROAD_SKIN")
		{
			MonoSingleton<UI>.Instance.skin = MonoSingleton<UI>.Instance.skinTest;
		}

		if(GameInfo.bUseCoin)
		{
			MonoSingleton<UI>.Instance.shopPopup = MonoSingleton<UI>.Instance.newShopPopup;
		}

		InitSetting();

		textScore.text = string.Format("{0}", MonoSingleton<GameInfo>.Instance.BestScore);
		textTrack.text = string.Format("{0}", MonoSingleton<GameInfo>.Instance.BestTrack);
		// The toggles are inverted: a toggle that is on means the feature is off. OnVibrate and
		// OnSound write the inverse back, so both sides stay consistent.
		vibrate.isOn = !MonoSingleton<GameInfo>.Instance.UseVibrate;
		sound.isOn = !MonoSingleton<GameInfo>.Instance.UseSound;

		textBest.gameObject.SetActive(false);
		bestIcon.SetActive(true);
		btnShop.SetActive(false);

		btnNoAds.gameObject.SetActive(false);
		btnBuyHeart.SetActive(false);

		UpdateGem();
		// UpdateGem still runs, but when coins are in use the gem panel is hidden and the coin
		// panel is shown instead.
		if(GameInfo.bUseCoin)
		{
			panelCoin.SetActive(true);
			panelGem.SetActive(false);
			UpdateCoin();
		}

		if(VoodooSauce.GetPlayerCohort()=="ADD_RACE_IN_CHALLENGE")
		{
			btnRace.SetActive(false);
		}
		
		UpdateChallengeButton();

		// Returning here skips the skin counts, the race label, the challenge and new-item checks,
		// and the tap-to-start coroutine.
		if(MonoSingleton<GameInfo>.Instance.dontLoadMap)
			return;
		
		// The three new-unlock counts are summed, and any positive total sets a persisted flag.
		// This class only ever sets it to 1, so the badge stays on until the flag is cleared
		// elsewhere.
		if(MonoSingleton<SkinManager>.Instance.HasNewUnlockSkin()+
		   MonoSingleton<RoadManager>.Instance.HasNewUnlockSkin()+
		   MonoSingleton<TailManager>.Instance.HasNewUnlockSkin()>0)
		   {
			   PlayerPrefs.SetInt("SKIN_NOTICE",1);
		   }

		   if(VoodooSauce.GetPlayerCohort()=="CHANGE_UI_SKIN")
		   {
			   skinNotice.gameObject.SetActive(false);	
		   }
		   else if(PlayerPrefs.GetInt("SKIN_NOTICE",0)==1)
		   	skinNotice.gameObject.SetActive(true);
		   else
		   skinNotice.gameObject.SetActive(false);

		// The totals span ball, road and tail items. For example, 5+2+1 unlocked out of 20+10+8
		// displays 8 and 38.
		int UnlockCount = MonoSingleton<SkinManager>.Instance.GetUnlockedCount()+MonoSingleton<RoadManager>.Instance.GetUnlockedCount()+MonoSingleton<TailManager>.Instance.GetUnlockedCount();
		int TotalMaxCount = MonoSingleton<SkinManager>.Instance.GetMaxCount()+MonoSingleton<RoadManager>.Instance.GetMaxCount()+MonoSingleton<TailManager>.Instance.GetMaxCount();
		textSkinUnlockCount.text = string.Format("{0}", UnlockCount);
		textSkinMaxCount.text = string.Format("{0}",TotalMaxCount);

		if(MonoSingleton<RaceManager>.Instance.IsLastStageCleared())
		{
			textRaceLevel.text = "Max";
		}
		else
		{
			textRaceLevel.text = string.Format("Track {0}", MonoSingleton<RaceManager>.Instance.curStageId);
		}
		
		if(VoodooSauce.GetPlayerCohort()=="CHANGE_UI_SKIN")
		{
			raceNotice.SetActive(false);
		}
		else if(MonoSingleton<GameInfo>.Instance.RacePlayCount > 0)
		{
			raceNotice.SetActive(false);
		}
		else
		{
			raceNotice.SetActive(true);
		}

		if(VoodooSauce.GetPlayerCohort()=="REMOVE_RACE_BUTTON")
		{
			btnRace.SetActive(false);
			// The fixed y values move the skin and challenge buttons into the space left by the
			// hidden race button.
			Vector3 localPos = btnSkin.transform.localPosition;
			localPos.y = -135.9f;
			btnSkin.transform.localPosition = localPos;

			localPos = btnChallenge.transform.localPosition;
			localPos.y = 13f;
			btnChallenge.transform.localPosition = localPos;
		}

		if(GameController.bShowChallenge)
		{
			dcUtil.Log("GameController.bShowChallenge");
			// A one-shot flag: it is cleared before use, so the next Show runs CheckNewItem. On
			// this pass, new-item popups are skipped.
			GameController.bShowChallenge = false;
			OnChallenges();
			
		}
		else
		{
			CheckNewItem();
		}

		StartCoroutine( RoutineShowTapToStart() );
	}
	
	public void UpdateGem()
	{
		textStar.text = string.Format("{0}", MonoSingleton<GameInfo>.Instance.Star);
	}

	public void UpdateCoin()
	{
		textCoin.text = string.Format("{0}", MonoSingleton<GameInfo>.Instance.Coin);
	}

	public void UpdateChallengeButton()
	{		
		textChallengeClearCount.text = string.Format("{0}" , MonoSingleton<GameLogic>.Instance.GetChallengeClearCount());
		textChallengeMaxCount.text = string.Format("{0}" , MonoSingleton<GameLogic>.Instance.GetChallengeTableCount());
		
		if(MonoSingleton<GameLogic>.Instance.HasNewChallenge())
		{
			challengeNotice.gameObject.SetActive(true);
		}
		else
			challengeNotice.gameObject.SetActive(false);


		if(VoodooSauce.GetPlayerCohort()=="CHANGE_UI_SKIN")
		{
			challengeNotice.gameObject.SetActive(false);
		}
	}
	
	IEnumerator RoutineShowTapToStart()
	{
		yield return new WaitForSeconds(0.5f);

		// Called through the UI singleton's ready instance rather than on this object directly.
		MonoSingleton<UI>.Instance.ready.ShowTapToStart();
	}

	public void ShowTapToStart()
	{
		panel.SetActive(true);
	}

	public void StartHandMove()
	{
		if(seqHandMove != null)
			return;

		var sp = guideHand.rectTransform.localPosition;
		
		// The hand moves right by the guide line's width minus half its own width, then back, 1.5
		// s each way, looping forever. For example, a 400-wide line and an 80-wide hand give a
		// 360-unit sweep.
		seqHandMove = DOTween.Sequence().Append(
			guideHand.rectTransform.DOLocalMoveX(sp.x + guideLine.rectTransform.rect.width-(guideHand.rectTransform.rect.width*0.5f) ,1.5f))
			.Append(guideHand.rectTransform.DOLocalMoveX(sp.x,1.5f)).SetLoops(-1);
	}

	public void CheckPremium()
	{
		if(VoodooSauce.IsPremium())
		{	
			btnNoAds.interactable = false;
			btnRestore.interactable = false;
			btnNoAds_Android.interactable = false;

			btnNoAdsInShop.interactable = false;

			// The shop's no-ads button is dimmed instantly, since the duration is 0. Each child
			// fades its Image, or its Text if it has no Image; children with neither are left
			// unchanged.
			for(int i=0;i<btnNoAdsInShop.transform.childCount;i++)
			{
				var child = btnNoAdsInShop.transform.GetChild(i);

				var img = child.GetComponent<Image>();
				if(img!=null)
				{
					img.DOFade(0.5f,0);
					continue;
				}
				var text = child.GetComponent<Text>();
				if(text!=null)
				{
					text.DOFade(0.5f,0);
					continue;
				}
			}
		}
	}
	public void OnVibrate(bool isOn)
	{
		MonoSingleton<SoundFx>.Instance.PlayClick();

		// The toggle is inverted relative to the stored setting, matching how Show initialises it.
		MonoSingleton<GameInfo>.Instance.UseVibrate = !isOn;
	}

	public void OnSound(bool isOn)
	{
		MonoSingleton<SoundFx>.Instance.PlayClick();
		MonoSingleton<GameInfo>.Instance.UseSound = !isOn;
	}

	public void OnRestore()
	{
		MonoSingleton<SoundFx>.Instance.PlayClick();

		VoodooSauce.RestorePurchases();
	}

	public void OnNoAds()
	{
		MonoSingleton<SoundFx>.Instance.PlayClick();

		VoodooSauce.Purchase("com.evtator.colorroad.remove_ads");
	}

	public void OnRanking()
	{
		MonoSingleton<SoundFx>.Instance.PlayClick();
		
		GameCenter.ShowLeaderboard();
	}

	public void OnBalls()
	{
		MonoSingleton<SoundFx>.Instance.PlayClick();
		
		MonoSingleton<UI>.Instance.skin.Show();
	}

	public void OnRoads()
	{
		MonoSingleton<SoundFx>.Instance.PlayClick();
		
		MonoSingleton<UI>.Instance.road.Show();
	}

	public void OnChallenges()
	{
		MonoSingleton<SoundFx>.Instance.PlayClick();

		// The map-style screen is chosen by a stored setting, and the race variant by cohort;
		// otherwise the plain challenge list opens.
		if(MonoSingleton<GameInfo>.Instance.UseChallengeMap)
		{
			
			if(VoodooSauce.GetPlayerCohort()=="ADD_RACE_IN_CHALLENGE")
			{
				MonoSingleton<UI>.Instance.challengeMap_Race.Show(true);
			}
			else
			{
				MonoSingleton<UI>.Instance.challengeMap.Show(true);
			}
		}
		else
		{
			MonoSingleton<UI>.Instance.challenge.Show();
		}

	}

	public void OnShop()
	{
		MonoSingleton<SoundFx>.Instance.PlayClick();

		if(GameInfo.bUseCoin)
		{
			MonoSingleton<UI>.Instance.shopPopup.ShowNewShop();
		}
		else
		{
			MonoSingleton<UI>.Instance.shopPopup.ShowShop();
		}
	}

	void InitSetting()
	{
		isSettingOn = false;

		var arr = settingAndroid;
		// Element 0 is the anchor the other items fan out from, so it stays visible. The rest are
		// hidden with no animation.
		for(int i=1;i<arr.Length;i++)
		{
			var o = arr[i];
			o.SetActive(false);
		}
	}

	public void OnSetting()
	{
		MonoSingleton<SoundFx>.Instance.PlayClick();

		bool bRotate = true;
		if(VoodooSauce.GetPlayerCohort()=="CHANGE_UI_SKIN")
		{
			bRotate = false;
		}

		var arr = settingAndroid;

		if(isSettingOn==false)
		{
			isSettingOn = true;
			
			// Each item snaps to the anchor, then slides down 80*i units over 0.1*i s; item 3
			// moves 240 down in 0.3 s. DOKill first stops a pending collapse, so its hide callback
			// cannot fire after the item reappears.
			for(int i=1;i<arr.Length;i++)
			{
				var o = arr[i];
				o.SetActive(true);
				o.transform.position = arr[0].transform.position;

				o.transform.DOKill();
				o.transform.DOBlendableLocalMoveBy(Vector3.up * -80f * i, i*0.1f);
			}

			// The privacy-policy entry starts flat at the anchor's height and grows while moving
			// 200 down. Collapsing reverses this and hides it at the end.
			if(MonoSingleton<GameInfo>.Instance.IsGdprApplicable )
			{
				imgPrivacyPolicy.gameObject.SetActive(true);
				imgPrivacyPolicy.transform.localScale = new Vector3(1,0,1);
				imgPrivacyPolicy.transform.localPosition = new Vector3(imgPrivacyPolicy.transform.localPosition.x,arr[0].transform.localPosition.y,1);
				imgPrivacyPolicy.transform.DOScaleY(1,0.1f);
				imgPrivacyPolicy.transform.DOBlendableLocalMoveBy(Vector3.up * -200f, 0.1f);
			}
			else
			{
				imgPrivacyPolicy.gameObject.SetActive(false);
			}

			// Rotating by -90 on open and +90 on close returns the button to its start. The cohort
			// check skips both turns, so the pair stays balanced.
			if(bRotate==true)
				btnSetting.transform.DOBlendableLocalRotateBy(new Vector3(0,0,-90),0.3f,RotateMode.Fast);
		}
		else
		{
			isSettingOn = false;
			
			for(int i=1;i<arr.Length;i++)
			{
				var o = arr[i];
				o.transform.DOKill();
				// Collapsing mirrors the expansion timing, and each item is deactivated only once
				// it reaches the anchor.
				o.transform.DOMove(arr[0].transform.position,i*0.1f).onComplete = ()=>{ o.SetActive(false); };
			}

			if(MonoSingleton<GameInfo>.Instance.IsGdprApplicable )
			{
				imgPrivacyPolicy.transform.DOScaleY(0,0.1f).onComplete =()=>{imgPrivacyPolicy.gameObject.SetActive(false);};
				imgPrivacyPolicy.transform.DOBlendableLocalMoveBy(Vector3.up * 200f, 0.1f);
			}

			if(bRotate==true)
				btnSetting.transform.DOBlendableLocalRotateBy(new Vector3(0,0,90),0.3f,RotateMode.Fast);
		}
	}

	public void OnBuyHeart()
	{
		MonoSingleton<SoundFx>.Instance.PlayClick();		

		// The purchase is passed to the popup as a callback, so it starts only when the popup
		// invokes it.
		MonoSingleton<UI>.Instance.buyHeartPopup.Show(()=>{
			VoodooSauce.Purchase("com.evtator.colorroad.buy_revive_life");});
	}
	public void OnBuyCoin1()
	{
		MonoSingleton<SoundFx>.Instance.PlayClick();		

		// The amounts shown here must match the credits in OnSuccessBuyCoin, keyed by product id:
		// 100, 300 and 500.
		MonoSingleton<UI>.Instance.buyCoinPopup.Show(100,()=>{
			VoodooSauce.Purchase("com.evtator.colorroad.coin1");});
	}

	public void OnBuyCoin2()
	{
		MonoSingleton<SoundFx>.Instance.PlayClick();		

		MonoSingleton<UI>.Instance.buyCoinPopup.Show(300,()=>{
			VoodooSauce.Purchase("com.evtator.colorroad.coin2");});
	}

	public void OnBuyCoin3()
	{
		MonoSingleton<SoundFx>.Instance.PlayClick();		

		MonoSingleton<UI>.Instance.buyCoinPopup.Show(500,()=>{
			VoodooSauce.Purchase("com.evtator.colorroad.coin3");});
	}

	public void OnSuccessBuyCoin(string name)
	{
		// An unrecognised product name credits nothing, but the coin text still refreshes and the
		// success notice still appears.
		if(name == "com.evtator.colorroad.coin1")
		{
			MonoSingleton<GameInfo>.Instance.Coin += 100;
		}
		else if(name == "com.evtator.colorroad.coin2")
		{
			MonoSingleton<GameInfo>.Instance.Coin += 300;
		}
		else if(name == "com.evtator.colorroad.coin3")
		{
			MonoSingleton<GameInfo>.Instance.Coin += 500;
		}

		UpdateCoin();

		MonoSingleton<UI>.Instance.noticePopup.Show("Success to purchase!", null, null);
	}


	public void OnRace(bool useFadeOut=true)
	{
		dcUtil.Log(string.Format("OnRace - {0}",useFadeOut));
		MonoSingleton<SoundFx>.Instance.PlayClick();

		if(VoodooSauce.GetPlayerCohort()=="CHANGE_UI_SKIN")
		{
			MonoSingleton<UI>.Instance.challengeMap.bLoadedRaceMap = true;
		}		

		MonoSingleton<UI>.Instance.challengeReady.gameObject.SetActive(false);


		// With a fade, PerformOnRace runs as the callback of a 0.1 s out and 0.1 s in fade;
		// otherwise it runs at once. Either way, challengeReady is hidden first.
		if(useFadeOut==true)
		{
			MonoSingleton<UI>.Instance.fade.OutIn(0.1f,0.1f,PerformOnRace);
		}
		else
		{
			PerformOnRace();
		}
	}

	public void OnPrivacyPolicy()
	{
		MonoSingleton<SoundFx>.Instance.PlayClick();

		dcUtil.Log("OnPrivacyPolicy");
		VoodooSauce.ShowGDPRSettings(()=>{dcUtil.Log("OnPrivacyPolicy - Show");});
	}
	
	void PerformOnRace()
	{
		var mode = GameMode.RACE;
		var stage = MonoSingleton<RaceManager>.Instance.curStageId;
		// The race stage's info is read before the mission starts, and its description fills the
		// race info screen shown after the ready screen is hidden.
		var info = MonoSingleton<GameLogic>.Instance.GetInfo(mode,stage);
		MonoSingleton<GameLogic>.Instance.StartMission(mode,stage);
		MonoSingleton<UI>.Instance.ready.gameObject.SetActive(false);
		MonoSingleton<UI>.Instance.challengeReady.ShowRaceInfo(stage,info.GetDesc());
		
	}


	public void ShowRatePopup()
	{
		// Three guards apply: a play count above zero, more than 15 recorded games, and no earlier
		// prompt. The flag is saved before showing, so the prompt appears once even if dismissed.
		if(GameInfo.PlayCount==0)
			return;

		if(MonoSingleton<GameInfo>.Instance.GetAchieveGameStat("PLAYGAMES")<=15)
			return;

		if(PlayerPrefs.GetInt("Rate",0) == 1)
			return;

		PlayerPrefs.SetInt("Rate",1);
		MonoSingleton<UI>.Instance.ratePopup.Show("Enjoying Color Road?",()=>{
			Application.OpenURL("market://details?id=com.evtator.color_road");
		},()=>{
		});
	}

	public void CheckNewItem()
	{
		// Both return values are ignored, so a new-skin popup and the daily-skin popup can appear
		// in the same pass.
		CheckNewSkin();
		CheckDailySkin() ;
	}

	bool CheckNewSkin()
	{
		int id = MonoSingleton<SkinManager>.Instance.GetNewUnlockSkinId();
		// A ball-skin unlock takes priority. Both managers' flags are confirmed, so a pending road
		// unlock is consumed without a popup of its own.
		if(id > 0)
		{
			MonoSingleton<SkinManager>.Instance.ConfirmNewUnlockSkin();	
			MonoSingleton<RoadManager>.Instance.ConfirmNewUnlockSkin();
			
			if(VoodooSauce.GetPlayerCohort()=="REMOVE_NEW_SKIN_POPUP")
			{
				if(PlayerPrefs.GetInt("VISIT_SKIN",0)==0)
				{
					var info = MonoSingleton<SkinManager>.Instance.GetSkinInfo(id);

					MonoSingleton<UI>.Instance.skinAlarmPopupTest.ShowNewSkin(info.icon,()=>{
						OnBalls();
					});
				}
				else
				{
					var info = MonoSingleton<SkinManager>.Instance.GetSkinInfo(id);

				MonoSingleton<UI>.Instance.noticeBanner.Show(info.icon,"New skin unlocked!",0.5f,()=>{
						OnBalls();
					});
				}
			}
			else
			{
				// Before the skin screen has been visited, the alarm popup leads there.
				// Afterwards, its action forces no ads, returns to main and equips the new ball
				// skin.
				if(PlayerPrefs.GetInt("VISIT_SKIN",0)==0)
				{
					var info = MonoSingleton<SkinManager>.Instance.GetSkinInfo(id);

					MonoSingleton<UI>.Instance.skinAlarmPopupTest.ShowNewSkin(info.icon,()=>{
						OnBalls();
					});
				}
				else
				{
					var info = MonoSingleton<SkinManager>.Instance.GetSkinInfo(id);
					MonoSingleton<UI>.Instance.skinAlarmPopup.ShowNewSkin(info.icon,()=>{
						MonoSingleton<GameInfo>.Instance.ForceNoAds = true;
						MonoSingleton<GameController>.Instance.gamestateEnd.OnGoMain();

						MonoSingleton<SkinManager>.Instance.SetSkin(id);
					});
				}
			}			
			
			return true;
		}

		// For this cohort, road unlocks are never announced here.
		if(VoodooSauce.GetPlayerCohort()=="CHANGE_ROAD_SKIN")
		{
			return false;
		}


		id = MonoSingleton<RoadManager>.Instance.GetNewUnlockSkinId();
		if(id > 0)
		{
			MonoSingleton<SkinManager>.Instance.ConfirmNewUnlockSkin();	
			MonoSingleton<RoadManager>.Instance.ConfirmNewUnlockSkin();

			if(VoodooSauce.GetPlayerCohort()=="REMOVE_NEW_SKIN_POPUP")
			{
				if(PlayerPrefs.GetInt("VISIT_SKIN",0)==0)
				{
					var info = MonoSingleton<RoadManager>.Instance.GetInfo(id);

					MonoSingleton<UI>.Instance.skinAlarmPopup.ShowNewSkin(info.icon,()=>{
						MonoSingleton<RoadManager>.Instance.SetSkin(id);
					});
				}
				else
				{
					var info = MonoSingleton<RoadManager>.Instance.GetInfo(id);
				MonoSingleton<UI>.Instance.noticeBanner.Show(info.icon,"New skin unlocked!",0.5f,()=>{
						OnRoads();
					});
				}
			}
			else
			{
				var info = MonoSingleton<RoadManager>.Instance.GetInfo(id);
				MonoSingleton<UI>.Instance.skinAlarmPopup.ShowNewSkin(info.icon,()=>{
						MonoSingleton<RoadManager>.Instance.SetSkin(id);
				});
			}
			
			return true;
		}

		return false;
	}

	/// <summary>
	/// A hidden skin is granted when PLAYDAYS goes past the last day granted, capped at 6. For
	/// example, with 3 granted and PLAYDAYS at 5, days 4 and 5 are granted and the stored value
	/// becomes 5. Days 4 and 5 are revealed in the popup, and day 5's skin is announced.
	/// </summary>
	bool CheckDailySkin()
	{
		if(GameInfo.PlayCount==0)
			return false;

		// The day count is capped at 6, and the loop below grants every day from the last stored
		// one up to it.
		int playdays = System.Math.Min(MonoSingleton<GameInfo>.Instance.GetAchieveGameStat("PLAYDAYS"),6);
		int gained_dailyskin = PlayerPrefs.GetInt("GAINED_DAILYSKIN",0);

		if(gained_dailyskin>=6)
			return false;

		if(playdays <= gained_dailyskin)
			return false;	

		// In this cohort no popup appears, but the skins are still unlocked and the stored day
		// still advances.
		if(VoodooSauce.GetPlayerCohort()!="MOVE_DAILYSKIN_TO_SKINSHOP")
		{
			MonoSingleton<UI>.Instance.dailyHiddenSkinPopup.Show(playdays);
		}

		PlayerPrefs.SetInt("GAINED_DAILYSKIN",playdays);

		for(int day=gained_dailyskin+1;day<=playdays;day++)
			MonoSingleton<SkinManager>.Instance.UnlockHiddenSkin(day);

		return true;
	}
	

	public void OnGreenBg()
	{
		// Any mode other than GREENBG switches to it, and GREENBG switches back to RELEASE.
		// Returning to main then applies the change.
		if(MonoSingleton<StageManager>.Instance.devMode!=DEVMODE.GREENBG)
		{
			MonoSingleton<StageManager>.Instance.devMode = DEVMODE.GREENBG;
		}
		else
		{
			MonoSingleton<StageManager>.Instance.devMode = DEVMODE.RELEASE;
		}

		MonoSingleton<GameController>.Instance.gamestateEnd.OnGoMain();
	}

	public void CheckNewSkinIngame()
	{
		// Only this cohort announces in game, and only the ball-skin flag is confirmed here,
		// leaving road unlocks for CheckNewSkin.
		if(VoodooSauce.GetPlayerCohort()!="REMOVE_NEW_SKIN_POPUP")
			return;
		int id = MonoSingleton<SkinManager>.Instance.GetNewUnlockSkinId();
		if(id > 0)
		{
			MonoSingleton<SkinManager>.Instance.ConfirmNewUnlockSkin();	
			var info = MonoSingleton<SkinManager>.Instance.GetSkinInfo(id);
			MonoSingleton<UI>.Instance.noticeBanner.Show(info.icon,"New skin unlocked!",0f,null);
		}
	}
}
