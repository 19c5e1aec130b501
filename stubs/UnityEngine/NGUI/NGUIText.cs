// Stand-in for NGUI's NGUIText: lays text out with the settings a label hands it (UILabel.UpdateNGUIText).
// No font is loaded here: a wide (CJK) character advances by the font size, any other by half of it.
using UnityEngine;

public static class NGUIText
{
	public static int fontSize = 16;
	public static float spacingX = 0f;
	public static float spacingY = 0f;
	public static int rectWidth = 1000000;
	public static int rectHeight = 1000000;
	public static bool encoding = true;
	public static float finalLineHeight = 16f;

	public static void Update()
	{
		finalLineHeight = fontSize + spacingY;
	}

	public static float GetGlyphWidth(char ch)
	{
		if (ch < ' ') return 0f;
		return (ch >= 0x2E80) ? fontSize : fontSize * 0.5f;
	}

	// Skips a [rrggbb], [rrggbbaa], [-] or style tag ([b], [/i], [url=...]...) starting at index.
	public static bool ParseSymbol(string text, ref int index)
	{
		if (index + 2 >= text.Length || text[index] != '[') return false;
		int end = text.IndexOf(']', index + 1);
		if (end < 0) return false;
		string sym = text.Substring(index + 1, end - index - 1);
		if (!IsSymbol(sym)) return false;
		index = end + 1;
		return true;
	}

	static bool IsSymbol(string sym)
	{
		switch (sym)
		{
			case "-": case "b": case "/b": case "i": case "/i": case "u": case "/u": case "s": case "/s":
			case "sub": case "/sub": case "sup": case "/sup": case "c": case "/c": case "/url":
				return true;
		}
		if (sym.StartsWith("url=")) return true;
		if (sym.Length != 6 && sym.Length != 8) return false;
		for (int i = 0; i < sym.Length; ++i)
			if (System.Uri.IsHexDigit(sym[i]) == false) return false;
		return true;
	}

	public static string StripSymbols(string text)
	{
		if (text == null) return null;
		System.Text.StringBuilder sb = new System.Text.StringBuilder(text.Length);
		for (int i = 0; i < text.Length; )
		{
			if (ParseSymbol(text, ref i)) continue;
			sb.Append(text[i]);
			++i;
		}
		return sb.ToString();
	}

	// Width of the longest line and height of all lines, wrapping at rectWidth.
	public static Vector2 CalculatePrintedSize(string text)
	{
		Vector2 v = Vector2.zero;
		if (string.IsNullOrEmpty(text)) return v;
		if (encoding) text = StripSymbols(text);
		float x = 0f, y = 0f, maxX = 0f;
		for (int i = 0; i < text.Length; ++i)
		{
			char ch = text[i];
			if (ch == '\n')
			{
				if (x > maxX) maxX = x;
				x = 0f;
				y += finalLineHeight;
				continue;
			}
			float w = GetGlyphWidth(ch);
			if (w == 0f) continue;
			w += spacingX;
			if (Mathf.RoundToInt(x + w) > rectWidth && x > 0f)
			{
				if (x > maxX) maxX = x;
				x = w;
				y += finalLineHeight;
			}
			else x += w;
		}
		if (x > maxX) maxX = x;
		v.x = maxX;
		v.y = y + finalLineHeight;
		return v;
	}

	// Two vertices for each printed character (its top-left and bottom-right corners, y going down),
	// and the index of that character in the text.
	public static void PrintExactCharacterPositions(string text, BetterList<Vector3> verts, BetterList<int> indices)
	{
		if (string.IsNullOrEmpty(text)) text = " ";
		float lineHeight = fontSize + spacingY;
		float x = 0f, y = 0f;
		for (int i = 0; i < text.Length; )
		{
			if (encoding && ParseSymbol(text, ref i)) continue;
			char ch = text[i];
			if (ch == '\n')
			{
				verts.Add(new Vector3(x, -y, 0f));
				verts.Add(new Vector3(x, -y - lineHeight, 0f));
				indices.Add(i);
				x = 0f;
				y += finalLineHeight;
				++i;
				continue;
			}
			float w = GetGlyphWidth(ch);
			if (w != 0f && Mathf.RoundToInt(x + w + spacingX) > rectWidth && x > 0f)
			{
				x = 0f;
				y += finalLineHeight;
			}
			verts.Add(new Vector3(x, -y, 0f));
			verts.Add(new Vector3(x + w, -y - lineHeight, 0f));
			indices.Add(i);
			if (w != 0f) x += w + spacingX;
			++i;
		}
	}
}
