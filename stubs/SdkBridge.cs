// Stand-in for the native SDK bridge: the ad, store, leaderboard, analytics, share, e-mail and
// video-recording services. No service is reached; each call prints one `sdk:` line saying what it
// did. A video ad always plays to the end. The store answers unpaid and owns nothing, unless a
// test's own call sets Paid or fills Owned. There is no camera or microphone to record with.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class SdkBridge
{
	/// <summary>For tests only: the store takes payments.</summary>
	public static bool Paid;

	/// <summary>For tests only: the products the store restores.</summary>
	public static readonly List<string> Owned = new List<string>();

	static readonly Dictionary<string, int> bestScores = new Dictionary<string, int>();
	static bool recording;

	internal static void Forget()
	{
		Paid = false;
		Owned.Clear();
		bestScores.Clear();
		recording = false;
	}

	static void Say(string what) { Debug.Log("sdk: " + what); }

	public static void SDK_Init() { Say("init"); }
	public static void UM_Event(string eventKey) { Say("event " + eventKey); }

	/// <summary>No remote setting is served.</summary>
	public static string UM_GetConfigParamForKey(string key) { return string.Empty; }

	public static void DF_ShareWithPic(string msg, string url, string picPath) { Say("share \"" + msg + "\" " + url + " " + picPath); }
	public static void Tool_EmailNewSupportTicket(string title, string email, string body) { Say("support e-mail \"" + title + "\" to " + email); }

	#region ads
	public static void AD_ShowBanner() { Say("banner shown"); }
	public static void AD_HideBanner() { Say("banner hidden"); }
	public static void AD_ShowInterstitial() { Say("interstitial shown"); }
	public static bool AD_CanPlayAd() { return true; }

	public static void AD_PlayAd(Action<int> callback)
	{
		Say("video ad played to the end");
		callback(1);
	}
	#endregion

	#region store
	public static void PAY_Init(string[] productKeys) { Say("store ready for " + string.Join(", ", productKeys)); }

	public static void PAY_PurchaseNonConsumableProduct(string productKey, Action<bool, object> callback) { Purchase(productKey, callback); }
	public static void PAY_PurchaseConsumableProduct(string productKey, Action<bool, object> callback) { Purchase(productKey, callback); }

	static void Purchase(string productKey, Action<bool, object> callback)
	{
		Say("purchase " + productKey + (Paid ? ": paid" : ": not paid"));
		callback(Paid, productKey);
	}

	public static void PAY_ResortProduct(Action<List<string>> callback)
	{
		Say("restore purchases: " + Owned.Count + " owned");
		callback(new List<string>(Owned));
	}

	/// <summary>No prices are known.</summary>
	public static Hashtable PAY_GetAllProductPrice() { return new Hashtable(); }
	#endregion

	#region leaderboard
	public static bool GC_IsSupport() { return false; }
	public static void GC_Init() { Say("leaderboard sign-in"); }
	public static void GC_ShowAchievements() { Say("achievements shown"); }

	public static void GC_ReportGameScore(int score, string leaderboardKey)
	{
		int best;
		if (!bestScores.TryGetValue(leaderboardKey, out best) || score > best) bestScores[leaderboardKey] = score;
		Say("score " + score + " sent to " + leaderboardKey);
	}

	public static void GC_ShowLeaderboard()
	{
		Say("leaderboard shown");
		foreach (KeyValuePair<string, int> board in bestScores) Say("leaderboard " + board.Key + " best " + board.Value);
	}
	#endregion

	#region video recording
	public static bool EP_IsSupport() { return false; }
	public static bool EP_FaceCamIsSupport() { return false; }
	public static bool EP_IsRecording() { return recording; }
	public static void EP_StartRecord() { recording = true; Say("recording started"); }
	public static void EP_StopRecord() { recording = false; Say("recording stopped"); }
	public static void EP_ShowMainPage() { Say("video feed shown"); }
	public static void EP_OpenFaceCamera() { Say("face camera opened"); }
	public static void EP_CloseFaceCamera() { Say("face camera closed"); }
	public static void EP_ShowSharingModal() { Say("video sharing shown"); }
	public static void EP_SetMetadata(string key, object value) { Say("video metadata " + key + "=" + value); }
	public static bool EP_FaceCamIsRecordingPermissionGranted() { return false; }
	public static bool EP_FaceCamIsSessionRunning() { return false; }
	public static void EP_FaceCamRequestRecordingPermission() { Say("face camera permission asked"); }
	#endregion
}
