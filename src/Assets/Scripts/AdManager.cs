/*
 * Keeps one ad object alive across scene loads and plays Unity Ads placements. Nothing is shown
 * until InitialAds has initialized the service, because a placement that is not ready is skipped
 * without notice. ShowChartBoost and ShowInterstitial both play "video", and ShowUnityAd plays
 * "rewardedVideo".
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdManager : MonoBehaviour {

	public static AdManager instence;

	public string gameId = "YOUR_UNITY_ADS_GAME_ID";

	void Awake()
	{
		// one AdManager lives on across scenes; a later copy removes itself
		if( instence && instence != this )
		{
			Destroy( gameObject );
			return;
		}
		instence = this;
		DontDestroyOnLoad( gameObject );
	}

	public void InitialAds()
	{
		if( !Advertisement.isInitialized )
		{
			Advertisement.Initialize( gameId );
		}
	}

	public void ShowChartBoost()
	{
		ShowAd( "video" );
	}

	public void ShowInterstitial()
	{
		ShowAd( "video" );
	}

	public void ShowUnityAd()
	{
		ShowAd( "rewardedVideo" );
	}

	void ShowAd( string placement )
	{
		if( Advertisement.IsReady( placement ) )
		{
			Advertisement.Show( placement );
		}
	}
}
