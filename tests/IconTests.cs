using com.oldaimport;
using UnityEngine;
using Xunit;

// Video icons, taps on them, the unlocks they lead to and the loading images.
public class IconTests : HostTest {
	/// <summary>
	/// Each place is the position code, x and y in percent, then width and height, as the stub
	/// prints them after the name; the trailing False is the animation flag.
	/// </summary>
	[Theory]
	[InlineData("key_icon", "22 50 90 300 87")]
	[InlineData("penta_icon", "23 93 50 300 87")]
	[InlineData("gold_icon10", "25 10 9 201 80")]
	[InlineData("ford_icon3", "26 50 50 722 400")]
	[InlineData("loading_icon", "1 50 50 1280 720")]
	[InlineData("moto_icon3", "26 90 20 300 119")]
	[InlineData("coin_icon", "14 50 100 680 110")]
	public void VideoIconIsPlacedByItsKind(string name, string place) {
		ad.ShowVideoIcon(name);
		Assert.Equal("showVideoIcon " + name + " " + place + " False", Last);
	}

	[Fact]
	public void HidingTheIconClearsItsNameButPartHidingKeepsIt() {
		ad.ShowVideoIcon("key_icon");
		// Showing a second icon keeps the first one's name in historyIcon.
		ad.ShowVideoIcon("double_icon");
		Assert.Equal("key_icon", Adunion4Unity.historyIcon);
		Assert.Equal("double_icon", Adunion4Unity.iconName);
		// Part-hiding removes the stub's icon but keeps iconName, while HiddenVideoIcon clears it
		// to empty.
		ad.PartHideViideoIcon();
		Assert.Equal("hiddenVideoIcon", Last);
		Assert.Equal("double_icon", Adunion4Unity.iconName);
		ad.HiddenVideoIcon();
		Assert.Equal("", Adunion4Unity.iconName);
	}

	[Fact]
	public void IconShowsAfterItsDelayAndIsOfferedOnceAMinute() {
		// The icon must appear between 1.5 and 2.5 s.
		AdVedioCallBack.Instance.StartIconDelay("key_icon", 2);
		Engine.Frame(1.5f);
		Assert.Empty(AriLienOld.shown);
		Engine.Frame(1);
		Assert.Equal("key_icon", Adunion4Unity.iconName);

		// Once offered, the icon is refused at once and still refused 59 s later, but offered 61 s
		// after that offer, so the interval lies between 59 and 61 s.
		Engine.Frame(61);
		Assert.True(ad.IfShowIcon());
		Assert.False(ad.IfShowIcon());
		Engine.Frame(59);
		Assert.False(ad.IfShowIcon());
		Engine.Frame(2);
		Assert.True(ad.IfShowIcon());
	}

	/// <summary>
	/// Replaces all touches with one Began touch at the given screen pixel.
	/// </summary>
	private static void Touch(float x, float y) {
		Input.touches.Clear();
		Input.touches.Add(new Touch { position = new Vector2(x, y), phase = TouchPhase.Began });
	}

	[Fact]
	public void TouchOnTheIconClicksItAndOffAPrizeIconHidesIt() {
		ad.ShowVideoIcon("cbz_icon1");
		// The centre of the 1280x720 stub screen is expected to lie inside the cbz icon, for both
		// the exact name and the part "cbz".
		Touch(640, 360);
		Assert.True(ad.ClickTheSDKImg("cbz_icon1"));
		Assert.True(ad.ClickVagueImg("cbz"));
		Assert.False(ad.ClickTheSDKImg("key_icon"));
		// A touch outside the prize icon must return false, hide the icon and clear its name.
		Touch(10, 10);
		Assert.False(ad.CheckInVideoIconArea());
		Assert.Equal("", Adunion4Unity.iconName);
		Assert.Equal("hiddenVideoIcon", Last);
	}

	[Fact]
	public void TouchWhereAHiddenIconStoodMissesIt() {
		ad.ShowVideoIcon("key_icon");
		ad.HiddenVideoIcon();
		// key_icon is placed at 50% and 90%, which on the stub screen is (640, 648), its centre,
		// but hiding nulls the stub's rectangle, so the hit test fails.
		Touch(640, 648);
		Assert.False(ad.CheckInVideoIconArea());
	}

