// Stand-in for the sign-in services (Facebook Login, Twitter Kit) behind the game's sign-in
// plugins (the ".sdk.FacebookLogin" and ".sdk.TwitterLogin" classes SDKManager calls: login).
// - A Facebook login answers in the plugin's form: "-1" (not signed in). Only a test's own call,
//   SetFacebookUser(token, userId), makes the next login sign in (once): it then answers
//   "token|userId".
// - A Twitter login answers no session (not signed in). Only a test's own call,
//   SetTwitterSession(session), makes the next login sign in with that session (once).
// Answers come at once, in the caller's frame.
using TwitterKit.Unity;

public static class SignInService
{
	private static string _FacebookAnswer = null;
	private static TwitterSession _TwitterSession = null;

	/// <summary>
	/// A test's own call: the next Facebook login signs in as userId.
	/// </summary>
	public static void SetFacebookUser(string token, string userId)
	{
		_FacebookAnswer = token + "|" + userId;
	}

	/// <summary>
	/// A test's own call: the next Twitter login signs in with session.
	/// </summary>
	public static void SetTwitterSession(TwitterSession session)
	{
		_TwitterSession = session;
	}

	/// <summary>
	/// The Facebook plugin's login: "token|userId" when signed in, "-1" when not.
	/// </summary>
	public static string FacebookLogin()
	{
		string answer = _FacebookAnswer != null ? _FacebookAnswer : "-1";
		_FacebookAnswer = null;
		return answer;
	}

	/// <summary>
	/// The Twitter plugin's login: the session signed in with, null when not signed in.
	/// </summary>
	public static TwitterSession TwitterLogin()
	{
		TwitterSession session = _TwitterSession;
		_TwitterSession = null;
		return session;
	}
}
