// Stand-in for the ad SDK: it draws nothing, but prints each thing it would show and keeps it in shown; every video plays to its end.
using System;
using System.Collections.Generic;
using com.unity3d.player;
using UnityEngine;

namespace com.oldaimport {
	public class AriLienOld {
		public static readonly List<string> shown = new List<string>();
		public static object activity;
		public static string handle;
		private static int[] icon;

		private static void Show(params object[] what) {
			string line = string.Join(" ", what);
			Console.WriteLine("ad SDK: " + line);
			shown.Add(line);
		}

		public static void init(object activity) {
			AriLienOld.activity = activity;
		}

		public static void setHandleName(object activity, string name) {
			handle = name;
		}

		public static void showBanner(object activity, string position) {
			Show("showBanner", position);
		}

		public static void closeBannerAd(object activity) {
			Show("closeBannerAd");
		}

		public static void showFullAd(object activity, string type) {
			Show("showFullAd", type);
		}

		public static void showVideo(object activity, string type) {
			Show("showVideo", type);
			UnityPlayer.UnitySendMessage(handle, "handleResult", "1," + type);
		}

		public static void showExitDialog(object activity, string message) {
			Show("showExitDialog", message);
		}

		public static void shareFb(object activity) {
			Show("shareFb");
		}

		public static void showAlertDialog(string message) {
			Show("showAlertDialog", message);
		}

		// x and y place the icon's centre in percent of the screen; w and h are its size in pixels
		public static void showVideoIcon(string name, string position, int x, int y, int w, int h, bool animation) {
			Show("showVideoIcon", name, position, x, y, w, h, animation);
			icon = new[] { x * Screen.width / 100, y * Screen.height / 100, w, h };
		}

		public static void hiddenVideoIcon() {
			Show("hiddenVideoIcon");
			icon = null;
		}

		public static bool checkVideoIconClick(float x, float y) {
			return icon != null && Math.Abs(x - icon[0]) * 2 <= icon[2] && Math.Abs(y - icon[1]) * 2 <= icon[3];
		}
	}
}
