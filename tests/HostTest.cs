using com.oldaimport;
using edccom.mostold;
using UnityEngine;
using Xunit;

// the scripts keep static state
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as the game does, through Adunion4Unity.Instance, with preferences and the SDKs' records cleared.
public abstract class HostTest {
	protected readonly Adunion4Unity ad = Adunion4Unity.Instance;

	protected HostTest() {
		// Adunion4Unity.Instance is shared by every test, so its icon, loading flags and pending
		// pause are reset here.
		ad.HiddenVideoIcon();
		ad.startShow = ad.stopShow = false;
		AdVedioCallBack.Instance.CancelSetPause();
		PlayerPrefs.DeleteAll();
		Input.touches.Clear();
		PayLikeOldst.paid = false;
		AriLienOld.shown.Clear();
	}

	protected static string Last {
		// Null when the ad SDK has shown nothing yet.
		get { return AriLienOld.shown.Count == 0 ? null : AriLienOld.shown[AriLienOld.shown.Count - 1]; }
	}
}
