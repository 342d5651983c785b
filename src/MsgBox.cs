using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A popup with a message and two buttons. Each button closes it, then runs its callback if any.
/// </summary>
public class MsgBox : MonoBehaviour
{
	public Text textMessage;

	Action onOk;
	Action onCancel;

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Show(string message, Action onOk, Action onCancel)
	{
		textMessage.text = message;
		this.onOk = onOk;
		this.onCancel = onCancel;
		Show();
	}

	public void OnOk()
	{
		gameObject.SetActive(false);
		if(onOk != null)
			onOk();
	}

	public void OnCancel()
	{
		gameObject.SetActive(false);
		if(onCancel != null)
			onCancel();
	}
}
