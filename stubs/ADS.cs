// Stand-in for the ad service.
public class ADS {
	public static ADS Instance = new ();

	public void ShowInterstitial () => UnityEngine.Debug.Log ("ADS: interstitial asked for");
}
