using com.oldaimport;
using UnityEngine;
using Xunit;

// Banners, full-screen ads, the exit dialog, the Facebook share, messages and the delayed action.
public class AdTests : HostTest {
	[Fact]
	public void BannerShowsAndCloses() {
		ad.ShowBanner("bottom");
		Assert.Equal("showBanner bottom", Last);
		ad.CloseBanner();
		Assert.Equal("closeBannerAd", Last);
	}

	[Fact]
	public void FullScreenAdShowsAtOnceAfterTheDelayAndAfterThreeSecondsPaused() {
		ad.ShowFullScreenAd("4");
		Assert.Equal("showFullAd 4", Last);
		AdVedioCallBack.Instance.StartAdDelay("5");
		// Nothing shows at 0.2 s and the ad shows at 0.4 s, so the delay lies between them.
		Engine.Frame(0.2f);
		Assert.Equal("showFullAd 4", Last);
		Engine.Frame(0.2f);
		Assert.Equal("showFullAd 5", Last);

		// No ad may come within 2.5 s of the pause.
		AdVedioCallBack.Instance.SetPause();
		Engine.Frame(2.5f);
		Assert.Equal("showFullAd 5", Last);
		Engine.Frame(1);
		Engine.Frame(5);
		// Exactly three entries, so the pause gave a single ad, not one per frame.
		Assert.Equal(new[] { "showFullAd 4", "showFullAd 5", "showFullAd 11" }, AriLienOld.shown);
	}

	[Fact]
	public void CancelledPauseShowsNoAd() {
		// Cancelling within a second of the pause must leave nothing shown, even six seconds
		// later.
		AdVedioCallBack.Instance.SetPause();
		Engine.Frame(1);
		AdVedioCallBack.Instance.CancelSetPause();
		Engine.Frame(5);
		Assert.Empty(AriLienOld.shown);
	}

	[Fact]
	public void AdFreeKeepsBannersAndFullScreenAdsOffButNotVideos() {
		// The AdFree preference alone must stop the banner, the full-screen ad and the delayed ad,
		// while the video still reaches the stub.
		PlayerPrefs.SetInt("AdFree", 1);
		ad.ShowBanner("top");
		ad.ShowFullScreenAd("3");
		AdVedioCallBack.Instance.StartAdDelay("3");
		Engine.Frame(1);
		ad.ShowVideoAd("1");
		Assert.Equal(new[] { "showVideo 1" }, AriLienOld.shown);
	}

	[Fact]
	public void VideoCallbackRunsOnlyOnceForASuccessfulResult() {
		int rewards = 0;
		AdVedioCallBack.Instance.SetCallback(() => rewards++);
		// Empty and failed ("0,…") results give no reward. The stub itself answers "1," plus the
		// type when a video ends.
		AdVedioCallBack.Instance.handleResult("");
		AdVedioCallBack.Instance.handleResult("0,2");
		Assert.Equal(0, rewards);
		AdVedioCallBack.Instance.handleResult("1,2");
		// A second success must not reward again.
		AdVedioCallBack.Instance.handleResult("1,2");
		Assert.Equal(1, rewards);
	}

	[Fact]
	public void ExitGameAsksToConfirm() {
		ad.ExitGame();
		Assert.Equal("showExitDialog Are you sure to exit game?", Last);
	}

	[Fact]
	public void FacebookShareAndTheDailyLoginShare() {
		ad.ShareFB();
		Assert.Equal("shareFb", Last);
		AriLienOld.shown.Clear();
		// Day % 28 + 1 never equals today's day (the 5th gives 6, the 28th gives 1), so the stored
		// last_time always differs from today before LoginFB runs.
		PlayerPrefs.SetInt("last_time", System.DateTime.Now.Day % 28 + 1);
		ad.SetTime();
		ad.LoginFB();
		Assert.Equal(new[] { "shareFb" }, AriLienOld.shown);
	}

	[Fact]
	public void ToastAndRewardDialogShowTheirMessage() {
		ad.Toast("hello");
		Assert.Equal("showAlertDialog hello", Last);
		// The text and the amount are joined with nothing between them.
		ad.ShowVideoRewardDlg("You got coins: ", 50);
		Assert.Equal("showAlertDialog You got coins: 50", Last);
	}

	[Fact]
	public void DelayedActionRunsAfterItsTime() {
		bool done = false;
		AdVedioCallBack.Instance.StartAction(() => done = true, 2);
		Engine.Frame(1.5f);
		Assert.False(done);
		Engine.Frame(1);
		Assert.True(done);
	}
}
