// Stand-in for Unity's Time: frame length times timeScale, scaled time, the fixed step, real time since start (the frames' own lengths).
namespace UnityEngine
{
	/// <summary>
	/// Advance steps every clock one frame; Reset zeroes them but leaves fixedDeltaTime.
	/// </summary>
	public static class Time
	{
		static float frameDelta;
		static float unscaledFrame;
		internal static bool inFixedStep;

		public static float timeScale = 1f;
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		public static float fixedDeltaTime = 0.02f;

		public static float deltaTime
		{
			get { return inFixedStep ? fixedDeltaTime : frameDelta; }
		}

		public static float unscaledDeltaTime
		{
			get { return unscaledFrame; }
		}

		internal static void Advance(float seconds)
		{
			frameCount++;
			unscaledFrame = seconds;
			// Uncapped, unlike Unity, which limits deltaTime to maximumDeltaTime.
			frameDelta = seconds * timeScale;
			time += frameDelta;
			unscaledTime += seconds;
			realtimeSinceStartup += seconds;
		}

		internal static void Reset()
		{
			frameDelta = 0f;
			unscaledFrame = 0f;
			timeScale = 1f;
			time = 0f;
			unscaledTime = 0f;
			realtimeSinceStartup = 0f;
			frameCount = 0;
		}
	}
}
