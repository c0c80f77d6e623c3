using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

/// <summary>
/// Advertising object: starts the ad service and the banner once, counts the shows and opens what
/// a button asks for. A ToastMessageScript sits beside it for the ad flows' messages.
/// </summary>
public class ADS : MonoBehaviour
{
	//баннер, общий для всех экранов
	public static BannerView bannerView;
	//счетчик показов
	public static int countADS;

	public string gameId = "YOUR_GAME_ID";
	public string bannerId = "YOUR_BANNER_ID";

	void Start()
	{
		Advertisement.Initialize(gameId);

		if (bannerView == null)
		{
			bannerView = new BannerView(bannerId, AdSize.Banner, AdPosition.Bottom);
		}
	}

	public void Show(string _what)
	{
		countADS++;

		//"Ach" - список достижений
		if (_what == "Ach")
		{
			Social.ShowAchievementsUI();
		}
	}
}
