// Stand-in for the AM plugin SDK's ad events (namespace AMEvents): the app pause/resume events, the banner cross click, the interstitial (Show raises Impression then Closed) and the banner switch. The host raises pause, resume and cross click through RaisePause, RaiseResume and Ad.RaiseCrossClicked.
using System;

namespace AMEvents
{
	public class AMEvents
	{
		public static event Action PauseEvent;
		public static event Action ResumeEvent;

		// How many times the game reported itself inactive (CustomResourcesManager forwards here).
		public static int ApplicationInactiveCalls;

		public static void RaisePause()
		{
			if (PauseEvent != null) PauseEvent();
		}

		public static void RaiseResume()
		{
			if (ResumeEvent != null) ResumeEvent();
		}

		public static void OnApplicationInactive()
		{
			ApplicationInactiveCalls++;
		}
	}

	public static class Ad
	{
		public static event Action CrossClicked;

		public static void RaiseCrossClicked()
		{
			if (CrossClicked != null) CrossClicked();
		}

		public static class Interstitial
		{
			public static event Action Impression;
			public static event Action Closed;

			// The ad is shown and closed at once.
			public static void Show()
			{
				if (Impression != null) Impression();
				if (Closed != null) Closed();
			}
		}

		public static class Banner
		{
			public static bool Enabled = true;

			public static void DisableAd()
			{
				Enabled = false;
			}
		}
	}
}
