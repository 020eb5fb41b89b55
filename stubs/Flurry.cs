// Stand-in for the Flurry analytics Android plug-in: it keeps whether a session is open and how many
// were started; nothing is sent.
public static class FlurryAndroid
{
	public static bool sessionOpen;
	public static int sessionsStarted;

	public static void onStartSession(string apiKey, bool enableTestAds, bool enableCrashReporting)
	{
		sessionOpen = true;
		sessionsStarted++;
	}

	public static void onEndSession() { sessionOpen = false; }
}
