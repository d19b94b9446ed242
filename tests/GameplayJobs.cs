/*
 * Drives the Gameplay scene with Host commands, in most tests after Fly has passed the start
 * panels. Each test checks the outcome through active objects, component values, PlayerPrefs and
 * the console output captured by Game. Because PlayerPrefs are cleared in the constructor, every
 * run starts with 1500 cash. This makes the cash figures exact: 1300, 1510 and 1850 are 1500 minus
 * a price or plus a payout.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// jobs 9 to 19 of shared/jobs.md: the Gameplay scene, entered through the menu
public class GameplayJobs : Game {

	[Fact]
	public void StartShowsPanelsJoystickAndMusic() {
		// This test enters Gameplay by hand instead of calling Fly, so it can check the first-run
		// ControlsPanel before it is dismissed. The later steps follow the same order as Fly.
		Do("Menu_Manager Goto_Loading_Scene", "wait 1");
		Assert.True(Shown("StartingPanel") && Shown("ControlsPanel") && !Shown("ObjectivesPanel"));
		Do("GameManager rightControls", "ControlsPanel SetActive false", "GameManager Objectives", "GameManager Okay");
		Assert.True(Shown("Right") && !Shown("left") && !Shown("ObjectivesPanel"));
		Assert.True(Sound("GameMusic").isPlaying);
		// The StartingPanel stays up after Okay and is expected to be gone within 3.7 seconds.
		Do("wait 3.7");
		Assert.False(Shown("StartingPanel"));
	}

	[Fact]
	public void ShipFliesAnEndlessTrackWithBarriersAhead() {
		Fly();
		float[] barriers = All("Barrier(Clone)").Select(b => b.transform.position.z).ToArray();
		Assert.NotEmpty(barriers);
		Assert.All(barriers, z => Assert.True(z > Ship.transform.position.z));
		Assert.True(barriers.Max() > 300);
		Do("wait 4");
		Assert.InRange(Ship.transform.position.z - Find("CameraRig").transform.position.z, 9f, 10.5f);
		// After 4 seconds the platforms G0 to G2 sit 60 units apart, at 150, 210 and 270.
		Assert.Equal(new[] { 150f, 210f, 270f }, new[] { "G0", "G1", "G2" }.Select(n => Find(n).transform.position.z));
		Assert.True(All("Barrier(Clone)").Max(b => b.transform.position.z) > barriers.Max());
		Assert.Equal("1", Text("Distance"));
	}

	[Fact]
	public void SteeringTurboAndShooting() {
		Fly();
		Rigidbody rb = Ship.GetComponent<Rigidbody>();
		Do("press D", "wait 0.3");
		// Holding D moves the ship to positive x and rolls it to a negative z rotation.
		Assert.True(Ship.transform.position.x > 0 && rb.rotation.z < 0);
		Do("wait 2");
		// After 2 more seconds x settles between 7.9 and 9, so sideways travel is capped.
		Assert.InRange(Ship.transform.position.x, 7.9f, 9f);
		Do("release D", "wait 2");
		Assert.InRange(rb.rotation.z, -0.02f, 0.02f);
		Do("press LeftShift", "wait 1");
		Assert.True(Shown("Turbo") && rb.velocity.z > 30);
		Assert.True(Ship.transform.position.z - Find("CameraRig").transform.position.z > 11);
		Do("release LeftShift", "wait 0.1");
		Assert.False(Shown("Turbo"));
		// The on-screen button turns turbo on just as LeftShift does.
		Do("InputManager DOWN");
		Assert.True(Shown("Turbo"));
		Do("press Space", "wait 0.1");
		// One press of Space fires two shots, and each moves at 100 along z.
		Assert.Equal(new[] { 100f, 100f }, All("Ammo(Clone)").Select(a => a.GetComponent<Rigidbody>().velocity.z));
	}

	[Fact]
	public void CoinsAndPickUps() {
		// Seed 5 fixes the track's random draws, so the chosen coin and the pickups are in the
		// same place on every run.
		Fly(5);
		Do("wait 2", "hit Ship0(Clone) Coin");
		Assert.Equal("1", Text("Score"));
		Assert.Equal(1, PlayerPrefs.GetFloat("maxScore"));
		Transform coin = All("Coin").First(c => c.transform.position.z > Ship.transform.position.z + 20).transform;
		float angle = coin.localEulerAngles.y;
		Do("hit Ship0(Clone) Hazard", "wait 0.1");
		Assert.NotEqual(angle, coin.localEulerAngles.y);
		// A hazard takes 20 health, from 100 to 80, and switches the camera Animator's "state" to
		// 1.
		Assert.Equal(80, ShipHealth);
		Assert.Equal(1, Find("MainCamera").GetComponent<Animator>().integers["state"]);
		Do("hit Ship0(Clone) HealthPickUp");
		Assert.Equal("Health: 100", Text("Health"));
		Do("hit Ship0(Clone) MagnetPickUp", "wait 0.5");
		Assert.True(Vector3.Distance(coin.position, Ship.transform.position) < 1);
		Do("wait 3");
		Assert.False(Find("G0").transform.FindChild("c").gameObject.activeSelf);
	}

	[Fact]
	public void FuelDrainsAndBarsFollow() {
		Fly(19);
		// The fill is read right after Fly, so the next read shows the drain over one second.
		float fuel = Fill("FuelBar");
		Do("wait 1");
		Assert.True(Fill("FuelBar") < fuel);
		Do("wait 2", "hit Ship0(Clone) FuelPickUp", "wait 0.1");
		Assert.True(Fill("FuelBar") > 0.99f);
		Do("hit Ship0(Clone) Barrier(Clone)", "hit Ship0(Clone) ShieldPickUp", "wait 0.1");
		// A barrier takes 25 health, so the bar reads 75 / 100 = 0.75.
		Assert.Equal(0.75f, Fill("HealthBar"));
		Assert.InRange(Fill("ShieldBar"), 0.39f, 0.4f);
		Assert.True(Shown("Shield"));
	}

	[Fact]
	public void InGameShopSellsPowers() {
		Fly();
		// The prices follow from the cash: magnet 1500−1300 = 200, fuel 1300−1000 = 300, shield
		// 1000−600 = 400.
		Do("GameManager MagnetCall");
		Assert.Equal(1300, Cash);
		Assert.True(Constants.Magnetpower);
		Do("wait 1", "GameManager FuelCall", "wait 0.01");
		Assert.Equal(1000, Cash);
		Assert.True(Fill("FuelBar") > 0.99f);
		Do("GameManager ShieldCall");
		Assert.Equal(600, Cash);
		Assert.True(Shown("Shield") && Constants.invincible);
	}

	[Fact]
	public void CrashingFailsTheLevelAndPaysTheScore() {
		Fly();
		Do("wait 2", "hit Ship0(Clone) Coin");
		output.GetStringBuilder().Clear();
		Do("hit Ship0(Clone) Barrier(Clone)");
		Assert.Equal("Health: 75", Text("Health"));
		// Four barrier hits at 25 each take 100 health to 0. The ship is destroyed and four Piece
		// objects take its place.
		Do("hit Ship0(Clone) Barrier(Clone)", "hit Ship0(Clone) Barrier(Clone)", "hit Ship0(Clone) Barrier(Clone)");
		Assert.Null(Ship);
		Assert.Equal(4, All("Piece(Clone)").Length);
		Assert.True(Shown("LevelFailedPanel"));
		// The score of 1 coin is multiplied by 10, and those 10 are added to the cash, which gives
		// 1510.
		Assert.Equal("1 X  10  = 10", Text("FinalScore"));
		Assert.True(PlayerPrefs.GetFloat("maxDistance") > 0);
		Assert.EndsWith("Max distance: " + PlayerPrefs.GetFloat("maxDistance"), Text("FinalDistance"));
		Assert.Equal(1510, Cash);
		Assert.Contains("Ad shown", output.ToString());
		Do("wait 1.1");
		Assert.True(Shown("InGameMenu") && !Shown("GameUI"));
	}

	[Fact]
	public void PauseRestartAndLeave() {
		Fly();
		Do("GameManager PauseButton");
		Assert.True(Shown("PausePanel") && Time.timeScale == 0);
		Do("GameManager ResumeButton");
		Assert.True(!Shown("PausePanel") && Time.timeScale == 1);
		Do("gamePlayManager openInGameMenu");
		Assert.True(Shown("InGameMenu") && !Shown("GameUI") && Time.timeScale == 0);
		Do("gamePlayManager resumeGame", "wait 1");
		Assert.True(!Shown("InGameMenu") && Shown("GameUI") && Ship.transform.position.z > 100);
		Do("gamePlayManager restartLevel");
		// A restart puts the ship back at its starting depth of 100.
		Assert.Equal(100, Ship.transform.position.z);
		// Each of these four commands reloads the scene. The GameManager found before the command
		// is destroyed, which makes it false under Unity's object test, and a new one is active
		// afterwards.
		foreach (string restart in new[] { "GameManager RestartButton", "GameManager PauseRestartButton", "gamePlayManager backToMenu", "gamePlayManager openMenu" }) {
			GameObject manager = Find("GameManager");
			Do(restart, "wait 0.1");
			Assert.True(!manager && Shown("GameManager"), restart);
		}
		Do("GameManager MenuButton", "wait 0.1");
		Assert.True(Shown("MainMenu"));
		Assert.Contains("Ad shown: rewardedVideo", output.ToString());
	}

	[Fact]
	public void LevelCompletePaysAndMovesOn() {
		Fly();
		Do("GameManager LevelComplete");
		// Prefs were cleared, so the unlocked count goes from 0 to 1 because level 0 is both the
		// current and the highest level.
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.total_levels_unlocked));
		Assert.True(Sound("WinMusic").isPlaying && !Sound("GameMusic").isPlaying);
		// The LevelCompletePanel appears between 1.4 and 1.6 seconds after LevelComplete.
		Do("wait 1.4");
		Assert.False(Shown("LevelCompletePanel"));
		Do("wait 0.2");
		Assert.True(Shown("LevelCompletePanel") && Shown("Next"));
		Assert.Equal(1500 + 350, Cash);
		Do("GameManager Next_Level", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.current_levels));
		Assert.False(Shown("LevelCompletePanel"));
	}

	[Fact]
	public void AudioAndLinks() {
		Fly();
		// The sources are captured once, so both mute toggles act on the same objects.
		AudioSource[] sources = Object.FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		Do("gamePlayManager muteAudio");
		Assert.All(sources, s => Assert.Equal(0, s.volume));
		Do("gamePlayManager muteAudio");
		// Unmuting restores the two volumes the sources had before muting, 0.5 and 1.
		Assert.Equal(new[] { 0.5f, 1f }, sources.Select(s => s.volume).Distinct().OrderBy(v => v));
		Do("gamePlayManager rate");
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=YOUR_APP_ID", output.ToString());
		Do("gamePlayManager quit");
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void ControlsSwitchInGame() {
		Fly();
		Do("GameManager leftControls");
		Assert.True(Shown("left") && !Shown("Right"));
		Do("GameManager tiltControls");
		Assert.True(!Shown("left") && !Shown("Right"));
		Do("GameManager rightControls");
		Assert.True(!Shown("left") && Shown("Right"));
	}
}
