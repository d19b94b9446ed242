/*
 * Checks the edge cases behind the main flows. These are the shop's vehicle bounds and cash check,
 * and unlocking only from the highest level. They also cover the shield's duration, running out of
 * fuel, the in-game shop refusing purchases, the first-run-only controls panel, tilt gating and
 * the power-up draws. Some tests write PlayerPrefs directly before acting, so that a case can be
 * reached without playing up to it.
 */
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// the rules and branches that the jobs rest on
public class Rules : Game {

	[Fact]
	public void ShopKeepsWithinItsVehiclesAndItsCash() {
		// Previous_vehicle on the first vehicle stays on Vehicle0.
		Do("Menu_Manager Play", "wait 0.1", "VehicleSelection Previous_vehicle");
		Assert.True(Shown("Vehicle0"));
		// Vehicle2 can't be bought with 1500: the cash is unchanged and the lock and buy buttons
		// stay.
		Do("VehicleSelection Next_vehicle", "VehicleSelection Next_vehicle", "VehicleSelection Buy_Vehicle");
		Assert.Equal(1500, Cash);
		Assert.True(Shown("Lock") && Shown("Buy"));
		// From Vehicle2, the first Next reaches Vehicle3 and the second stays there, because
		// Vehicle3 is the last of the four.
		Do("VehicleSelection Next_vehicle", "VehicleSelection Next_vehicle");
		Assert.True(Shown("Vehicle3") && Text("Price") == "6000");
	}

	[Fact]
	public void LastLevelHidesNextAndOnlyTheHighestUnlocks() {
		PlayerPrefs.SetInt(Constants.total_levels_unlocked, 2);
		Fly();
		// The current level is 0 and below the 2 already unlocked, so completing it unlocks
		// nothing.
		Do("GameManager LevelComplete");
		Assert.Equal(2, PlayerPrefs.GetInt(Constants.total_levels_unlocked));
		Do("GameManager MenuButton", "wait 0.1", "Menu_Manager Load_Level 14");
		PlayerPrefs.SetInt(Constants.total_levels_unlocked, 14);
		Fly();
		Do("GameManager LevelComplete", "wait 1.6");
		Assert.Equal(15, PlayerPrefs.GetInt(Constants.total_levels_unlocked));
		// Completing level 14 raises the count to 15 and hides Next, so level 14 is the last.
		Assert.True(Shown("LevelCompletePanel") && !Shown("Next"));
	}

	[Fact]
	public void ShieldStopsHazardsWhileItRuns() {
		Fly();
		Do("wait 2", "GameManager ShieldCall", "hit Ship0(Clone) Hazard");
		Assert.Equal(100, ShipHealth);
		// The shield is gone 10.1 s after ShieldCall, and after that hazards deal their usual 20
		// damage.
		Do("wait 10.1");
		Assert.False(Shown("Shield"));
		Do("hit Ship0(Clone) Hazard");
		Assert.Equal(80, ShipHealth);
	}

	[Fact]
	public void EmptyFuelFailsTheLevel() {
		Fly();
		// A full tank lasts past 73 s but runs out before 75 s.
		Do("wait 73");
		Assert.True(Ship && !Shown("LevelFailedPanel"));
		Do("wait 2");
		Assert.Null(Ship);
		Assert.True(Shown("LevelFailedPanel"));
	}

	[Fact]
	public void InGameShopNeedsEnoughCash() {
		Fly();
		PlayerPrefs.SetInt(Constants.cash, 250);
		// With 250 cash, the shield (400) and fuel (300) are refused, while the magnet (200) is
		// bought and leaves 50.
		Do("GameManager ShieldCall", "GameManager FuelCall");
		Assert.Equal(250, Cash);
		Assert.False(Shown("Shield"));
		Do("GameManager MagnetCall");
		Assert.Equal(50, Cash);
	}

	[Fact]
	public void ControlsPanelOnlyOnTheFirstRun() {
		Fly();
		Do("GameManager RestartButton", "wait 0.1");
		Assert.True(Shown("ObjectivesPanel") && !Shown("ControlsPanel"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TiltSteersOnlyWithTiltControl() {
		Fly();
		// The default control type ignores tilt, so x stays at 0 until tilt controls are chosen.
		Do("tilt 1 0", "wait 0.5");
		Assert.Equal(0, Ship.transform.position.x);
		Do("GameManager tiltControls", "wait 0.5");
		Assert.True(Ship.transform.position.x > 0);
	}

	[Fact]
	public void EachPlatformLightsFourCoinsAndOnePowerUp() {
		Fly(6);
		Do("wait 8");
		PowerUps[] platforms = Object.FindObjectsOfType(typeof(PowerUps)).Cast<PowerUps>().ToArray();
		// Seed 6 fixes the draws. Every platform shows exactly four coins and one of the four
		// power-up kinds. Across all platforms each kind appears at least once, and some platform
		// lights its last coin.
		Assert.All(platforms, p => Assert.Equal(4, p.coins.Count(c => c.activeSelf)));
		GameObject[][] kinds = platforms.Select(p => new[] { p.Magnets[0], p.Healths[0], p.Shields[0], p.Fuel[0] }).ToArray();
		Assert.All(kinds, k => Assert.Equal(1, k.Count(g => g.activeSelf)));
		Assert.Equal(4, kinds.SelectMany(k => k).Where(g => g.activeSelf).Select(g => g.name).Distinct().Count());
		Assert.Contains(platforms, p => p.coins[p.coins.Length - 1].activeSelf);
		// a platform of fewer than four coins lights them all, and any of two power-ups can be drawn
		PowerUps[] small = Enumerable.Range(0, 8).Select(i => new GameObject("Small").AddComponent<PowerUps>()).ToArray();
		// Some(n) makes n new objects named Item0 to Item(n−1).
		GameObject[] Some(int n) => Enumerable.Range(0, n).Select(j => new GameObject("Item" + j)).ToArray();
		foreach (PowerUps p in small) (p.coins, p.Magnets, p.Healths, p.Shields, p.Fuel) = (Some(3), Some(2), Some(2), Some(2), Some(2));
		// The frame runs on another thread with a 5000 ms limit, so a frame that never ends fails
		// the test instead of stalling the run.
		Assert.True(Task.Run(() => Do("wait 0.1")).Wait(5000));
		Assert.All(small, p => Assert.All(p.coins, c => Assert.True(c.activeSelf)));
		Assert.Contains(small, p => new[] { p.Magnets, p.Healths, p.Shields, p.Fuel }.Any(k => k[1].activeSelf));
	}
}
