// Replacement for AGameUtils, the maker's utility library, which can't be had here: a placeholder
// billing key, an analytics stand-in that only keeps whether a session is open, and the rate and
// feedback links, opened through Application.OpenURL.
using UnityEngine;

public static class AGameUtils
{
	/// <summary>
	/// A placeholder: the billing stand-in checks no key.
	/// </summary>
	public const string INAPP_ID = "placeholder-billing-key";

	public const string STORE_PAGE = "market://details?id=com.example.game";
	public const string FEEDBACK_ADDRESS = "feedback@example.com";

	public static bool analyticsOpen;

	public static void initAnalytics ()
	{
		analyticsOpen = true;
	}

	public static void closeAnalytics ()
	{
		analyticsOpen = false;
	}

	public static void rateUsLink ()
	{
		Application.OpenURL (STORE_PAGE);
	}

	public static void SendFeedbackMail ()
	{
		Application.OpenURL ("mailto:" + FEEDBACK_ADDRESS + "?subject=Feedback");
	}
}
