/*
 * Asks to buy a heart; OK runs onBuy, and Cancel only closes.
 */
using System;

public class UIPopupBuyHeart : MsgBox
{
	public void Show(Action onBuy)
	{
		Show("Buy a heart?", onBuy, null);
	}
}
