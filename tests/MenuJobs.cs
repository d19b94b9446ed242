/*
 * Checks the Menu scene as Game's constructor leaves it, booted and run for 0.1 s, on a first
 * start with cleared PlayerPrefs. The tests cover the defaults written on first start, the
 * cross-promotion panel and the vehicle shop. They also cover level selection and loading,
 * settings, exit confirmation, the store links and the scrolling background. Each step is a Host
 * command that names an active object and a public method, or a key press or a wait.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// jobs 1 to 8 of shared/jobs.md: the Menu scene
public class MenuJobs : Game {

	[Fact]
	public void FirstStartSetsDefaultsAndShowsTheMenu() {
		Assert.Equal(1500, Cash);
		// The default of -1 makes a key that was never written fail the check, instead of passing
		// as 0.
		Assert.Equal(new[] { 1, 0, 0, 0 }, new[] { Constants.car_0, Constants.car_1, Constants.car_2, Constants.car_3 }.Select(k => PlayerPrefs.GetInt(k, -1)));
		Assert.Equal(new[] { 0, 0, 0 }, new[] { Constants.curnt_car, Constants.ControlType, Constants.Controls }.Select(k => PlayerPrefs.GetInt(k, -1)));
		// CrossPromotion shows because the constructor sets cross_ad_panel to 1. Coming back from
		// Gameplay through MenuButton does not show it again.
		Assert.True(Shown("MainMenu") && Shown("CrossPromotion") && !Shown("VehicleSelection"));
		Assert.True(Sound("MenuMusic").isPlaying);
		Assert.True(AdManager.instence && Advertisement.isInitialized);
		Do("Menu_Manager Goto_Loading_Scene", "wait 1", "GameManager MenuButton", "wait 0.1");
		Assert.True(Shown("MainMenu") && !Shown("CrossPromotion"));
	}

	[Fact]
	public void CrossPromotionPanelOpensTheStoreOrCloses() {
		Do("Menu_Manager Tick_ad");
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=YOUR_CROSS_PROMO_APP_ID", output.ToString());
		Do("Menu_Manager Cancel_ad");
		Assert.False(Shown("CrossPromotion"));
	}

	[Fact]
	public void VehicleShopBuysSelectsAndRemembers() {
		Do("Menu_Manager Play", "wait 0.1");
		Assert.Contains("Ad shown", output.ToString());
		Assert.True(Shown("Vehicle0") && Shown("Select") && !Shown("Lock"));
		// Vehicle1 is locked and costs 1000, so buying it leaves 1500−1000 = 500. It also writes
		// car_1 and makes it the current car.
		Do("VehicleSelection Next_vehicle");
		Assert.True(Shown("Vehicle1") && Shown("Lock") && Shown("Buy") && !Shown("Vehicle0"));
		Assert.Equal("1000", Text("Price"));
		Do("VehicleSelection Buy_Vehicle", "VehicleSelection Select");
		Assert.Equal("500", Text("Cash"));
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.car_1));
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.curnt_car));
		Assert.False(Shown("Lock"));
		Do("Menu_Manager Back_toMenu");
		Assert.True(Shown("MainMenu") && !Shown("Vehicle1"));
		// Back_to_CarSelction brings back the last vehicle shown, not Vehicle0.
		Do("Menu_Manager Play", "Menu_Manager Back_to_CarSelction");
		Assert.True(Shown("Vehicle1") && Shown("VehicleSelection"));
	}

	[Fact]
	public void LevelSelectionLoadsGameplay() {
		Do("Menu_Manager Goto_lvl_selction");
		Assert.True(Shown("LevelSelection"));
		// The bar is found while the Menu is active. The same reference is read again after
		// Gameplay has loaded.
		Image bar = Find("LoadingBar").GetComponent<Image>();
		Do("Menu_Manager Load_Level 3", "Menu_Manager Goto_Loading_Scene");
		Assert.Equal(3, PlayerPrefs.GetInt(Constants.current_levels));
		Assert.Contains("Ad shown", output.ToString());
		// Loading is delayed: the Menu is still loaded at 0.4 s, and Gameplay is loaded by 0.9 s.
		Do("wait 0.4");
		Assert.Equal("Menu", Application.loadedLevelName);
		Do("wait 0.5");
		Assert.Equal("Gameplay", Application.loadedLevelName);
		Assert.True(bar.fillAmount > 0);
		Assert.True(Shown("GameManager"));
	}

	[Fact]
	public void SettingsStoreTheControls() {
		Do("Menu_Manager Setingss");
		Assert.True(Shown("SettingsPanel"));
		Do("Menu_Manager leftControls");
		// Left controls store ControlType 0 and Controls 1, and the settings panel closes.
		Assert.Equal((0, 1), (PlayerPrefs.GetInt(Constants.ControlType), PlayerPrefs.GetInt(Constants.Controls)));
		Assert.False(Shown("SettingsPanel"));
		Do("Menu_Manager Setingss", "Menu_Manager tiltControls");
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.ControlType));
	}

	[Fact]
	public void EscapeAsksBeforeExit() {
		Do("press Escape", "wait 0.1");
		Assert.True(Shown("ExitPanel"));
		Do("Menu_Manager No_exit");
		Assert.False(Shown("ExitPanel"));
		Do("Menu_Manager Yes_exit");
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void MoreAppsAndRateUsOpenTheStore() {
		Do("Menu_Manager MoreAps", "Menu_Manager RateUs");
		Assert.Contains("OpenURL https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID", output.ToString());
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=YOUR_APP_ID", output.ToString());
	}

	[Fact]
	public void MenuBackgroundLaysPlatformsAndMoves() {
		// After 4.5 s the platforms G1 and G2 have moved back to −60 and −120, and no G3 exists.
		// New platforms are laid 60 apart from 0 up to 180.
		Do("wait 4.5");
		Assert.Equal(-60f, Find("G1").transform.position.z);
		Assert.Equal(-120f, Find("G2").transform.position.z);
		Assert.Null(Find("G3"));
		float[] laid = GameObject.FindGameObjectsWithTag("Platforms").Select(p => p.transform.position.z).ToArray();
		Assert.Equal(new[] { 0f, 60f, 120f, 180f }, laid);
		Assert.InRange(Find("Terrain").transform.position.z, 22.5f, 23.2f);
	}
}
