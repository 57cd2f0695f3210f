using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
/// <summary>
/// Builds in code the two scenes whose scripts this project holds, with the objects that the scripts'
/// public fields need. Each object is named after the field that holds it, with the index for arrays.
/// What a scene starts hidden starts inactive.
/// </summary>
public static class Scenes {
	static string[] hidden = { "levelcomplete", "LoadingImage", "dummyloading", "PauseDialog", "levelfailddlg", "checkfailddlg", "firstfaildlevel", "levelcomplete2", "levelcomplete3", "completeloading", "stunts", "rankingdlg", "levelfaild2", "rateusdlg", "failloading", "_policaction", "fadepannel", "pauseloading" };

	public static Gameplay Gameplay1 () {
		Gameplay gameplay = new GameObject ("Gameplay").AddComponent<Gameplay> ();
		Sounds ();
		gameplay.levels = Levels ("levels", 0);
		gameplay.levels2 = Levels ("levels2", 100);
		gameplay.levels3 = Levels ("levels3", 200);
		gameplay.vehicles = Many ("vehicles", 8, false);
		foreach (GameObject vehicle in gameplay.vehicles) {
			vehicle.AddComponent<RCC_CarControllerV3> ().enabled = false;
			vehicle.AddComponent<playerdamage> ();
			Make ("Smoke", false, vehicle);
		}
		gameplay._standingcars = Many ("_standingcars", 8, false);
		gameplay._hoodcam = Many ("_hoodcam", 8, false);
		gameplay._vehicles = Cars ("_vehicles");
		gameplay._vehicles2 = Cars ("_vehicles2");
		gameplay._policecars = Many ("_policecars", 3, true);
		gameplay.maincamera = Make ("maincamera", true, null);
		gameplay.maincamera.AddComponent<SmoothFollow> ();
		gameplay.maincamera.AddComponent<AudioSource> ();
		gameplay._time = Make ("_time", true, null).AddComponent<TimeCounter> ();
		gameplay._btns = new RCC_UIController[] { Make ("_btns[0]", true, null).AddComponent<RCC_UIController> (), Make ("_btns[1]", true, null).AddComponent<RCC_UIController> () };
		foreach (FieldInfo field in typeof (Gameplay).GetFields ()) {
			if (field.FieldType == typeof (GameObject) && field.GetValue (gameplay) == null) {
				field.SetValue (gameplay, Make (field.Name, System.Array.IndexOf (hidden, field.Name) < 0, null));
			}
		}
		return gameplay;
	}

	public static LevelSelection Levelselection () {
		LevelSelection selection = new GameObject ("LevelSelection").AddComponent<LevelSelection> ();
		Sounds ();
		selection.Levels = Make ("Levels", true, null);
		for (int i = 0; i < 10; i++) {
			GameObject level = Make ("Levels[" + i + "]", true, selection.Levels);
			level.AddComponent<Image> ();
			Make ("lock", i > 0, level);
		}
		selection.Loading = Make ("Loading", false, null);
		selection.dummyloading = Make ("dummyloading", false, null);
		selection.totalcoins = Make ("totalcoins", true, null).AddComponent<Text> ();
		return selection;
	}

	// SoundManager with blank clips, each named after its field.
	static void Sounds () {
		SoundManager sounds = new GameObject ("SoundManager").AddComponent<SoundManager> ();
		foreach (FieldInfo field in typeof (SoundManager).GetFields ()) {
			if (field.FieldType == typeof (AudioClip)) {
				field.SetValue (sounds, new AudioClip { name = field.Name });
			}
		}
	}

	// Ten hidden level objects whose child 0 is the spawn point, each at a position of its own.
	static GameObject Levels (string name, float z) {
		GameObject root = Make (name, true, null);
		for (int i = 0; i < 10; i++) {
			GameObject level = Make (name + "[" + i + "]", false, root);
			Make ("spawn", true, level).transform.position = new Vector3 (i * 10 + 10, 0, z);
		}
		return root;
	}

	// Thirty hidden AI cars, each with its controller.
	static GameObject[] Cars (string name) {
		GameObject[] cars = Many (name, 30, false);
		foreach (GameObject car in cars) {
			car.AddComponent<RCC_CarControllerV3> ();
		}
		return cars;
	}

	static GameObject[] Many (string name, int count, bool active) {
		GameObject[] many = new GameObject[count];
		for (int i = 0; i < count; i++) {
			many [i] = Make (name + "[" + i + "]", active, null);
		}
		return many;
	}

	static GameObject Make (string name, bool active, GameObject parent) {
		GameObject go = new GameObject (name);
		go.SetActive (active);
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		return go;
	}
}
