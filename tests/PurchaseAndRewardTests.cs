using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// Engine state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PurchaseAndRewardTests
{
    public PurchaseAndRewardTests()
    {
        File.Delete("PlayerPrefs.txt");
        Engine.Load("test");
        AppStore.pays = false;
        Advertisement.ready = true;
        Advertisement.result = ShowResult.Finished;
        Vungle.available = false;
    }

    [Fact]
    public void UnlockAllGrantsNothingUnpaidAndEverythingWhenPaid()
    {
        var store = new GameObject("MyIAPManager").AddComponent<MyIAPManager>();
        store.BuyProductID(MyIAPManager.purchaseIDController[5].purchaseID, 0);
        Assert.Equal(0, Data.Instance.GetPurchasedPlayer());
        AppStore.pays = true;
        store.BuyProductID(MyIAPManager.purchaseIDController[5].purchaseID, 0);
        Assert.Equal(3, Data.Instance.GetPurchasedPlayer());
    }

    [Fact]
    public void FinishedAdCreditsCoinsAndSkippedDoesNot()
    {
        var selection = new GameObject("selection").AddComponent<ObjectSelection>();
        selection.ShowRewardedAd();
        Assert.Equal(InAppsData.videoRewardCoins, Data.Instance.GetCoins());
        Advertisement.result = ShowResult.Skipped;
        selection.ShowRewardedAd();
        Assert.Equal(InAppsData.videoRewardCoins, Data.Instance.GetCoins());
    }

    [Fact]
    public void VungleAdCreditsCoinsWhenItEnds()
    {
        new GameObject("VungleScript").AddComponent<VungleScript>();
        Engine.Frame();
        Advertisement.ready = false;
        Vungle.available = true;
        new GameObject("selection").AddComponent<ObjectSelection>().ShowRewardedAd();
        Assert.Equal(0, Data.Instance.GetCoins());
        Engine.Frame();
        Assert.Equal(InAppsData.videoRewardCoins, Data.Instance.GetCoins());
        Assert.False(VungleScript.rewardedAd);
    }
}
