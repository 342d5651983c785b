using UnityEngine;

public class SkinInfo
{
	public int id;
	public Sprite icon;

	// The icon is a placeholder sprite named after the skin.
	public SkinInfo(int id, string name)
	{
		this.id = id;
		icon = new Sprite { name = name };
	}
}
