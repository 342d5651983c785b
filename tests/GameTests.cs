/*
 * xUnit tests that drive the main screen (UIReady) and its popups inside a scene that the host
 * builds. Each test starts from a fresh save and reset static flags. It writes PlayerPrefs ints
 * with Save, rebuilds the scene for a player cohort with Start, and advances simulated time with
 * Engine.Run. It then calls the screen's handlers and checks text, active flags, transforms and
 * saved ints. Console output is captured to check calls that only print, such as purchases,
 * ranking and the rate link.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is shared, so the tests run one at a time, each from a clean save and the
// scene that the host builds.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// These singleton lookups are re-evaluated on every use rather than cached, so after a test
	/// calls Start again they return whatever instance the singleton holds at that point.
	/// </summary>
	static UI ui => MonoSingleton<UI>.Instance;
	static UIReady ready => ui.ready;
	static GameInfo info => MonoSingleton<GameInfo>.Instance;

	/// <summary>
	/// xUnit builds a new instance per test, so this reset runs before every test. File.Delete does
	/// not throw when the file is absent. Start(null, 0) builds the default scene without advancing
	/// time, which lets each test choose how long the first frames run.
	/// </summary>
	public GameTests()
	{
		File.Delete("PlayerPrefs.txt");
		VoodooSauce.paid = false;
		GameInfo.PlayCount = 0;
		GameInfo.bUseCoin = true;
		GameController.bShowChallenge = false;
		Start(null, 0);
	}

	// A new scene in that cohort, run for that many seconds.
	static void Start(string cohort, float seconds = 1)
	{
		// Passing a null cohort removes the variable, so Start(null) gives the scene with no
		// cohort.
		Environment.SetEnvironmentVariable("PLAYER_COHORT", cohort);
		Host.BuildScene();
		Engine.Run(seconds);
	}

	// Saves "KEY=value KEY=value".
	static void Save(string pairs)
	{
		// Pairs are split on single spaces, then on '='. For example "Coin=40 UseSound=0" sets
		// Coin to 40 and UseSound to 0. Every value must parse as an int.
		foreach(var p in pairs.Split(' '))
			PlayerPrefs.SetInt(p.Split('=')[0], int.Parse(p.Split('=')[1]));
	}

	/// <summary>
	/// Unity's GetInt returns 0 for a missing key, so asserting 0 also covers a key that was
	/// deleted.
	/// </summary>
	static int Saved(string key) => PlayerPrefs.GetInt(key);
	/// <summary>
	/// activeSelf reads only the object's own flag and ignores whether its parents are active.
	/// </summary>
	static bool Active(Component c) => c.gameObject.activeSelf;
	/// <summary>
	/// Days are 1-based, so day 1 reads skin[0].
	/// </summary>
	static Image Slot(int day) => ui.dailyHiddenSkinPopup.skin[day - 1].transform.Find("Image").GetComponent<Image>();

	/// <summary>
	/// Swaps Console.Out for a StringWriter around the tap and then puts the previous writer back,
	/// returning only what the tap printed.
	/// </summary>
	static string Output(Action tap)
	{
		var old = Console.Out;
		var text = new StringWriter();
		Console.SetOut(text);
		tap();
		Console.SetOut(old);
		return text.ToString();
	}

	/// <summary>
	/// The save is written after the scene is built but before any time passes, so the values shown
	/// at 0.25 s come from it. The panel is still hidden then and is active by 0.75 s.
	/// </summary>
	[Fact]
	public void ShowFillsTheMainScreenFromTheSave()
	{
		Save("BestScore=12 BestTrack=3 Coin=40 UseSound=0 WORD_1=1 NEW_WORD=1 BALL_UNLOCK_2=1 ROAD_NEW=2");
		Engine.Run(0.25f);
		Assert.Equal(new[] { "12", "3", "40", "1", "5", "4", "30", "Track 1" }, new[] { ready.textScore.text, ready.textTrack.text, ready.textCoin.text,
			ready.textChallengeClearCount.text, ready.textChallengeMaxCount.text, ready.textSkinUnlockCount.text, ready.textSkinMaxCount.text, ready.textRaceLevel.text });
		Assert.True(ready.sound.isOn && !ready.vibrate.isOn && ready.panelCoin.activeSelf && !ready.panelGem.activeSelf);
		Assert.True(Active(ready.challengeNotice) && Active(ready.skinNotice) && ready.raceNotice.activeSelf && !ready.panel.activeSelf);
		Engine.Run(0.5f);
		Assert.True(ready.panel.activeSelf);
	}

	[Fact]
	public void ShowBranches()
	{
		// NEW_WORD and SKIN_NOTICE would normally raise notices, but the CHANGE_UI_SKIN scene
		// shows none of them.
		Save("NEW_WORD=1 SKIN_NOTICE=1");
		Start("CHANGE_UI_SKIN");
		Assert.False(Active(ready.challengeNotice) || Active(ready.skinNotice) || ready.raceNotice.activeSelf);
		Start("REMOVE_RACE_BUTTON");
		Assert.False(ready.btnRace.activeSelf);
		// With the race button removed, the skin and challenge buttons sit at these y positions.
		Assert.Equal(new[] { -135.9f, 13f }, new[] { ready.btnSkin.transform.localPosition.y, ready.btnChallenge.transform.localPosition.y });
		Save("BALL_NEW=3");
		Start(null, 0);
		// With dontLoadMap set after the rebuild, one second passes with BALL_NEW=3 saved while
		// the skin count text stays null, the panel stays hidden and no skin popup opens.
		info.dontLoadMap = true;
		Engine.Run(1);
		Assert.Null(ready.textSkinUnlockCount.text);
		Assert.False(ready.panel.activeSelf || Active(ui.skinAlarmPopupTest));
		// A pending challenge opens once, instead of the new item checks.
		GameController.bShowChallenge = true;
		Start(null);
		Assert.True(Active(ui.challengeMap) && !Active(ui.skinAlarmPopupTest));
		// Calling Show a second time, after the challenge has opened, runs the new item check and
		// opens the skin popup.
		ready.Show();
		Assert.True(Active(ui.skinAlarmPopupTest));
	}

	/// <summary>
	/// With GDPR applicable, unfolding stacks the Android items 80 units apart (-80, -160, -240),
	/// turns the button to -90 and scales the privacy image to full height. Folding hides them
	/// again and turns the button back to 0.
	/// </summary>
	[Fact]
	public void SettingsUnfoldAndFold()
	{
		info.IsGdprApplicable = true;
		Engine.Run(1);
		ready.OnSetting();
		Engine.Run(1);
		Assert.Equal(new[] { -80f, -160f, -240f, -90f, 1f }, new[] { ready.settingAndroid[1].transform.position.y, ready.settingAndroid[2].transform.position.y,
			ready.settingAndroid[3].transform.position.y, ready.btnSetting.transform.localEulerAngles.z, ready.imgPrivacyPolicy.transform.localScale.y });
		ready.OnSetting();
		Engine.Run(1);
		Assert.False(ready.settingAndroid[3].activeSelf || Active(ready.imgPrivacyPolicy));
		Assert.Equal(0f, ready.btnSetting.transform.localEulerAngles.z);
	}

	[Fact]
	public void SettingsFoldedBeforeTheyUnfoldAndNoTurnInItsCohort()
	{
		// A second tap 0.1 s into unfolding folds the menu back, leaving item 2 hidden at y 0.
		// Three further taps leave it unfolded, while the button never turns in this cohort.
		Start("CHANGE_UI_SKIN");
		ready.OnSetting();
		Engine.Run(0.1f);
		ready.OnSetting();
		Engine.Run(1);
		Assert.False(ready.settingAndroid[2].activeSelf);
		Assert.Equal(0f, ready.settingAndroid[2].transform.position.y);
		ready.OnSetting();
		ready.OnSetting();
		ready.OnSetting();
		Engine.Run(1);
		Assert.True(ready.settingAndroid[3].activeSelf);
		Assert.Equal(new[] { -240f, 0f }, new[] { ready.settingAndroid[3].transform.position.y, ready.btnSetting.transform.localEulerAngles.z });
	}

	[Fact]
	public void SoundAndVibrateAreSavedInverted()
	{
		Engine.Run(1);
		// OnSound(true) prints the click sound, and both toggles set true still leave UseSound and
		// UseVibrate false, so the stored value is the inverse of the toggle.
		Assert.Contains("Sound: click", Output(() => ready.OnSound(true)));
		Assert.DoesNotContain("Sound", Output(() => ready.OnVibrate(true)));
		Assert.False(info.UseSound || info.UseVibrate);
	}

	[Fact]
	public void PurchasesCompleteOnlyWhenPaid()
	{
		Engine.Run(1);
		ready.OnBuyHeart();
		Assert.True(Active(ui.buyHeartPopup));
		ready.OnBuyCoin1();
		Assert.Equal("Buy 100 coins?", ui.buyCoinPopup.textMessage.text);
		// While unpaid, OK only prints "not paid" and restore finds nothing, so the coin count
		// stays 0.
		Assert.Contains("not paid", Output(ui.buyCoinPopup.OnOk));
		Assert.Contains("nothing to restore", Output(ready.OnRestore));
		Assert.Equal(0, info.Coin);
		VoodooSauce.paid = true;
		int coins = 0;
		// The running total goes 100, 400, 900 and stays at 900 for no-ads. The popup check lets
		// an item that opens no confirmation, like no-ads, skip the OK step.
		foreach(var buy in new (Action tap, int amount)[] { (ready.OnBuyCoin1, 100), (ready.OnBuyCoin2, 300), (ready.OnBuyCoin3, 500), (ready.OnNoAds, 0) })
		{
			buy.tap();
			if(Active(ui.buyCoinPopup))
				ui.buyCoinPopup.OnOk();
			coins += buy.amount;
			Assert.Equal(coins.ToString(), ready.textCoin.text);
			Assert.Equal(coins, info.Coin);
			Assert.Equal("Success to purchase!", ui.noticePopup.textMessage.text);
		}
	}

	[Fact]
	public void PremiumDimsThePurchaseButtons()
	{
		// The transform is read again after Start because the rebuilt scene has its own shop
		// button.
		var children = ready.btnNoAdsInShop.transform;
		Engine.Run(1);
		Assert.True(ready.btnNoAds.interactable);
		Assert.Equal(1f, children.GetChild(0).GetComponent<Image>().color.a);
		VoodooSauce.paid = true;
		Start(null);
		children = ready.btnNoAdsInShop.transform;
		Assert.False(ready.btnNoAds.interactable || ready.btnRestore.interactable || ready.btnNoAds_Android.interactable || ready.btnNoAdsInShop.interactable);
		// Paid state disables all four purchase buttons and draws the shop button's image and text
		// at half alpha.
		Assert.Equal(new[] { 0.5f, 0.5f }, new[] { children.GetChild(0).GetComponent<Image>().color.a, children.GetChild(1).GetComponent<Text>().color.a });
	}

	[Fact]
	public void RankingAndPrivacyReachTheirServices()
	{
		Engine.Run(1);
		Assert.Contains("Leaderboard shown", Output(ready.OnRanking));
		Assert.Contains("OnPrivacyPolicy - Show", Output(ready.OnPrivacyPolicy));
	}

	[Fact]
	public void BallsAndRoadsOpenTheSkinScreens()
	{
		Save("SKIN_NOTICE=1");
		Engine.Run(1);
		ready.OnBalls();
		ready.OnRoads();
		Assert.True(Active(ui.skin) && Active(ui.road));
		// Opening the balls screen records VISIT_SKIN as 1 and clears SKIN_NOTICE to 0.
		Assert.Equal(new[] { 1, 0 }, new[] { Saved("VISIT_SKIN"), Saved("SKIN_NOTICE") });
		Start("CHANGE_ROAD_SKIN");
		ready.OnBalls();
		Assert.True(Active(ui.skinTest));
	}

	[Fact]
	public void ChallengesOpenTheMapOfTheCohortOrTheList()
	{
		Engine.Run(1);
		ready.OnChallenges();
		Assert.True(Active(ui.challengeMap));
		Start("ADD_RACE_IN_CHALLENGE");
		ready.OnChallenges();
		Assert.True(Active(ui.challengeMap_Race) && !ready.btnRace.activeSelf);
		Start("REDO_CHALLENGE_PROGRESSION");
		ready.OnChallenges();
		Assert.True(Active(ui.challengeMapMixed));
		// Turning off UseChallengeMap makes the same handler open the plain challenge list instead
		// of a map.
		info.UseChallengeMap = false;
		ready.OnChallenges();
		Assert.True(Active(ui.challenge));
	}

	[Fact]
	public void ShopOpensTheCoinOrTheGemShop()
	{
		Engine.Run(1);
		ready.OnShop();
		Assert.True(Active(ui.newShopPopup));
		// bUseCoin is static, so it survives Start and is only reset by the constructor. Without
		// coins the shop opens the gem shop and gem panel.
		GameInfo.bUseCoin = false;
		Start(null);
		ready.OnShop();
		Assert.True(Active(ui.shopPopup) && !Active(ui.newShopPopup) && ready.panelGem.activeSelf);
	}

	[Fact]
	public void RaceStartsTheCurrentTrack()
	{
		Save("RACE_1=1");
		Engine.Run(1);
		ready.OnRace();
		Engine.Run(0.5f);
		Assert.True(!Active(ready) && Active(ui.challengeReady));
		// With RACE_1 cleared, the race opens track 2. One tap counts one race play and one game.
		Assert.Equal(new[] { "Track 2", "Score 200 points" }, new[] { ui.challengeReady.textTitle.text, ui.challengeReady.textDesc.text });
		Assert.Equal(new[] { 1, 1 }, new[] { info.RacePlayCount, GameInfo.PlayCount });
		Save("RACE_2=1 RACE_3=1");
		// Once tracks 1 to 3 are all cleared, the level reads Max and the race notice is hidden.
		ready.Show();
		Assert.False(ready.raceNotice.activeSelf);
		Assert.Equal("Max", ready.textRaceLevel.text);
	}

	[Fact]
	public void RatePopupShowsOnceAfterAGameAndEnoughGames()
	{
		// The popup needs PlayCount above 0 and PLAYGAMES of 16, since 15 is refused. After OK
		// opens the store link, a further call does not show it again.
		Save("PLAYGAMES=16");
		Engine.Run(1);
		ready.ShowRatePopup();
		Assert.False(Active(ui.ratePopup));
		GameInfo.PlayCount = 1;
		Save("PLAYGAMES=15");
		ready.ShowRatePopup();
		Assert.False(Active(ui.ratePopup));
		Save("PLAYGAMES=16");
		ready.ShowRatePopup();
		Assert.Contains("Open address", Output(ui.ratePopup.OnOk));
		ready.ShowRatePopup();
		Assert.False(Active(ui.ratePopup));
	}

	[Fact]
	public void ANewBallIsAnnouncedBeforeANewRoad()
	{
		Save("BALL_NEW=3 ROAD_NEW=2");
		Engine.Run(1);
		// The ball is announced, while ROAD_NEW is still cleared to 0 in the same pass.
		Assert.Equal("Ball 3", ui.skinAlarmPopupTest.imgIcon.sprite.name);
		Assert.Equal(0, Saved("ROAD_NEW"));
		ui.skinAlarmPopupTest.OnOk();
		Assert.True(Active(ui.skin));
	}

	[Fact]
	public void NewSkinBranchesByCohortAndVisit()
	{
		// With VISIT_SKIN set the non-test popup is used. Its OK turns on ForceNoAds and equips
		// ball 3.
		Save("VISIT_SKIN=1 BALL_NEW=3");
		Engine.Run(1);
		ui.skinAlarmPopup.OnOk();
		Assert.True(info.ForceNoAds);
		Assert.Equal(3, Saved("BALL_USE"));
		Save("ROAD_NEW=2");
		Start("CHANGE_ROAD_SKIN");
		// The CHANGE_ROAD_SKIN scene leaves a pending road untouched, while the default scene
		// announces it and equips it on OK.
		Assert.Equal(2, Saved("ROAD_NEW"));
		Start(null);
		Assert.Equal("Road 2", ui.skinAlarmPopup.imgIcon.sprite.name);
		ui.skinAlarmPopup.OnOk();
		Assert.Equal(2, Saved("ROAD_USE"));
		Save("ROAD_NEW=2");
		// In this cohort the banner is not yet up at 0.4 s but is by 0.6 s, and its OK opens the
		// road screen.
		Start("REMOVE_NEW_SKIN_POPUP", 0.4f);
		Assert.False(Active(ui.noticeBanner));
		Engine.Run(0.2f);
		ui.noticeBanner.OnOk();
		Assert.True(Active(ui.road));
	}

	[Fact]
	public void DailyHiddenSkinRevealsTheDaysUpToToday()
	{
		// After one game on play day 2, slots 1 and 2 hold balls 11 and 12. Slot 2 starts
		// transparent, gains a spark child by 0.6 s and ends opaque with the spark gone. Both
		// balls are unlocked and GAINED_DAILYSKIN becomes 2.
		GameInfo.PlayCount = 1;
		Save("PLAYDAYS=2");
		Engine.Run(0.5f);
		Assert.Equal(new[] { "Ball 11", "Ball 12" }, new[] { Slot(1).sprite.name, Slot(2).sprite.name });
		Assert.Equal(0f, Slot(2).color.a);
		Engine.Run(0.1f);
		Assert.Equal("fxSpark(Clone)", Slot(2).transform.GetChild(0).gameObject.name);
		Engine.Run(1);
		Assert.Equal(new[] { 1f, 0, 0x1B / 255f, 1f }, new[] { Slot(2).color.a, Slot(2).transform.childCount, ui.dailyHiddenSkinPopup.day[1].color.g, ui.dailyHiddenSkinPopup.day[2].color.g });
		Assert.Equal(new[] { 2, 1, 1 }, new[] { Saved("GAINED_DAILYSKIN"), Saved("BALL_UNLOCK_11"), Saved("BALL_UNLOCK_12") });
		ready.Show();
		// The last revealed ball, 12, is then announced as new.
		Assert.Equal("Ball 12", ui.skinAlarmPopupTest.imgIcon.sprite.name);
	}

	[Fact]
	public void DailyHiddenSkinLimits()
	{
		// The popup stays closed with no game played, when gains equal play days, and at 7 days
		// with 6 gained. In the MOVE_DAILYSKIN_TO_SKINSHOP scene, 8 days with 4 gained grants days
		// 5 and 6 silently. With day 1 holding ball 11, those are balls 15 and 16, and 16 is
		// recorded as new.
		Save("PLAYDAYS=2");
		Engine.Run(1);
		Assert.False(Active(ui.dailyHiddenSkinPopup));
		GameInfo.PlayCount = 1;
		Save("GAINED_DAILYSKIN=2");
		ready.Show();
		Assert.False(Active(ui.dailyHiddenSkinPopup));
		Save("PLAYDAYS=7 GAINED_DAILYSKIN=6");
		ready.Show();
		Assert.False(Active(ui.dailyHiddenSkinPopup));
		Save("PLAYDAYS=8 GAINED_DAILYSKIN=4");
		Start("MOVE_DAILYSKIN_TO_SKINSHOP");
		Assert.False(Active(ui.dailyHiddenSkinPopup));
		Assert.Equal(new[] { 6, 16, 1 }, new[] { Saved("GAINED_DAILYSKIN"), Saved("BALL_NEW"), Saved("BALL_UNLOCK_15") });
	}

	[Fact]
	public void GreenBgSwitchesAndReturnsToTheMainScreen()
	{
		Engine.Run(1);
		// Green background mode is switched on from the race ready screen and returns to the main
		// screen. A second tap switches back to release mode.
		ready.OnRace(false);
		ready.OnGreenBg();
		Assert.Equal(DEVMODE.GREENBG, MonoSingleton<StageManager>.Instance.devMode);
		Assert.True(Active(ready) && !Active(ui.challengeReady));
		ready.OnGreenBg();
		Assert.Equal(DEVMODE.RELEASE, MonoSingleton<StageManager>.Instance.devMode);
	}

	[Fact]
	public void NewSkinInGameOnlyInItsCohort()
	{
		Engine.Run(1);
		Save("BALL_NEW=3");
		// Outside REMOVE_NEW_SKIN_POPUP the in-game check leaves BALL_NEW at 3. Inside it, a
		// banner shows ball 3 and the key is cleared.
		ready.CheckNewSkinIngame();
		Assert.Equal(3, Saved("BALL_NEW"));
		Start("REMOVE_NEW_SKIN_POPUP", 0);
		ready.CheckNewSkinIngame();
		Engine.Run(0.1f);
		Assert.Equal("Ball 3", ui.noticeBanner.imgIcon.sprite.name);
		Assert.True(Active(ui.noticeBanner));
		Assert.Equal(0, Saved("BALL_NEW"));
	}

	[Fact]
	public void HandMovesAlongTheLineForEverOnce()
	{
		// The second call at 0.75 s does not restart the move. The hand reaches x 550 at 1.5 s, is
		// still there at 4.5 s and is back at 0 by 6 s. Positions are compared to one decimal
		// place.
		Engine.Run(1);
		ready.StartHandMove();
		Engine.Run(0.75f);
		ready.StartHandMove();
		Engine.Run(0.75f);
		Assert.Equal(550f, ready.guideHand.transform.localPosition.x, 1);
		Engine.Run(3);
		Assert.Equal(550f, ready.guideHand.transform.localPosition.x, 1);
		Engine.Run(1.5f);
		Assert.Equal(0f, ready.guideHand.transform.localPosition.x, 1);
	}

	[Fact]
	public void TryChallengesOffersTheFirstModeWithANewStage()
	{
		// The popup stays hidden when no mode has a new stage. With both word and speed new, it
		// offers speed, and OK opens the list titled SPEED.
		var popup = UnityEngine.Object.FindObjectOfType<UIPopupTryChallenges>();
		Engine.Run(1);
		popup.ShowPopup();
		Assert.False(Active(popup));
		Save("NEW_WORD=1 NEW_SPEED=1");
		popup.ShowPopup();
		Assert.Equal("Try Speed mode!", popup.textMessage.text);
		popup.OnOk();
		Assert.Equal("SPEED", ui.challenge.textTitle.text);
		Assert.True(Active(ui.challenge));
	}

	[Fact]
	public void WordChallengesClearIntoTheMainScreen()
	{
		Engine.Run(1);
		// Clearing word stage 3 raises the cleared count shown on the challenge button to 1, and
		// starting it sets the player's score type to WORD.
		var row = (WordTable)MonoSingleton<GameLogic>.Instance.GetInfo(GameMode.WORD, 3);
		Assert.False(row.IsCleared());
		row.AsClear();
		ready.UpdateChallengeButton();
		Assert.Equal("1", ready.textChallengeClearCount.text);
		Assert.Equal(new[] { "Complete the word", "Word 3", "Word 7", "BLUE" }, new[] { row.GetDesc(), row.GetTitle(), row.GetTitle(7), row.GetSubTitle() });
		row.OnStart();
		Assert.Equal(Player.ScoreType.WORD, Player.Instance.scoreType);
	}

	[Fact]
	public void WordTableEdges()
	{
		// A table built with 3 as its second argument gives the score and time text. With 5 it
		// gives an empty description, and (2, 2, 30, 0, 0) gives an empty subtitle.
		Assert.Equal("Score 50 points \nin less than 40s", new WordTable(4, 3, 50, 0, 40).GetDesc());
		Assert.Equal("", new WordTable(4, 5, 50, 0, 40).GetDesc());
		Assert.Equal("", new WordTable(2, 2, 30, 0, 0).GetSubTitle());
	}
}
