/*
 * Runs the character-selection screen: index picks a character, and the menu camera glides to the
 * matching entry in camePosList. Next and Previous keep index within the array, store it as the
 * selected player, and show either Select or Buy with a price, treating every index up to the
 * purchased count as owned. Buy spends coins, and SelectBtn starts a loading bar that Update
 * completes by loading a gameplay scene. Rewarded ads and an unlock-all purchase give other
 * routes. price and camePosList are indexed with the same index as character, so each needs at
 * least as many entries.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class ObjectSelection : MonoBehaviour
{

    public GameObject[] character;
    public int[] price;
    /// <summary>
    /// The current selection, kept between 0 and character.Length - 1 by the navigation methods.
    /// </summary>
    int index;
    public GameObject BtnNext;
    public GameObject BtnPrevious, errorPannel, buyButton, pricePannel, selectButton;
    public GameObject loadingPannel;
    public Image loadingbar;
    
    public Text totalCoins, priceText; 
    SoundManger soundManager;
    int t_Coins;
    public Transform[] camePosList;
    public MainMenuCamera mainMenuCamera;

    MyIAPManager inAppScript;
    bool isLoading;

    public GameObject UnloackAllbutton;
    // Start is called before the first frame update
    void Start()
    {
        inAppScript = GameObject.Find("MyIAPManager").GetComponent<MyIAPManager>();
        // Start and ResetCameraPos both return the saved player and the camera to the first
        // character.
        Data.Instance.SetPlayer(0);
        t_Coins = Data.Instance.GetCoins();
        totalCoins.text = "" + Data.Instance.GetCoins();
        soundManager = FindObjectOfType<SoundManger>();
        mainMenuCamera.target = camePosList[0];
    }
    public void ResetCameraPos()
    {
        mainMenuCamera.target = camePosList[0];
        Data.Instance.SetPlayer(0);
        t_Coins = Data.Instance.GetCoins();
        totalCoins.text = "" + Data.Instance.GetCoins();
        buyButton.SetActive(false);
        pricePannel.SetActive(false);
        selectButton.SetActive(true);
        index = 0;
        print(Data.Instance.GetPlayer());
        print(Data.Instance.GetPurchasedPlayer());
    }
    public void nextButton()
    {
        // Example with 3 characters at index 2: index becomes 3, is clamped back to 2, and the
        // method returns before saving or playing a sound.
        index = index + 1;
        if (index > character.Length - 1)
        {
            index = character.Length - 1;
            return;
        }
        else
        {
            mainMenuCamera.target = camePosList[index];
        }
        Data.Instance.SetPlayer(index);
        // Ownership is a count, not a set: with a purchased value of 1, indices 0 and 1 show
        // Select and index 2 shows Buy with price[2].
        if (index <= Data.Instance.GetPurchasedPlayer())
        {
            buyButton.SetActive(false);
            pricePannel.SetActive(false);
            selectButton.SetActive(true);
        }
        else
        {
            buyButton.SetActive(true);
            pricePannel.SetActive(true);
            selectButton.SetActive(false);
            priceText.text = "" + price[index];
        }
        soundManager.BtnClickSound();
    }

    public void PreviousButton()
    {
        // Going below 0 clamps to 0 and returns early, the same way nextButton does at the top
        // end.
        index = index - 1;
        if (index < 0)
        {
            index = 0;
            return;
        }
        else
        {
            mainMenuCamera.target = camePosList[index];
        }
        Data.Instance.SetPlayer(index);
        print(Data.Instance.GetPlayer()+"PlayerIndex");
        if (index <= Data.Instance.GetPurchasedPlayer())
        {
            buyButton.SetActive(false);
            pricePannel.SetActive(false);
            selectButton.SetActive(true);
        }
        else
        {
            buyButton.SetActive(true);
            pricePannel.SetActive(true);
            selectButton.SetActive(false);
            priceText.text = "" + price[index];
        }
        soundManager.BtnClickSound();
    }

    public void Buy()
    {
        // A price equal to the balance also opens the error panel, so coins must exceed the price:
        // 100 coins can buy a 99 character but not a 100 one.
        if (price[index] >= Data.Instance.GetCoins())
        {
            errorPannel.SetActive(true);
        }
        else
        {
            // Ownership goes up by one step, then the shown character's price is taken from the
            // coins.
            Data.Instance.SetPurchasedPlayer(Data.Instance.GetPurchasedPlayer() + 1);
            Data.Instance.SetCoins(Data.Instance.GetCoins() - price[index]);
            buyButton.SetActive(false);
            pricePannel.SetActive(false);
            selectButton.SetActive(true);
        }
        soundManager.BtnClickSound();
    }
    // Update is called once per frame
    void Update()
    {
        // The unlock-all button hides only when the purchased count is exactly 3.
        if (Data.Instance.GetPurchasedPlayer() == 3)
        {
            UnloackAllbutton.SetActive(false);
        }
        // The Next and Previous buttons are re-evaluated every frame from index, so the ends of
        // the list hide the matching arrow.
        if (index == character.Length - 1)
        {
            BtnNext.SetActive(false);
        }
        else
            BtnNext.SetActive(true);

        if (index == 0)
        {
            BtnPrevious.SetActive(false);
        }
        else
            BtnPrevious.SetActive(true);

        // Coin text is refreshed every frame, so changes from Buy or other code show without a
        // separate refresh.
        totalCoins.text = "" + Data.Instance.GetCoins();
        if(isLoading == true)
        {
            loadingbar.fillAmount = loadingbar.fillAmount + 0.01f;
        }
        // This check runs every frame whatever isLoading is. From empty the bar needs 90 frames at
        // 0.01 each to reach 0.9, then the saved player decides the scene: player 0 goes to
        // GamePlay 2 and any other player to GamePlay.
        if (loadingbar.fillAmount >= 0.9f)
        {
            isLoading = false;
            if(Data.Instance.GetPlayer() == 0)
            {
                Application.LoadLevel("GamePlay 2");
            } else
                Application.LoadLevel("GamePlay");
        }

    }
    public void CancelBtn()
    {
        errorPannel.SetActive(false);
        soundManager.BtnClickSound();
    }

    public void WatchVideo()
    {
          
    }
    public void SelectBtn()
    {
        loadingPannel.SetActive(true);
        soundManager.BtnClickSound();
        isLoading = true;
    }

    public void BtnWatchVideo()
    {
        // The ad is requested before the error panel closes and watchVideo is set to 5; on the
        // Unity Ads path, the reward is granted only in HandleShowResult.
        ShowRewardedAd();
        errorPannel.SetActive(false);
        GlobalConstant.watchVideo = 5;
    }
    #region UnityAds setup
    /// <summary>
    /// Tries providers in a fixed order: Unity Ads with a result callback first, then AppLovin,
    /// then Vungle. If none is ready, nothing happens.
    /// </summary>
    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions
            {
                resultCallback = HandleShowResult
            };
            Advertisement.Show("rewardedVideo", options);
        }
       
       
        else if (AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();
        }
       
        else if (Vungle.isAdvertAvailable(VungleScript.vunglePlacementID))
        {
            // Only the Vungle path mutes audio and marks the ad as showing, through static fields
            // on other classes.
            Vungle.playAd(VungleScript.vunglePlacementID);
            VungleScript.rewardedAd = true;
            AppController.adShowing = true;
            AudioListener.volume = 0f;
        }
    }
    /// <summary>
    /// Only a Finished result grants the reward; Skipped and Failed only log.
    /// </summary>
    private void HandleShowResult(UnityEngine.Advertisements.ShowResult result)
    {
        switch (result)
        {
            case UnityEngine.Advertisements.ShowResult.Finished:
            
                InAppsData.RewardedAdWatched();
                Debug.Log("The ad was successfully shown.");
                break;
            case UnityEngine.Advertisements.ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case UnityEngine.Advertisements.ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
    #endregion

    /// <summary>
    /// Makes the same purchase as the main menu's BtnUnlockAll, using entry 5 of the product list.
    /// </summary>
    public void UnlockAll()
    {
        inAppScript.BuyProductID(MyIAPManager.purchaseIDController[5].purchaseID, 0);
    }
}
