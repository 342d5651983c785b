public class SkinManager : SkinManagerBase<SkinManager>
{
	// The hidden skins, one a day, day 1 first.
	static readonly int[] hiddenList = { 11, 12, 13, 14, 15, 16 };

	public SkinManager() : base("Ball", 16)
	{
	}

	public int[] GetHiddenList()
	{
		return hiddenList;
	}

	// Unlocks that day's hidden skin, which then waits to be announced.
	public void UnlockHiddenSkin(int day)
	{
		if(day <= hiddenList.Length)
			Unlock(hiddenList[day-1]);
	}
}
