/*
 * Checks the scene helpers on GameObjects built in the test: button filtering by name, hiding
 * named children and printing the child list. It also checks the small value helpers, including a
 * random reward, the current Unix time and a conditional text swap.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The scene helpers and the small helpers of Adunion4Unity.
public class HelperTests : HostTest {
	[Fact]
	public void OnlyTheSocialSyncAndChatButtonsAreRefused() {
		// Only these three names give false; any other name, such as the play button, gives true.
		foreach (string refused in new[] { "Button - Social", "Button - Syncronize", "сhatButton" })
			Assert.False(ad.OnBtnClick(new GameObject { name = refused }));
		Assert.True(ad.OnBtnClick(new GameObject { name = "Button - Play" }));
	}

	[Fact]
	public void HideGameObjectByNameHidesOnlyTheNamedChildrenAndPrintChildLogsEach() {
		GameObject root = new GameObject { name = "root" };
		var children = new List<GameObject>();
		foreach (string name in new[] { "a", "b", "c" }) {
			children.Add(new GameObject { name = name });
			children[children.Count - 1].transform.SetParent(root.transform);
		}
		ad.HideGameObjectByName(root, new[] { "a", "c" });
		// The flags follow the order in which the children were parented: a and c are inactive,
		// and b stays active.
		Assert.Equal(new[] { false, true, false }, children.ConvertAll(child => child.activeSelf));

		// PrintChild writes to the console, so Console.Out is swapped for a StringWriter and
		// restored before the assert.
		TextWriter console = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		ad.PrintChild(root.transform);
		Console.SetOut(console);
		Assert.Contains("+++ GameObject root children:a\nb\nc\n", log.ToString());
	}

	[Fact]
	public void SmallHelpers() {
		var rewards = new HashSet<int>();
		// A hundred draws must give only 1 and 4, and both must appear.
		for (int i = 0; i < 100; i++) {
			ad.RandomMulty();
			rewards.Add(Adunion4Unity.gameReward);
		}
		Assert.Equal(new HashSet<int> { 1, 4 }, rewards);
		// The result must equal the current Unix seconds, give or take one second.
		Assert.InRange(Adunion4Unity.ConvertDataTimeLong() - DateTimeOffset.UtcNow.ToUnixTimeSeconds(), -1, 1);
		// SetText gives the third argument when the first equals the second, and the first
		// otherwise.
		Assert.Equal("b", ad.SetText("a", "a", "b"));
		Assert.Equal("c", ad.SetText("c", "a", "b"));
	}
}
