using System.Collections.Generic;

/// <summary>
/// Debug lines collected for an on-screen log: the last MaxLines strings are kept, and each one is
/// also printed through GameDebug.
/// </summary>
public class GUIDebugger
{
    public const int MaxLines = 100;

    private static List<string> _Lines = new List<string>();

    public static void AddDebugString(string str)
    {
        lock (_Lines)
        {
            _Lines.Add(str);
            if (_Lines.Count > MaxLines)
            {
                _Lines.RemoveAt(0);
            }
        }
        GameDebug.Log(str, "GUIDebugger=");
    }
}
