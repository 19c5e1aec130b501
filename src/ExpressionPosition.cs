/*
 * Finds a character's centre inside an NGUI label: NGUIText.PrintExactCharacterPositions gives two
 * vertices per character, these are shifted by the label's pivot, and the pair for the requested
 * index is averaged.
 */
using UnityEngine;

public class ExpressionPosition  {
	public static Vector2 CalculateSinglePosition(UILabel label,int index)
	{
		BetterList<Vector3> vertss = new BetterList<Vector3>();
		BetterList<int> indices = new BetterList<int>();
		UpdateCharacterPosition(label,out vertss,out indices);
		Vector3 pos;
		// Character index uses vertices 2*index and 2*index+1, e.g. index 3 uses 6 and 7; index -1
		// or one beyond the list falls back to the last character.
		if (index != -1 && vertss.size > ((index * 2) + 1))
		{
			pos = (vertss[(index * 2)] + vertss[(index * 2) + 1])*0.5f;
		}
		else
		{
			pos = (vertss[vertss.size-1]+vertss[vertss.size-2])*0.5f;
		}

		return pos;
	}

	static void UpdateCharacterPosition(UILabel label,out BetterList<Vector3> verts,out BetterList<int> indices)
	{
		// UpdateNGUIText loads the label's settings into NGUIText before printing the positions.
		label.UpdateNGUIText();
		BetterList<Vector3> verts1 = new BetterList<Vector3>();
		BetterList<int> indices1 = new BetterList<int>();
		NGUIText.PrintExactCharacterPositions(label.text, verts1, indices1);
		verts = verts1;
		indices = indices1;

		// Each vertex is offset by part of the width and height chosen by the pivot; TopLeft adds
		// nothing, Center subtracts half the width and adds half the height.
		for (int i = 0; i < verts.size; i++)
		{
			switch (label.pivot)
			{
				case UIWidget.Pivot.TopLeft:
					verts[i] += new Vector3(0, 0, 0);
					break;
				case UIWidget.Pivot.Top:
					verts[i] += new Vector3(-label.width * 0.5f, 0, 0);
					break;
				case UIWidget.Pivot.TopRight:
					verts[i] += new Vector3(-label.width, 0, 0);
					break;
				case UIWidget.Pivot.Left:
					verts[i] += new Vector3(0, label.height * 0.5f, 0);
					break;
				case UIWidget.Pivot.Center:
					verts[i] += new Vector3(-label.width * 0.5f, label.height * 0.5f, 0);
					break;
				case UIWidget.Pivot.Right:
					verts[i] += new Vector3(-label.width, label.height * 0.5f, 0);
					break;
				case UIWidget.Pivot.BottomLeft:
					verts[i] += new Vector3(0, label.height, 0);
					break;
				case UIWidget.Pivot.Bottom:
					verts[i] += new Vector3(-label.width * 0.5f, label.height, 0);
					break;
				case UIWidget.Pivot.BottomRight:
					verts[i] += new Vector3(-label.width, label.height, 0);
					break;
			}
		}
	}
}
