// Stand-in for the pay SDK: it charges nothing and answers unpaid, unless a test sets paid.
using System;
using com.unity3d.player;

namespace edccom.mostold {
	public class PayLikeOldst {
		public static bool paid;
		public static string handle;

		public static void onCreate(object activity) {}

		public static void setHandleName(string name) {
			handle = name;
		}

		public static void doCharge(int id) {
			doCharge(id, "");
		}

		public static void doCharge(int id, string str) {
			string answer = (paid ? "1," : "0,") + id + "," + str;
			Console.WriteLine("pay SDK: doCharge " + answer);
			UnityPlayer.UnitySendMessage(handle, "handleResult", answer);
		}
	}
}
