/*
 * xUnit tests of the menu: the constructor sets the scene name and builds a fresh menu, and each
 * test sets PlayerPrefs or AdsControl.Instance before playing one frame so Start reads them. It
 * then calls GUIManager and LevelManager methods or sends clicks, and checks panels, coin labels,
 * lock icons and the printed output.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	readonly GUIManager gui;
	readonly LevelManager levels;

	public MenuTests()
	{
		Application.LoadLevel("Main GUI");
		gui = Scenes.Menu();
		levels = gui.GetComponent<LevelManager>();
	}

	/// <summary>
	/// One entry per level button in order; true means the lock icon's Image is enabled, so that
	/// level is locked.
	/// </summary>
	bool[] Locks()
	{
		return levels.btnLevels.Select(b => b.transform.FindChild("LockIcon").GetComponent<Image>().enabled).ToArray();
	}

	[Fact]
	public void LevelSelectUnlocksBehindAClearedLevel()
	{
		PlayerPrefs.SetInt("isLevelCleared1", 1);
		Engine.Frame(0.1f);
		// With level 1 cleared, levels 1 and 2 are open and 3 stays locked.
		Assert.Equal(new[] { false, false, true }, Locks());

		// A locked level leaves the scene name at Main GUI, set in the constructor.
		levels.levelClicked("3");
		Assert.Equal("Main GUI", Application.loadedLevelName);
		levels.levelClicked("2");
		Assert.Equal("Game_Track2", Application.loadedLevelName);
	}

	[Fact]
	public void NavigationShowsOnePanelAndGoesBack()
	{
		Engine.Frame(0.1f);
		Assert.Equal("MainPanel", Shown());
		gui.openCarSelectScreen();
		Assert.Equal("CarSelectPanel", Shown());
		gui.btnBack();
		gui.openCarSelect();
		gui.openLevelSelect();
		gui.openLevelDetails();
		Assert.Equal("LevelDetailsPanel", Shown());
		gui.btnBack();
		Assert.Equal("LevelSelectPanel", Shown());
		gui.btnBack();
		// Back from level select returns to the car select screen that it was opened from.
		Assert.Equal("CarSelectPanel", Shown());
		gui.btnBack();
		gui.openInAppPanel();
		Assert.Equal("InAppPanel", Shown());
	}

	string Shown()
	{
		return string.Join(",", gui.panels.Where(p => p.activeSelf).Select(p => p.name));
	}

	[Fact]
	public void CoinLabelsShowTheStoredBalance()
	{
		PlayerPrefs.SetInt("totalCoins", 1200);
		Engine.Frame(0.1f);
		Assert.All(gui.lblCoins, l => Assert.Equal("1200", l.text));
	}

	[Fact]
	public void RewardVideoAdds500CoinsOnlyWhenOneIsAvailable()
	{
		PlayerPrefs.SetInt("totalCoins", 1200);
		AdsControl.Instance.rewardAvailable = false;
		Engine.Frame(0.1f);
		gui.ShowRewardPopUp();
		gui.PlayVideo();
		Assert.Equal("no video available at this moment", gui.message.text);
		Assert.Equal("1200", gui.lblCoins[0].text);

		AdsControl.Instance.rewardAvailable = true;
		AdsControl.Instance.rewardWatched = false;
		// Available but not watched: the callback never runs, so the coins and the popup stay as
		// they were.
		gui.PlayVideo();
		Assert.Equal(1200, PlayerPrefs.GetInt("totalCoins"));
		Assert.True(gui.rewardPopup.activeSelf);

		AdsControl.Instance.rewardWatched = true;
		gui.PlayVideo();
		Assert.Contains("Ads: reward video shown", output.ToString());
		// 1200 plus the 500 reward.
		Assert.Equal(1700, PlayerPrefs.GetInt("totalCoins"));
		Assert.All(gui.lblCoins, l => Assert.Equal("1700", l.text));
		Assert.False(gui.rewardPopup.activeSelf);
		Assert.Equal("Watch ad video to get 500 coins", gui.message.text);
	}

	[Fact]
	public void MoreGamesRateAndAdsOpenTheirTargets()
	{
		gui.moreGamesButton();
		gui.RateGame();
		gui.ShowMoreGame();
		Assert.Equal("Opens http://www.moregames.example\nOpens http://rategame.example\nAds: ad shown\n", output.ToString());
	}

	[Fact]
	public void SoundButtonTogglesPauseAndSprite()
	{
		Engine.Frame(0.1f);
		GameObject sound = GameObject.Find("SoundButton");
		// SendMessage reaches Soundonoff's OnClick; each click flips the pause and the sprite
		// name.
		sound.SendMessage("OnClick");
		Assert.True(AudioListener.pause);
		Assert.Equal("sound-button-off", sound.GetComponent<UIButton>().normalSprite);
		sound.SendMessage("OnClick");
		Assert.False(AudioListener.pause);
		Assert.Equal("sound-button", sound.GetComponent<UIButton>().normalSprite);
	}
}
