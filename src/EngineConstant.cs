/// <summary>
/// Clock constants. Server time is in milliseconds; GameSecondToRealSecond is the length of the
/// span (one minute) whose turn the server-time answer reports to the listeners.
/// </summary>
public class EngineConstant
{
	public const long GameSecondToRealSecond = 60 * 1000L;
}
