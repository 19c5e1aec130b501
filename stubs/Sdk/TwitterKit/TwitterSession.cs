// Stand-in for Twitter Kit's session type: what a successful Twitter sign-in hands back (the
// user id and the OAuth token pair). Off the phone SDKManager's Twitter login fails, so only a
// test builds one.
namespace TwitterKit.Unity
{
	public class TwitterSession
	{
		public long id;
		public TwitterAuthToken authToken;

		public TwitterSession(long id, TwitterAuthToken authToken)
		{
			this.id = id;
			this.authToken = authToken;
		}
	}

	public class TwitterAuthToken
	{
		public string token;
		public string secret;

		public TwitterAuthToken(string token, string secret)
		{
			this.token = token;
			this.secret = secret;
		}
	}
}
