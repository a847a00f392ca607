/*
 * Drives the menu screens as a stack of panel objects, where the top of navPanel is the panel on
 * display. Opening a screen hides the current top and pushes a new one, and going back pops the
 * top and reveals the one beneath. It also shows the saved coin total on every coin label and adds
 * 500 coins through a rewarded ad, keeping the total in PlayerPrefs under totalCoins.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class GUIManager : MonoBehaviour
{
    public GameObject[] panels;
    public GameObject rewardPopup;
    public Text message;
    public Text[] lblCoins;
    /// <summary>
    /// Start pushes panels[0] first, so the main panel sits at the bottom of the history.
    /// </summary>
    private Stack<GameObject> navPanel = new Stack<GameObject>();

    public void moreGamesButton()
    {
        Application.OpenURL("http://www.moregames.example");
    }

    // Use this for initialization
    void Start()
    {
        navPanel.Push(panels[0]);
        updateCoinsLabel();
    }

    public void updateCoinsLabel()
    {
        // A missing key reads as 0; every label gets the same value, so call this after any change
        // to the stored total.
        int currCoinNo = PlayerPrefs.GetInt("totalCoins");
        foreach (Text t in lblCoins)
        {
            t.text = currCoinNo.ToString();
        }
    }

    void OnEnable()
    {
    }

    public void btnBack()
    {
        // If this pops the last panel the stack is empty, and the Peek in showCurrentPanel then
        // throws InvalidOperationException.
        GameObject currPanel = navPanel.Pop();
        currPanel.SetActive(false);
        showCurrentPanel();
    }

    public void hideCurrentPanel()
    {
        GameObject currPanel = navPanel.Peek();
        currPanel.SetActive(false);
    }

    public void showCurrentPanel()
    {
        GameObject currPanel = navPanel.Peek();
        currPanel.SetActive(true);
    }

    /// <summary>
    /// Indexes used by the open methods: 1 car select, 2 level select, 3 level details, 4 in-app
    /// panel.
    /// </summary>
    public void openCarSelectScreen()
    {
        hideCurrentPanel();
        navPanel.Push(panels[1]);
        showCurrentPanel();
    }

    public void openCarSelect()
    {
        hideCurrentPanel();
        navPanel.Push(panels[1]);
        showCurrentPanel();
    }

    public void openLevelSelect()
    {
        hideCurrentPanel();
        navPanel.Push(panels[2]);
        showCurrentPanel();
    }

    public void openInAppPanel()
    {
        hideCurrentPanel();
        navPanel.Push(panels[4]);
        showCurrentPanel();
    }

    public void openLevelDetails()
    {
        hideCurrentPanel();
        navPanel.Push(panels[3]);
        showCurrentPanel();
    }


    public void ShowRewardPopUp()
    {
        rewardPopup.SetActive(true);
    }

    public void HideRewardPopUp()
    {
        // Restores the popup text that PlayVideo may have replaced with the no-video notice.
        message.text = "Watch ad video to get 500 coins";
        rewardPopup.SetActive(false);
    }

    public void PlayVideo()
    {
        if (AdsControl.Instance.GetRewardAvailable())
        {
            // The reward is paid only when the ad service reports the video watched to the end.
            AdsControl.Instance.ShowRewardVideo(delegate
            {
                // The total is read when the callback runs, so 1200 becomes 1700 before it is
                // saved and the labels are refreshed.
                int currCoinNo = PlayerPrefs.GetInt("totalCoins");
                currCoinNo += 500;
                PlayerPrefs.SetInt("totalCoins", currCoinNo);
                updateCoinsLabel();
                HideRewardPopUp();
            });
        }
        else
        {
            message.text = "no video available at this moment";
        }
    }

    public void ShowMoreGame()
    {
        AdsControl.Instance.showAds();
    }

    public void RateGame()
    {
        Application.OpenURL("http://rategame.example");
    }
}
