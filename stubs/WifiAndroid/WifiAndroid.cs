// Stand-in for the app's Android plugin that holds the phone's Wi-Fi multicast lock (without it
// the phone drops broadcast/multicast telemetry). No device here, so it does nothing.
public static class WifiAndroid
{
	public static void EnableMulticast()
	{
	}

	public static void DisableMulticast()
	{
	}
}
