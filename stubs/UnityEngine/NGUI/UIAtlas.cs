// Stand-in for NGUI's UIAtlas: a material (texture) and the list of sprites cut out of it.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	[HideInInspector] [SerializeField] Material material;
	[HideInInspector] [SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();

	public Material spriteMaterial
	{
		get { return material; }
		set { material = value; }
	}

	public List<UISpriteData> spriteList
	{
		get { return mSprites; }
		set { mSprites = value ?? new List<UISpriteData>(); }
	}

	public Texture texture { get { return material != null ? material.mainTexture : null; } }

	public UISpriteData GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		for (int i = 0; i < mSprites.Count; ++i)
		{
			UISpriteData s = mSprites[i];
			if (s != null && s.name == name) return s;
		}
		return null;
	}

	// The names of the atlas' sprites, sorted; with a match, only those containing it.
	public BetterList<string> GetListOfSprites(string match = null)
	{
		BetterList<string> list = new BetterList<string>();
		for (int i = 0; i < mSprites.Count; ++i)
		{
			UISpriteData s = mSprites[i];
			if (s == null || string.IsNullOrEmpty(s.name)) continue;
			if (string.IsNullOrEmpty(match) || s.name.IndexOf(match, System.StringComparison.OrdinalIgnoreCase) >= 0)
				list.Add(s.name);
		}
		list.Sort(string.CompareOrdinal);
		return list;
	}
}
