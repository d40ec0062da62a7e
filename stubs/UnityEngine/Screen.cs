// Stand-in for Unity's Screen, Cursor, CursorLockMode and SleepTimeout (UnityEngine): a fixed 1280x720 screen; settings are kept.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width => 1280;
		public static int height => 720;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public enum CursorLockMode
	{
		None,
		Locked,
		Confined,
	}

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
		public static CursorLockMode lockState { get; set; } = CursorLockMode.None;
	}
}
