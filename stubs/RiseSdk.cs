// Stand-in for the RiseSdk ad and billing SDK. Ads are "shown" by keeping their place on a list,
// payments always answer unpaid, and OnExit quits through Application.Quit.
using System.Collections.Generic;
using UnityEngine;

public class RiseSdk
{
	public static readonly RiseSdk Instance = new RiseSdk();

	/// <summary>
	/// Whether the ad network has an ad to fill; only a test changes it.
	/// </summary>
	public bool hasAd = true;

	/// <summary>
	/// The last store page the SDK opened (rating or more games).
	/// </summary>
	public string openedPage;

	private readonly HashSet<string> shownAds = new HashSet<string>();

	/// <summary>
	/// Neither the ads nor the billing need setting up here.
	/// </summary>
	public void Init()
	{
	}

	public void InitBilling()
	{
	}

	/// <summary>
	/// No payment is ever made here: the purchase stays unpaid and nothing is raised.
	/// </summary>
	public void Pay(int billingId)
	{
		Debug.Log("RiseSdk: billing " + billingId + " unpaid");
	}

	public void OnExit()
	{
		Application.Quit();
	}

	public bool ShowAd(string place)
	{
		if (hasAd)
		{
			shownAds.Add(place);
		}
		return hasAd;
	}

	public void CloseAd(string place)
	{
		shownAds.Remove(place);
	}

	public bool IsShowing(string place)
	{
		return shownAds.Contains(place);
	}

	/// <summary>
	/// Banners are not kept: nothing here draws them.
	/// </summary>
	public void ShowBanner(int pos)
	{
	}

	public void CloseBanner()
	{
	}

	public void ShowMore()
	{
		openedPage = "more games";
	}

	public void Rate()
	{
		openedPage = "rating";
	}
}

/// <summary>
/// The SDK's callbacks to the game.
/// </summary>
public class RiseSdkListener
{
	public static event System.Action<int, string> OnPaymentSuccessEvent;

	/// <summary>
	/// The stand-in's own: what a paid purchase would raise. Billing here never pays, so only a
	/// test's own call raises it.
	/// </summary>
	public static void RaisePaymentSuccess(int billingId, string data)
	{
		if (OnPaymentSuccessEvent != null)
		{
			OnPaymentSuccessEvent(billingId, data);
		}
	}
}
