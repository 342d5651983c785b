/*
 * Announces an unlocked skin with its icon; OK closes and runs onOk.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIPopupSkinAlarm : MsgBox
{
	public Image imgIcon;

	public void ShowNewSkin(Sprite icon, Action onOk)
	{
		imgIcon.sprite = icon;
		Show("New skin unlocked!", onOk, null);
	}
}
