/// <summary>
/// References to every screen, popup and banner, reached as MonoSingleton&lt;UI&gt;.Instance plus a
/// field; the host fills each field with a child object of that field's name.
/// </summary>
public class UI : MonoSingleton<UI>
{
	public UIReady ready;
	public UIChallengeReady challengeReady;
	public UIFade fade;
	public UIChallengeMap challengeMap;
	public UIChallengeMap challengeMapMixed;
	public UIChallengeMap challengeMap_Race;
	public UIChallenge challenge;
	public UISkin skin;
	public UISkin skinTest;
	public UISkin road;
	public UIPopupShop shopPopup;
	public UIPopupShop newShopPopup;
	public UIPopupBuyHeart buyHeartPopup;
	public UIPopupBuyCoin buyCoinPopup;
	public MsgBox noticePopup;
	public MsgBox ratePopup;
	public UINoticeBanner noticeBanner;
	public UIPopupSkinAlarm skinAlarmPopup;
	public UIPopupSkinAlarm skinAlarmPopupTest;
	public UIPopupDailyHiddenSkin dailyHiddenSkinPopup;
}
