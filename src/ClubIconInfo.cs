/*
 * Gives two icon helpers: sizing an image to its sprite's native size under a chosen uniform
 * scale, and turning an eight-digit RRGGBBAA hex string into a Unity color.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class ClubIconInfo : Singleton<ClubIconInfo>
{
	public void SetIconSize(Image icon, float size = 1f)
	{
		icon.transform.localScale = Vector3.one;
		icon.SetNativeSize();
		icon.transform.localScale = Vector3.one * size;
		icon.SetNativeSize();
	}

	/// <summary>
	/// Reads four two-digit pairs, so the string needs at least eight hex digits; "FF800080" gives
	/// (1, 0.502, 0, 0.502).
	/// </summary>
	public Color HexToColor(string hex)
	{
		byte r = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber);
		byte g = byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber);
		byte b = byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber);
		byte a = byte.Parse(hex.Substring(6, 2), NumberStyles.HexNumber);
		return new Color(r / 255f, g / 255f, b / 255f, a / 255f);
	}
}
