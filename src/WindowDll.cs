using System.Runtime.InteropServices;

/// <summary>
/// The Windows file dialog: opens it and returns true when the player chose a file (then in
/// ofn.file).
/// </summary>
public class WindowDll
{
	[DllImport("Comdlg32.dll", SetLastError = true, ThrowOnUnmappableChar = true, CharSet = CharSet.Auto)]
	public static extern bool GetOpenFileName([In, Out] OpenFileName ofn);
}
