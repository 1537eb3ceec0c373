// Stand-in for the app's Android plugin that holds the phone's Wi-Fi multicast lock (without it
// the phone drops broadcast/multicast telemetry). No device here, so it only remembers the state.
public static class WifiAndroid
{
	public static bool MulticastEnabled { get; private set; }

	public static void EnableMulticast()
	{
		MulticastEnabled = true;
	}

	public static void DisableMulticast()
	{
		MulticastEnabled = false;
	}
}
