using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a fresh run, as a player would: the Menu scene loads first, and the test gives example/'s commands.
public abstract class Game {
	protected readonly StringWriter output = new StringWriter();

	/// <summary>
	/// The order matters: prefs are wiped before Boot, so the Menu scene sees a first run and
	/// writes its defaults, such as 1500 cash.
	/// </summary>
	protected Game() {
		// Ads and store links show up only as console lines, so tests assert on this captured
		// text.
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Constants.cross_ad_panel = 1;
		// Fixed seed, so the Menu scene's draws repeat from one test to the next.
		UnityEngine.Random.InitState(1);
		Scenes.Register();
		Engine.Boot("Menu");
		Do("wait 0.1");
	}

	protected static void Do(params string[] commands) {
		foreach (string c in commands) Host.Do(c);
	}

	// from the menu into Gameplay, with a seed for the track's draws; on a first run, past the controls panel
	protected static void Fly(int seed = 1) {
		UnityEngine.Random.InitState(seed);
		Do("Menu_Manager Goto_Loading_Scene", "wait 1");
		// ControlsPanel appears only on a first run. Later entries go straight to the objectives.
		if (Shown("ControlsPanel")) Do("GameManager rightControls", "ControlsPanel SetActive false", "GameManager Objectives");
		Do("GameManager Okay", "wait 0.5");
	}

	protected static GameObject Find(string name) => GameObject.Find(name);
	protected static bool Shown(string name) => GameObject.Find(name) != null;
	protected static string Text(string name) => Find(name).GetComponent<Text>().text;
	protected static float Fill(string name) => Find(name).GetComponent<Image>().fillAmount;
	protected static int Cash => PlayerPrefs.GetInt(Constants.cash);
	/// <summary>
	/// This becomes null once the ship is destroyed, and ShipHealth then throws.
	/// </summary>
	protected static GameObject Ship => Find("Ship0(Clone)");
	protected static float ShipHealth => Ship.GetComponent<shipScript>().health;
	protected static AudioSource Sound(string name) => Find(name).GetComponent<AudioSource>();
	/// <summary>
	/// Only Untagged objects are searched, so a tagged object of that name is never returned.
	/// </summary>
	protected static GameObject[] All(string name) => GameObject.FindGameObjectsWithTag("Untagged").Where(g => g.name == name).ToArray();
}
