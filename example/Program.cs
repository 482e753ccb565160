// Plays the host's part, as the Unity game would, on the stand-ins in stubs/.
using System;
using com.oldaimport;
using UnityEngine;

Adunion4Unity ad = Adunion4Unity.Instance;
ad.ShowBanner("bottom");

AdVedioCallBack.Instance.SetCallback(() => Console.WriteLine("reward: 100 coins"));
ad.ShowVideoAd("2");

AdPayCallback.Instance.SetCallback((string item) => Console.WriteLine("bought: " + item));
ad.Pay(1, "gold");

AdVedioCallBack.Instance.StartAdDelay("5");
while (!AriLienOld.shown.Contains("showFullAd 5"))
	Engine.Frame(0.1f);
