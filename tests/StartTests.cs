/*
 * Checks that Adunion4Unity.Instance started both SDKs and gave them the callback objects' names
 * as handles, so UnitySendMessage answers find those objects.
 */
using com.oldaimport;
using edccom.mostold;
using UnityEngine;
using Xunit;

public class StartTests : HostTest {
	[Fact]
	public void StartUpInitialisesTheSdksWithTheCallbackObjectsAsHandles() {
		Assert.NotNull(AriLienOld.activity);
		Assert.Same(GameObject.Find(AriLienOld.handle), AdVedioCallBack.Instance.gameObject);
		Assert.Same(GameObject.Find(PayLikeOldst.handle), AdPayCallback.Instance.gameObject);
		Assert.Equal("AdVedioCallBack", AriLienOld.handle);
		Assert.Equal("PayCallback", PayLikeOldst.handle);
	}

	[Fact]
	public void RewardedVideoRunsTheCallbackOnce() {
		int rewards = 0;
		AdVedioCallBack.Instance.SetCallback(() => rewards++);
		// The stub answers each video with success, yet two shows must give only one reward.
		ad.ShowVideoAd("2");
		ad.ShowVideoAd("2");
		Assert.Equal("showVideo 2", Last);
		Assert.Equal(1, rewards);
	}
}
