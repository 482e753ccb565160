// Stand-in for Unity's Android player: the current activity, and UnitySendMessage, by which the Java side answers the game.
using UnityEngine;

namespace com.unity3d.player {
	public class UnityPlayer {
		public static readonly UnityPlayerActivity currentActivity = new UnityPlayerActivity();

		public static void UnitySendMessage(string gameObjectName, string methodName, string message) {
			GameObject.Find(gameObjectName)?.SendMessage(methodName, message);
		}
	}

	public class UnityPlayerActivity {
		private readonly object window = new object();

		public object getWindow() {
			return window;
		}
	}
}
