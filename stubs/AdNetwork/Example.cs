// Stand-in for the second ad network's Example class (an ad service, not rebuilt): no ad comes from
// that network, so ShowRewardAd returns false and the game falls back to Unity Ads as written.
public class Example
{
    public static Example instance = new Example();

    public bool ShowRewardAd()
    {
        UnityEngine.Debug.Log("Example.ShowRewardAd: no ad from this network");
        return false;
    }
}
