/*
 * Drives the main menu. Start forces quality level 2, finds the sound manager and the IAP manager
 * object, keeps the screen awake and plays the menu music. Update copies the settings slider into
 * the global audio volume every frame. BtnClick sends each menu button, by its string name, to
 * panel toggles, quality changes, a data reset, the store page or an in-app purchase, and most of
 * its branches play a click sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    public GameObject mainMenu;
    public GameObject settingPannel;

    private SoundManger soundManager;
    //This variable is to set the Quality Settings of the game
    int qualityLevel;

    public Slider soundBar;
    public GameObject loadingScreen;
    public GameObject selectionPannel;
    public GameObject lostDataPannel;

    public Image loadingbar;

    public ObjectSelection selection;
    MyIAPManager inAppScript;

    void Start()
    {
        qualityLevel = QualitySettings.GetQualityLevel();
        QualitySettings.SetQualityLevel(2, true);
        soundManager = FindObjectOfType<SoundManger>();
        // Needs an object named MyIAPManager in the scene, because GameObject.Find returns null
        // when no object matches and GetComponent would then throw.
        inAppScript = GameObject.Find("MyIAPManager").GetComponent<MyIAPManager>();
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        soundManager.MainMenuSound();
    }
    void Update()
    {
        //used to Set the Quality Button Of the Game
        qualityLevel = QualitySettings.GetQualityLevel();
        // The slider value goes straight to the master volume each frame, so the slider's range
        // should stay within 0 to 1.
        AudioListener.volume = soundBar.value;
    }
    /// <summary>
    /// Names must match exactly, and an unknown name does nothing.
    /// </summary>
    public void BtnClick(string name)
    {
        switch (name)
        {
            
            case "btnPlay":
                // Play only opens a confirmation panel: btnYes wipes saved data and opens
                // character selection, btnNo just closes the panel, and PlayPrevious opens
                // selection with the saved data kept.
                lostDataPannel.SetActive(true);
                soundManager.BtnClickSound();

                break;
            case "btnSetting":
                mainMenu.SetActive(false);
                settingPannel.SetActive(true);
                soundManager.BtnClickSound();
                break;
            case "LowQuality":
                QualitySettings.SetQualityLevel(0, true);
                soundManager.BtnClickSound();
                break;
            case "MidQuality":
                QualitySettings.SetQualityLevel(1, true);
                soundManager.BtnClickSound();
                break;
            case "HighQuality":
                QualitySettings.SetQualityLevel(2, true);
                soundManager.BtnClickSound();
                break;
            case "PlayPrevious":
                
                    selectionPannel.SetActive(true);
                    mainMenu.SetActive(false);
                    soundManager.BtnClickSound();
                    selection.ResetCameraPos();

                break;
            case "btnYes":
                // Data is deleted before ResetCameraPos runs, so the reset reads player and coins
                // from the cleared store.
                Data.Instance.DeleteData();
                selectionPannel.SetActive(true);
                mainMenu.SetActive(false);
                selection.ResetCameraPos();
                lostDataPannel.SetActive(false);
                soundManager.BtnClickSound();
                break;
            case "btnNo":
                lostDataPannel.SetActive(false);
                soundManager.BtnClickSound();
                break;
            case "btnBackSetting":
                settingPannel.SetActive(false);
                mainMenu.SetActive(true);
                selectionPannel.SetActive(false);
                soundManager.BtnClickSound();
                break;
            case "RemoveAds":
                // Purchase buttons play no click sound, and the product is chosen by a fixed index
                // into the IAP manager's product list.
                inAppScript.BuyProductID(MyIAPManager.purchaseIDController[4].purchaseID, 0);
                break;
            case "btnRateUs":
                Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
                break;
            case "BtnUnlockAll":
                inAppScript.BuyProductID(MyIAPManager.purchaseIDController[5].purchaseID, 0);
                
                break;
        }
    }
}
