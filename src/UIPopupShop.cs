/// <summary>
/// The shop: shopPopup sells gems, newShopPopup coins.
/// </summary>
public class UIPopupShop : MsgBox
{
	public void ShowShop()
	{
		Show();
	}

	public void ShowNewShop()
	{
		Show();
	}
}
