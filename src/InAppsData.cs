/// <summary>
/// Credits 100 saved coins for each rewarded video watched.
/// </summary>
public static class InAppsData
{
    public const int videoRewardCoins = 100;

    public static void RewardedAdWatched()
    {
        Data.Instance.SetCoins(Data.Instance.GetCoins() + videoRewardCoins);
    }
}
