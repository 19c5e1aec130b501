// Stand-in for the Umeng game analytics SDK: every call records nothing.
namespace Umeng
{
	public static class GA
	{
		public static void StartLevel(string level)
		{
		}

		public static void FinishLevel(string level)
		{
		}
	}
}
