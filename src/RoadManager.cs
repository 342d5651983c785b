/// <summary>
/// Road skins, ids 1 to 8, saved under the ROAD prefix.
/// </summary>
public class RoadManager : SkinManagerBase<RoadManager>
{
	public RoadManager() : base("Road", 8)
	{
	}

	public SkinInfo GetInfo(int id)
	{
		return GetSkinInfo(id);
	}
}
