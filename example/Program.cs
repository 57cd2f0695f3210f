/*
 * Runs a scene from the command line and prints how its state changes, as text. Main stores the
 * PlayerPrefs and asks for the scene, then loops over commands that each run frames through
 * PlayerLoop.Run. When Run reports a loaded scene that Scenes can build, that scene's main script
 * replaces script. Walk takes a path-keyed snapshot of objects, the members named in shown,
 * RCC_Settings and PlayerPrefs, and Print writes only the entries that differ from before. Print
 * is also set as PlayerLoop.ending, so changes made in the frame that loads a scene are printed
 * before its objects go.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Plays the host's part: stores the PlayerPrefs given, loads the scene, then reads commands from
/// standard input (wait SECONDS, press N, release N, or a public method of the scene's script with
/// its argument) and after each prints what the scripts changed.
/// </summary>
public static class Program {
	static string[] shown = { "enabled", "canControl", "pressing", "target", "Minutes", "Seconds", "check", "volume", "color", "text", "useSteeringWheelForSteering", "useAccelerometerForSteering" };
	static Dictionary<string, string> before = new Dictionary<string, string> ();
	static MonoBehaviour script;

	static void Main (string[] args) {
		// args[0] is the scene; every later argument is KEY=VALUE with an integer value, e.g.
		// "sound=1".
		for (int i = 1; i < args.Length; i++) {
			string[] pair = args [i].Split ('=');
			PlayerPrefs.SetInt (pair [0], int.Parse (pair [1]));
		}
		PlayerLoop.ending = Print;
		SceneManager.LoadScene (args [0]);
		// Starting with "wait 0" makes the first Run report the scene asked for above, so it is
		// built before any command is read.
		string command = "wait 0";
		while (command != null && !PlayerLoop.quit) {
			string[] words = command.Split (' ');
			string scene;
			if (words [0] == "wait") {
				// InvariantCulture makes "0.5" parse the same in every locale; Run rounds the
				// seconds to whole 0.02 s frames.
				scene = PlayerLoop.Run (float.Parse (words [1], CultureInfo.InvariantCulture));
			} else {
				if (words [0] == "press" || words [0] == "release") {
					((Gameplay)script)._btns [int.Parse (words [1])].pressing = words [0] == "press";
				} else {
					MethodInfo method = script.GetType ().GetMethod (words [0]);
					object[] arguments = null;
					if (words.Length > 1) {
						// Only the first word after the method name is passed, converted to the
						// type of the method's first parameter.
						arguments = new object[] { Convert.ChangeType (words [1], method.GetParameters () [0].ParameterType) };
					}
					method.Invoke (script, arguments);
				}
				// Zero frames still run Awake and Start of new scripts and report a scene that the
				// call loaded.
				scene = PlayerLoop.Run (0);
			}
			if (scene == "Gameplay1" || scene == "Levelselection") {
				script = scene == "Gameplay1" ? Scenes.Gameplay1 () : Scenes.Levelselection ();
				// The snapshot is taken before the new scene's Awake and Start, so only what they
				// change gets printed.
				before = Walk ();
				PlayerLoop.Run (0);
			} else if (scene != null) {
				Console.WriteLine (scene + " belongs to a part of the game that this code does not hold");
				return;
			}
			Print ();
			command = Console.ReadLine ();
		}
	}

	// One line for each thing that changed since the last walk.
	static void Print () {
		Dictionary<string, string> now = Walk ();
		foreach (KeyValuePair<string, string> state in now) {
			string old;
			if (!before.TryGetValue (state.Key, out old) || old != state.Value) {
				Console.WriteLine (state.Key + " " + state.Value);
			}
		}
		before = now;
	}

	static Dictionary<string, string> Walk () {
		Dictionary<string, string> state = new Dictionary<string, string> ();
		foreach (GameObject go in PlayerLoop.objects) {
			string path = Path (go.transform);
			state [path] = go.activeSelf ? "on" : "off";
			if (!go.transform.position.Equals (new Vector3 ())) {
				state [path + " position"] = go.transform.position.ToString ();
			}
			foreach (Component component in go.GetComponents (typeof (Component))) {
				Show (state, path + " " + component.GetType ().Name, component);
			}
		}
		Show (state, "RCC_Settings", RCC_Settings.instance);
		foreach (KeyValuePair<string, int> pref in PlayerPrefs.values) {
			state ["PlayerPrefs " + pref.Key] = pref.Value.ToString ();
		}
		return state;
	}

	static void Show (Dictionary<string, string> state, string key, object target) {
		foreach (MemberInfo member in target.GetType ().GetMembers ()) {
			if (Array.IndexOf (shown, member.Name) >= 0) {
				object value = member is FieldInfo ? ((FieldInfo)member).GetValue (target) : ((PropertyInfo)member).GetValue (target);
				state [key + "." + member.Name] = value is Transform ? Path ((Transform)value) : "" + value;
			}
		}
	}

	static string Path (Transform transform) {
		return transform.parent == null ? transform.gameObject.name : Path (transform.parent) + "/" + transform.gameObject.name;
	}
}