	[Fact]
	public void PrizesUnlockAfterOneThreeAndFiveVideos() {
		// Each prize's icon name carries the videos left. For example, the second prize starts at
		// cbn_icon3; two videos show left:2 and then left:1 and rename the icon, and the third
		// runs the callback once and clears iconName.
		int unlocks = 0;
		string[] icons = { "cbz_icon", "cbn_icon", "ford_icon" };
		string[] prizes = { "CBZ 250Y", "CBN 1000R", "HD FROD" };
		int[] videos = { 1, 3, 5 };
		for (int prize = 0; prize < 3; prize++) {
			ad.ShowWeaponIcon();
			Assert.Equal(icons[prize] + videos[prize], Adunion4Unity.iconName);
			for (int left = videos[prize] - 1; left > 0; left--) {
				ad.VideoCallback_Weapon(() => unlocks++);
				Assert.Contains("showAlertDialog The prize " + prizes[prize] + " left:" + left + " to unlock!", AriLienOld.shown);
				Assert.Equal(icons[prize] + left, Adunion4Unity.iconName);
			}
			Assert.Equal(prize, unlocks);
			ad.VideoCallback_Weapon(() => unlocks++);
			Assert.Equal(prize + 1, unlocks);
			Assert.Contains("showAlertDialog Congratulations!\nThe Prize:" + prizes[prize] + " Unlocked!", AriLienOld.shown);
			Assert.Equal("", Adunion4Unity.iconName);
		}
	}

	/// <summary>
	/// Each row gives the motorcycle index, the videos it needs and the gold icon expected after
	/// unlock; for example, index 6 needs 3 videos: left:2, left:1, then the unlock.
	/// </summary>
	[Theory]
	[InlineData(1, 1, "gold_icon2")]
	[InlineData(6, 3, "gold_icon10")]
	[InlineData(18, 5, "gold_icon20")]
	[InlineData(25, 10, "gold_icon50")]
	public void MotorcycleUnlocksAfterTheVideosOfItsTier(int index, int videos, string gold) {
		bool unlocked = false;
		GameStateManager.selectedMotorIndex = index;
		// MotoIndex starts one below the index, and the unlock must raise it to the index.
		PlayerPrefs.SetInt("MotoIndex", index - 1);
		for (int left = videos - 1; left > 0; left--) {
			ad.VideoCallback_MotoPrefs(() => unlocked = true);
			Assert.Contains("showAlertDialog The motorcycle left:" + left + " to unlock!", AriLienOld.shown);
			Assert.Equal("moto_icon" + left, Adunion4Unity.iconName);
		}
		Assert.False(unlocked);
		ad.VideoCallback_MotoPrefs(() => unlocked = true);
		Assert.True(unlocked);
		Assert.Equal(index, PlayerPrefs.GetInt("MotoIndex", 0));
		Assert.Equal(gold, Adunion4Unity.iconName);

		ad.HiddenVideoIcon();
		// Neither index+2 nor index-1 leaves an icon name, while index+1 shows a moto icon.
		ad.ShowMotoIcon(index + 2);
		ad.ShowMotoIcon(index - 1);
		Assert.Equal("", Adunion4Unity.iconName);
		ad.ShowMotoIcon(index + 1);
		Assert.StartsWith("moto_icon", Adunion4Unity.iconName);
	}

	[Fact]
	public void LoadingImagesFollowEachOtherEveryTenSecondsUntilStopped() {
		// The first loading image comes at 10 s, filling the whole stub screen at its centre; it
		// is still shown at 15 s, the next one is shown by 21 s, and stopping hides the icon by
		// the next frame.
		ad.StartShowLoading();
		Engine.Frame(10);
		Assert.Equal("showVideoIcon loading1_icon 1 50 50 1280 720 False", Last);
		Assert.Equal("loading1_icon", Adunion4Unity.iconName);
		Engine.Frame(5);
		Assert.Equal("loading1_icon", Adunion4Unity.iconName);
		Engine.Frame(6);
		Assert.Equal("loading2_icon", Adunion4Unity.iconName);
		ad.StopShowLoading();
		Engine.Frame(1);
		Assert.Equal("", Adunion4Unity.iconName);
		Assert.Equal("hiddenVideoIcon", Last);
	}
}
