// Stand-in for the ad service: it shows no ad, each call prints one line. A reward ad is ready unless a test says no.
public class RiseSdk
{
	public static RiseSdk Instance = new ();
	public bool rewardAdReady = true;
	public bool HasRewardAd () => rewardAdReady;
	public void ShowRewardAd (int id) => Console.WriteLine ("reward ad " + id);
	public void ShowAd (string place) => Console.WriteLine ("ad " + place);
}
