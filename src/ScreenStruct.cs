/*
 * Static screen height and width values shared across the program.
 */
using UnityEngine;

public class ScreenStruct
{
	public static float Height;
	public static float Width;
}
