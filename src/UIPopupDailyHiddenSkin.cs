/*
 * Shows the hidden-skin popup for the day given: earlier days show their skin icon at full
 * opacity, the current day's icon fades in with a spark, and later days are left as they are. Both
 * the earlier days and the current day get their day label tinted.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class UIPopupDailyHiddenSkin : MsgBox
{
	public Image[] skin;
	public Text[] day;

	public void Show(int currentDay)
	{
		Color color;
		ColorUtility.TryParseHtmlString("#FB1BA7FF",out color );
		for(int i=0;i< skin.Length;i++)
		{
			int skinId = MonoSingleton<SkinManager>.Instance.GetHiddenList()[i];
			dcUtil.Log(skinId);
			SkinInfo info = MonoSingleton<SkinManager>.Instance.GetSkinInfo(skinId);
			if(info == null)
				continue;
			// With currentDay 3, slots 0 and 1 are set at once and slot 2 is animated. The icon
			// starts at zero alpha, a spark appears after 0.5 s and is destroyed 1 s later, then
			// the icon fades in over 0.5 s.
			if(i+1==currentDay)
			{
				var t = skin[i].transform.Find("Image");
				if(t != null)
				{
					var c = t.GetComponent<Image>().color;
					c.a =0;
					t.GetComponent<Image>().color = c;
	
					t.GetComponent<Image>().sprite = info.icon;
	
					DOTween.Sequence()
					.AppendInterval(0.5f)
					.AppendCallback(()=>{	var fxSpark = GameObject.Instantiate(Player.Instance.fxSpark,t.transform);Destroy(fxSpark,1);})
					.Append(t.GetComponent<Image>().DOFade(1,0.5f));	
				}
				day[i].color = color;
			}
			else if(i<currentDay)
			{
				var t = skin[i].transform.Find("Image");
				if(t != null)
				{
					t.GetComponent<Image>().sprite = info.icon;
					var c = t.GetComponent<Image>().color;
					c.a =1;
					t.GetComponent<Image>().color = c;
				}
				day[i].color = color;
			}
		}
		
		Show();
	}
}
