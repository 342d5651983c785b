/// <summary>
/// Tail skins, ids 1 to 6, saved under the TAIL prefix.
/// </summary>
public class TailManager : SkinManagerBase<TailManager>
{
	public TailManager() : base("Tail", 6)
	{
	}
}
