// Stand-in for Unity's UI components (UnityEngine.UI) and Unity Ads (UnityEngine.Advertisements).
using System;

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
	}

	public class Slider : Behaviour {
		public float value;
	}

	public class Button : Behaviour {
	}

	public class Image : Behaviour {
		public Sprite sprite;
		public Color color = Color.white;
	}
}

namespace UnityEngine.Advertisements {

	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	/// <summary>Initialize makes ads ready; a shown ad plays to its end unless viewerSkips is set.</summary>
	public static class Advertisement {
		internal static bool initialized;
		public static bool viewerSkips;

		public static void Initialize (string gameId) => initialized = true;
		public static bool IsReady (string placementId) => initialized;

		public static void Show (string placementId, ShowOptions options) {
			ShowResult result = viewerSkips ? ShowResult.Skipped : ShowResult.Finished;
			Console.WriteLine ("Unity Ads: " + placementId + " " + result);
			options.resultCallback (result);
		}
	}
}
