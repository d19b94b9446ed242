// The stand-in for the Unity player: registers the scenes, loads "Menu" and runs the game from typed commands (see README).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host {

	public static void Main() {
		Scenes.Register();
		Engine.Boot("Menu");
		string line;
		while (!Engine.Quit && (line = Console.ReadLine()) != null) Do(line);
	}

	public static void Do(string line) {
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			if (w.Length == 0) return;
			switch (w[0]) {
				case "wait": Engine.Run(Number(w[1])); break;
				case "press": Engine.Press(Enum.Parse<KeyCode>(w[1])); break;
				case "release": Engine.Release(Enum.Parse<KeyCode>(w[1])); break;
				case "tilt": Engine.Tilt(Number(w[1]), Number(w[2])); break;
				case "hit": Engine.Touch(Active(w[1]), Active(w[2])); break;
				case "show": Show(); break;
				default: Click(Active(w[0]), w[1], w.Length > 2 ? w[2] : null); break;
			}
		}
		catch (Exception e) { Console.WriteLine("can't do '" + line + "': " + (e.InnerException ?? e).Message); }
	}

	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	static GameObject Active(string name) => GameObject.Find(name) ?? throw new Exception("no active object " + name);

	// a button's OnClick: GameObject.SetActive, or a public method of one of the object's components
	static void Click(GameObject g, string method, string value) {
		if (method == "SetActive") { g.SetActive(bool.Parse(value)); return; }
		foreach (MonoBehaviour c in Object.FindObjectsOfType(typeof(MonoBehaviour)).Where(c => ((MonoBehaviour)c).gameObject == g)) {
			MethodInfo m = c.GetType().GetMethod(method);
			if (m == null) continue;
			ParameterInfo[] p = m.GetParameters();
			m.Invoke(c, p.Length == 0 ? null : new[] { Convert.ChangeType(value, p[0].ParameterType, CultureInfo.InvariantCulture) });
			return;
		}
		throw new Exception("no public method " + method + " on " + g.name);
	}

	// the screen: each active Text with its object's name, and each active Image's fill amount
	static void Show() {
		foreach (Object c in Object.FindObjectsOfType(typeof(Behaviour)))
			if (c is Text t) Console.WriteLine(t.name + ": " + t.text);
			else if (c is Image i) Console.WriteLine(i.name + ": " + i.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
	}
}
