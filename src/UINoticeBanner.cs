using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UINoticeBanner : MsgBox
{
	public Image imgIcon;

	// Appears after delay seconds; tapping it (OK) runs onTap.
	public void Show(Sprite icon, string message, float delay, Action onTap)
	{
		imgIcon.sprite = icon;
		DOTween.Sequence().AppendInterval(delay).AppendCallback(()=>{ Show(message, onTap, null); });
	}
}
