// Stand-in for Twitter Kit's error type: what a failed Twitter sign-in hands back.
namespace TwitterKit.Unity
{
	public class ApiError
	{
		public int code;
		public string message;

		public ApiError(int code, string message)
		{
			this.code = code;
			this.message = message;
		}
	}
}
