// Stand-in for NGUI's UISpriteData: one named sprite of an atlas and its size.
[System.Serializable]
public class UISpriteData
{
	public string name = "Sprite";
	public int width = 0;
	public int height = 0;
}
