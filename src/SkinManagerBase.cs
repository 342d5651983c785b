using System.Linq;
using UnityEngine;

/// <summary>
/// The rules that ball, road and tail skins share. Skin 1 is unlocked from the start. Saved under
/// the kind's name, e.g. BALL_UNLOCK_3 = 1 (unlocked), BALL_NEW = 3 (the unlock waiting to be
/// announced) and BALL_USE = 3 (the skin in use).
/// </summary>
public class SkinManagerBase<T> : MonoSingleton<T> where T : MonoBehaviour
{
	string prefix;
	SkinInfo[] skins;

	protected SkinManagerBase(string kind, int count)
	{
		prefix = kind.ToUpper();
		skins = Enumerable.Range(1,count).Select(id => new SkinInfo(id, kind + " " + id)).ToArray();
	}

	public int GetUnlockedCount()
	{
		return skins.Count(s => s.id==1 || PlayerPrefs.GetInt(prefix+"_UNLOCK_"+s.id,0)==1);
	}

	public int GetMaxCount()
	{
		return skins.Length;
	}

	public int HasNewUnlockSkin()
	{
		return GetNewUnlockSkinId()>0 ? 1 : 0;
	}

	public int GetNewUnlockSkinId()
	{
		return PlayerPrefs.GetInt(prefix+"_NEW",0);
	}

	public void ConfirmNewUnlockSkin()
	{
		PlayerPrefs.SetInt(prefix+"_NEW",0);
	}

	public void SetSkin(int id)
	{
		PlayerPrefs.SetInt(prefix+"_USE",id);
	}

	public SkinInfo GetSkinInfo(int id)
	{
		return skins.FirstOrDefault(s => s.id==id);
	}

	protected void Unlock(int id)
	{
		PlayerPrefs.SetInt(prefix+"_UNLOCK_"+id,1);
		PlayerPrefs.SetInt(prefix+"_NEW",id);
	}
}
