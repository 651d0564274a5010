/*
 * Ties a Button to a rewarded Unity Ads placement. Start adds ShowAd as the click handler and
 * initializes ads when the platform supports them, and Update enables the button only while the
 * placement is ready. A finished view restores a life, closes panel and sets GameManagerM's state
 * to Spwan; skipped or failed views only log.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

[RequireComponent(typeof(Button))]
public class UnityAdsButton : MonoBehaviour
{
    public GameObject panel;
    Button m_Button;
    private string gameId = "YOUR_GAME_ID";
    public string placementId = "rewardedVideo";

    void Start()
    {
        m_Button = GetComponent<Button> ();
        if (m_Button) m_Button.onClick.AddListener (ShowAd);
        if (Advertisement.isSupported)
        {
            // The true argument is the test-mode flag.
            Advertisement.Initialize(gameId, true);
        }
    }

    void Update()
    {
        if (m_Button) m_Button.interactable = Advertisement.IsReady (placementId);
    }

    void ShowAd()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        Advertisement.Show (placementId, options);
    }

    void HandleShowResult (ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            // Life is set to 1, not incremented.
            GameManagerM.life = 1;
            panel.SetActive(false);
            GameManagerM.currentGameState = GameManagerM.GameState.Spwan;
        }
        else if (result == ShowResult.Skipped)
        {
            Debug.LogWarning ("Video was skipped - Do NOT reward the player");
        }
        else if (result == ShowResult.Failed)
        {
            Debug.LogError ("Video failed to show");
        }
    }
}
