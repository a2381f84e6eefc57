/*
 * Drives the main menu through the example's command language and checks saved data, panel
 * visibility, quality, audio, ads and scene loads. Each test calls Program.Start to build a fresh
 * MainMenu. Tests pick store and ad outcomes by setting the switches AppStore.pays,
 * Advertisement.ready and result, and Vungle.available.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class MenuTests : SceneTests
{
    [Fact]
    public void MenuOpensAtQualityTwoWithMusicAndTheScreenAwakeAndVolumeFollowsTheSlider()
    {
        // Quality starts at 0 so that reading 2 afterwards shows the menu itself set it.
        QualitySettings.SetQualityLevel(0, true);
        Program.Start();
        var music = Object.FindObjectOfType<AudioSource>();
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.True(music.isPlaying && music.loop);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        // Sets the slider's field by reflection; the frame that follows has the volume follow it.
        Run("Slider.value 0.25");
        Assert.Equal(0.25f, AudioListener.volume);
    }

    [Fact]
    public void SettingsSetTheQualityAndGoBack()
    {
        Program.Start();
        // LowQuality, MidQuality and HighQuality set levels 0, 1 and 2, and btnBackSetting returns
        // to mainMenu.
        Run("MainMenu.BtnClick btnSetting", "MainMenu.BtnClick LowQuality");
        Assert.True(Active("settingPannel") && !Active("mainMenu"));
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Run("MainMenu.BtnClick MidQuality");
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        Run("MainMenu.BtnClick HighQuality", "MainMenu.BtnClick btnBackSetting");
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.True(Active("mainMenu") && !Active("settingPannel"));
    }

    [Fact]
    public void NewGameAsksThenWipesSavedDataOnYes()
    {
        // With saved progress, btnPlay asks first. btnNo keeps the 500 coins, while btnYes wipes
        // coins and owned count and opens the selection.
        Data.Instance.SetCoins(500);
        Data.Instance.SetPurchasedPlayer(2);
        Program.Start();
        Run("MainMenu.BtnClick btnPlay");
        Assert.True(Active("lostDataPannel"));
        Run("MainMenu.BtnClick btnNo");
        Assert.False(Active("lostDataPannel"));
        Assert.Equal(500, Data.Instance.GetCoins());
        Run("MainMenu.BtnClick btnPlay", "MainMenu.BtnClick btnYes");
        Assert.True(Active("selectionPannel") && !Active("lostDataPannel"));
        Assert.Equal(0, Data.Instance.GetCoins());
        Assert.Equal(0, Data.Instance.GetPurchasedPlayer());
    }

    [Fact]
    public void ContinueOpensSelectionWithSavedCoinsAndCharacters()
    {
        Data.Instance.SetCoins(500);
        // An owned count of 1 covers character 1, so stepping to it shows the select button, not
        // the buy button.
        Data.Instance.SetPurchasedPlayer(1);
        Program.Start();
        Run("MainMenu.BtnClick PlayPrevious", "ObjectSelection.nextButton");
        Assert.Equal("500", GameObject.Find("totalCoins").GetComponent<Text>().text);
        Assert.True(Active("selectButton") && !Active("buyButton"));
    }

    [Fact]
    public void RateUsOpensThisAppsStorePage()
    {
        Program.Start();
        var output = new StringWriter();
        // Captures console output, where OpenURL prints the link it opens.
        Console.SetOut(output);
        Run("MainMenu.BtnClick btnRateUs");
        Assert.Contains("details?id=" + Application.identifier, output.ToString());
    }

    [Fact]
    public void PaidRemoveAdsIsRecorded()
    {
        // Lets AppStore.Buy succeed, so MyIAPManager records RemoveAds as 1.
        AppStore.pays = true;
        Program.Start();
        Run("MainMenu.BtnClick RemoveAds");
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
    }

    [Fact]
    public void UnlockAllGrantsNothingUnpaidAndWhenPaidOwnsEverythingAndHidesItsButton()
    {
        Program.Start();
        // An unpaid unlock leaves the count at 0 and the button shown. Once paid, the count
        // becomes 3 and the button is hidden.
        Run("MainMenu.BtnClick BtnUnlockAll", "MainMenu.BtnClick PlayPrevious");
        Assert.Equal(0, Data.Instance.GetPurchasedPlayer());
        Assert.True(Active("UnloackAllbutton"));
        AppStore.pays = true;
        Run("ObjectSelection.UnlockAll");
        Assert.Equal(3, Data.Instance.GetPurchasedPlayer());
        Assert.False(Active("UnloackAllbutton"));
    }

    [Fact]
    public void BrowsingGlidesTheCameraAndShowsThePriceOfALockedCharacter()
    {
        Program.Start();
        // 300 frames are 5 s at 1/60 s, enough for the camera to settle within 0.1 of camePos1 at
        // (4, 1, -5). Character 1 is locked and shows its price, 300.
        Run("MainMenu.BtnClick PlayPrevious", "ObjectSelection.nextButton", "frames 300");
        Assert.True((GameObject.Find("Main Camera").transform.position - GameObject.Find("camePos1").transform.position).magnitude < 0.1f);
        Assert.True(Active("buyButton") && Active("pricePannel") && !Active("selectButton"));
        Assert.Equal("300", GameObject.Find("priceText").GetComponent<Text>().text);
    }

    [Fact]
    public void BrowsingStopsAtBothEndsAndHidesTheArrows()
    {
        Program.Start();
        // Previous at index 0 stays at 0 and hides its arrow. Four nexts stop at 3, the last of
        // four characters, and hide the next arrow.
        Run("MainMenu.BtnClick PlayPrevious", "ObjectSelection.PreviousButton");
        Assert.Equal(0, Data.Instance.GetPlayer());
        Assert.False(Active("BtnPrevious"));
        Run("ObjectSelection.nextButton", "ObjectSelection.nextButton", "ObjectSelection.nextButton", "ObjectSelection.nextButton");
        Assert.Equal(3, Data.Instance.GetPlayer());
        Assert.False(Active("BtnNext"));
    }

    [Fact]
    public void BuyingWithExactlyThePriceOpensTheErrorPanelAndWithMoreTakesTheCoins()
    {
        // Holding exactly the price of 300 opens the error panel, since buying needs more than the
        // price. With 301 coins the purchase goes through and leaves 1 coin.
        Data.Instance.SetCoins(300);
        Program.Start();
        Run("MainMenu.BtnClick PlayPrevious", "ObjectSelection.nextButton", "ObjectSelection.Buy");
        Assert.True(Active("errorPannel"));
        Assert.Equal(0, Data.Instance.GetPurchasedPlayer());
        Run("ObjectSelection.CancelBtn");
        Assert.False(Active("errorPannel"));
        Data.Instance.SetCoins(301);
        Run("ObjectSelection.Buy");
        Assert.Equal(1, Data.Instance.GetPurchasedPlayer());
        Assert.Equal(1, Data.Instance.GetCoins());
    }

    [Fact]
    public void FinishedVideoCreditsCoinsSkippedDoesNotAndVungleCreditsWhenItsAdEnds()
    {
        Program.Start();
        Run("MainMenu.BtnClick PlayPrevious", "ObjectSelection.BtnWatchVideo");
        Assert.Equal(InAppsData.videoRewardCoins, Data.Instance.GetCoins());
        // A Finished Unity ad credited 100 coins; a Skipped one must credit nothing.
        Advertisement.result = ShowResult.Skipped;
        Run("ObjectSelection.BtnWatchVideo");
        Assert.Equal(InAppsData.videoRewardCoins, Data.Instance.GetCoins());
        Advertisement.ready = false;
        Vungle.available = true;
        // Called directly rather than through Run, because Run's frame would deliver the queued
        // Vungle finish before the check. The credit must arrive only with the next frame, after
        // which both ad flags are clear.
        Object.FindObjectOfType<ObjectSelection>().BtnWatchVideo();
        Assert.Equal(InAppsData.videoRewardCoins, Data.Instance.GetCoins());
        Run("frames 1");
        Assert.Equal(2 * InAppsData.videoRewardCoins, Data.Instance.GetCoins());
        Assert.False(VungleScript.rewardedAd || AppController.adShowing);
    }

    [Theory]
    [InlineData("ObjectSelection.PreviousButton", "GamePlay 2")]
    [InlineData("ObjectSelection.nextButton", "GamePlay")]
    public void SelectingFillsTheBarAndLoadsThePlayersScene(string browse, string scene)
    {
        Program.Start();
        // Previous at index 0 keeps character 0 and leads to "GamePlay 2", while next picks
        // character 1 and leads to "GamePlay". After 44 frames the bar reads 0.45 to two places,
        // and 50 more frames finish the load.
        Run("MainMenu.BtnClick PlayPrevious", browse, "ObjectSelection.SelectBtn", "frames 44");
        Assert.Equal(0.45f, GameObject.Find("loadingPannel").GetComponent<Image>().fillAmount, 2);
        Run("frames 50");
        Assert.Equal(scene, SceneManager.sceneName);
    }

    [Fact]
    public void LoaderPausesItsTimelineThenLoadsGamePlayAndRecordsTheFirstRun()
    {
        Program.Start();
        // The loader pauses its timeline as the menu starts. LoadScene shows loaderPannel and
        // hides SkipButton, and within 90 frames it loads GamePlay and saves FirstTimeRun as 1.
        Assert.Equal(PlayState.Paused, Object.FindObjectOfType<PlayableDirector>().state);
        Run("LevelLoader.LoadScene");
        Assert.True(Active("loaderPannel") && !Active("SkipButton"));
        Run("frames 90");
        Assert.Equal("GamePlay", SceneManager.sceneName);
        Assert.Equal(1, PlayerPrefs.GetInt("FirstTimeRun"));
    }
}
