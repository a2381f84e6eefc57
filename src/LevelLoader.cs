/*
 * Pauses a timeline on enable; LoadScene then shows a loading panel, hides the skip button and
 * starts a loading bar that Update fills until it switches scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Playables;

public class LevelLoader : MonoBehaviour
{
    bool isLoading;
    public Image loagingBar;
    public GameObject loadingPannel;
    public PlayableDirector timeline;
    public GameObject SkipButton;
    void OnEnable()
    {
        timeline.Pause();
    }
    public void LoadScene()
    {
        loadingPannel.SetActive(true);
        isLoading = true;
        SkipButton.SetActive(false);
    }
    void Update()
    {
        if (isLoading)
        {
            // The bar grows per frame, not per second: from empty it reaches 0.8 after 80 frames,
            // then the GamePlay scene loads and first-time-run is set to 1.
            loagingBar.fillAmount = loagingBar.fillAmount + 0.01f;
            if (loagingBar.fillAmount >= 0.8f)
            {
                isLoading = false;
                Application.LoadLevel("GamePlay");    
                Data.Instance.SetFirstTimeRun(1);
            }
        }
    }
}
