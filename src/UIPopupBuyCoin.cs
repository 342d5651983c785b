/*
 * Asks to buy the given coins, e.g. "Buy 100 coins?"; OK runs onBuy.
 */
using System;

public class UIPopupBuyCoin : MsgBox
{
	public void Show(int coins, Action onBuy)
	{
		Show(string.Format("Buy {0} coins?", coins), onBuy, null);
	}
}
