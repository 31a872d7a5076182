// Stands in for NGUI's text helpers: NGUIText (its static print settings, WrapText, ParseSymbol, Alignment)
// and NGUIMath (Lerp, and the widget bounds UITable and anchors use). Fonts aren't rasterised here, so a
// glyph is as wide as the font size for a full-width (CJK) character and half of it for any other.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class NGUIText
{
	public enum Alignment
	{
		Automatic,
		Left,
		Center,
		Right,
		Justified,
	}

	public static int fontSize = 16;
	public static int finalSize = 0;
	public static Font dynamicFont;
	public static int regionWidth = 1000000;
	public static int regionHeight = 1000000;
	public static int maxLines = 0;
	internal static bool encoding = true;

	static float GlyphWidth(char c, int size)
	{
		return c >= 0x2E80 ? size : size * 0.5f;
	}

	/// <summary>
	/// Parses the [..] symbol (color, [b], [i], [u], [s], [c], [sub], [sup], [url=..] and their ends, [-])
	/// starting at index; on success moves index past it and returns true.
	/// </summary>
	public static bool ParseSymbol(string text, ref int index)
	{
		if (text == null || index < 0 || index + 2 >= text.Length || text[index] != '[')
		{
			return false;
		}
		int close = text.IndexOf(']', index + 1);
		if (close < 0)
		{
			return false;
		}
		string symbol = text.Substring(index + 1, close - index - 1);
		switch (symbol)
		{
			case "-":
			case "b":
			case "i":
			case "u":
			case "s":
			case "c":
			case "sub":
			case "sup":
			case "/b":
			case "/i":
			case "/u":
			case "/s":
			case "/c":
			case "/sub":
			case "/sup":
			case "/url":
				index = close + 1;
				return true;
		}
		if (symbol.StartsWith("url="))
		{
			index = close + 1;
			return true;
		}
		if (symbol.Length == 2 || symbol.Length == 6 || symbol.Length == 8)
		{
			foreach (char c in symbol)
			{
				if (!Uri.IsHexDigit(c))
				{
					return false;
				}
			}
			index = close + 1;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Breaks the text into lines no wider than regionWidth (and no more than maxLines, when set, or than
	/// fit in regionHeight) with "\n". Returns false when the text didn't all fit.
	/// </summary>
	public static bool WrapText(string text, out string finalText, bool keepCharCount)
	{
		List<string> lines;
		bool fits = Wrap(text, finalSize > 0 ? finalSize : fontSize, regionWidth, out lines);
		finalText = string.Join("\n", lines);
		return fits;
	}

	static bool Wrap(string text, int size, int width, out List<string> lines)
	{
		lines = new List<string>();
		int lineLimit = maxLines > 0 ? maxLines : int.MaxValue;
		if (size > 0)
		{
			lineLimit = Mathf.Min(lineLimit, Mathf.Max(1, regionHeight / size));
		}
		StringBuilder line = new StringBuilder();
		float lineWidth = 0f;
		bool lineHasGlyph = false;
		int i = 0;
		text = text ?? "";
		while (i < text.Length)
		{
			char c = text[i];
			if (c == '\n')
			{
				if (lines.Count + 1 >= lineLimit)
				{
					lines.Add(line.ToString());
					return false;
				}
				lines.Add(line.ToString());
				line.Length = 0;
				lineWidth = 0f;
				lineHasGlyph = false;
				i++;
				continue;
			}
			int symbolEnd = i;
			if (encoding && ParseSymbol(text, ref symbolEnd))
			{
				line.Append(text, i, symbolEnd - i);
				i = symbolEnd;
				continue;
			}
			float w = GlyphWidth(c, size);
			// A glyph that doesn't fit starts a new line; the first line may stay empty when the region
			// left on it is narrower than one glyph, any later line takes at least one.
			if (lineWidth + w > width && (lineHasGlyph || lines.Count == 0))
			{
				if (lines.Count + 1 >= lineLimit)
				{
					lines.Add(line.ToString());
					return false;
				}
				lines.Add(line.ToString());
				line.Length = 0;
				lineWidth = 0f;
				lineHasGlyph = false;
			}
			line.Append(c);
			lineWidth += w;
			lineHasGlyph = true;
			i++;
		}
		lines.Add(line.ToString());
		return true;
	}

	/// <summary>
	/// Width of the widest line and height of all lines of the text printed at that size in that width.
	/// </summary>
	internal static Vector2 CalculatePrintedSize(string text, int size, int width, bool useEncoding)
	{
		if (string.IsNullOrEmpty(text))
		{
			return Vector2.zero;
		}
		bool oldEncoding = encoding;
		int oldMaxLines = maxLines;
		int oldRegionHeight = regionHeight;
		encoding = useEncoding;
		maxLines = 0;
		regionHeight = 1000000;
		List<string> lines;
		Wrap(text, size, width, out lines);
		encoding = oldEncoding;
		maxLines = oldMaxLines;
		regionHeight = oldRegionHeight;
		float widest = 0f;
		foreach (string line in lines)
		{
			float w = 0f;
			for (int i = 0; i < line.Length; )
			{
				int end = i;
				if (useEncoding && ParseSymbol(line, ref end))
				{
					i = end;
					continue;
				}
				w += GlyphWidth(line[i], size);
				i++;
			}
			widest = Mathf.Max(widest, w);
		}
		return new Vector2(widest, lines.Count * size);
	}
}

public static class NGUIMath
{
	/// <summary>
	/// The rectangle of the active widgets under the object (itself included), in its local space (y up).
	/// </summary>
	internal static Rect CalculateRelativeWidgetBounds(Transform relativeTo)
	{
		bool any = false;
		Vector3 min = Vector3.zero;
		Vector3 max = Vector3.zero;
		foreach (UIWidget w in relativeTo.GetComponentsInChildren<UIWidget>())
		{
			if (!w.enabled)
			{
				continue;
			}
			Vector2 po = w.pivotOffset;
			float left = -po.x * w.width;
			float top = po.y * w.height;
			Vector3[] corners = new Vector3[] { new Vector3(left, top, 0f), new Vector3(left + w.width, top - w.height, 0f) };
			foreach (Vector3 corner in corners)
			{
				Vector3 p = relativeTo.InverseTransformPoint(w.transform.TransformPoint(corner));
				if (!any)
				{
					min = p;
					max = p;
					any = true;
				}
				else
				{
					min = Vector3.Min(min, p);
					max = Vector3.Max(max, p);
				}
			}
		}
		return new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
	}

	public static float Lerp(float from, float to, float factor)
	{
		return from * (1f - factor) + to * factor;
	}
}
