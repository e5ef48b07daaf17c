// The start: does the host's part in place of the Unity player. It builds each scene's objects in code,
// steps frames on the stand-in in stubs/ and follows one typed command a line from standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Vector3 = System.Numerics.Vector3;

/// <summary>
/// Run turns each typed line into frames, one-frame input or a direct call. Build makes the objects
/// of a pending scene load, because the stub's LoadScene only records the name, and it runs after
/// every frame and every command.
/// </summary>
public static class Program {
	public static string scene;
	/// <summary>
	/// Default place for objects given no position, about 28.3 units from the origin, where Camera
	/// and Player stand.
	/// </summary>
	static readonly Vector3 away = new (20, 0, 20);

	/// <summary>
	/// LoadScene only records Menu, so Build must run before any input. The loop stops at end of
	/// input or right after a command that asks to quit.
	/// </summary>
	static void Main () {
		SceneManager.LoadScene ("Menu");
		Build ();
		for (string line; (line = Console.ReadLine ()) != null;) {
			Run (line);
			if (Application.quitRequested) {
				Console.WriteLine ("quit");
				return;
			}
		}
	}

	/// <summary>
	/// Extra spaces are dropped and a blank line does nothing. A missing argument, a bad number or
	/// an unknown object throws, and only its message is printed.
	/// </summary>
	public static void Run (string line) {
		var w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		try {
			switch (w[0]) {
			case "wait":
				// Frames are 0.02 s, so wait 3.1 gives 155 frames. Wait 0.01 gives
				// MathF.Round(0.5), which rounds to even, so no frame runs.
				for (int i = (int) MathF.Round (Number (w[1]) / 0.02f); i > 0; i--) Step ();
				break;
			case "key":
				// Step clears the key afterwards, so it is held for exactly one frame.
				Input.key = Enum.Parse<KeyCode> (w[1]);
				Step ();
				break;
			case "click": case "rclick":
				Input.button = w[0] == "click" ? 0 : 1;
				Step ();
				break;
			case "look":
				// Sets an absolute yaw without stepping a frame: 0 faces +Z toward Door, 90 faces
				// +X toward Note, 180 faces -Z along the bleach row, and 270 faces -X toward
				// LockedDoor.
				Find ("Camera").transform.rotation = Quaternion.Euler (0, Number (w[1]), 0);
				break;
			case "enter": case "exit":
				// The first name receives the message and the second supplies the collider.
				GameObject zone = Find (w[1]), other = Find (w[2]);
				Collider zoneCollider = zone.GetComponent<Collider> (), otherCollider = other.GetComponent<Collider> ();
				// There is no contact while either object or either collider is off, so Player,
				// which starts inactive, triggers nothing until it is activated.
				if (zone.activeSelf && other.activeSelf && zoneCollider.enabled && otherCollider.enabled) zone.SendMessage (w[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", otherCollider);
				else Console.WriteLine ("no contact: an object or collider is off");
				break;
			case "button":
				// The first PauseMenu in creation order, active or not, gets the named public
				// method called with no arguments.
				var menu = Engine.objects.SelectMany (o => o.components).OfType<PauseMenu> ().First ();
				(typeof (PauseMenu).GetMethod (w[1]) ?? throw new Exception ("no button " + w[1])).Invoke (menu, null);
				break;
			case "show" when w.Length == 1:
				Console.WriteLine ($"scene {scene} lockCursor {Screen.lockCursor} timeScale {Time.timeScale} quality {QualitySettings.GetQualityLevel ()} skybox {RenderSettings.skybox}");
				break;
			case "show":
				// Members declared on Component and Object are skipped, so enabled from Behaviour
				// still shows. Methods print nothing.
				var shown = Find (w[1]);
				Console.WriteLine (shown.name + " active=" + shown.activeSelf);
				foreach (var c in shown.components) {
					var members = c.GetType ().GetMembers ().Where (m => m.DeclaringType != typeof (Component) && m.DeclaringType != typeof (UnityEngine.Object));
					Console.WriteLine ("  " + c.GetType ().Name + string.Concat (members.Select (m => m switch {
						FieldInfo f => $" {f.Name}={f.GetValue (c) ?? "null"}",
						PropertyInfo p => $" {p.Name}={p.GetValue (c) ?? "null"}",
						_ => ""
					})));
				}
				break;
			default:
				Console.WriteLine ("unknown command: " + line);
				break;
			}
		} catch (Exception e) {
			// Reflection Invoke wraps the real exception, so its inner message is shown.
			Console.WriteLine ((e.InnerException ?? e).Message);
		}
		Build ();
	}

	static float Number (string text) => float.Parse (text, CultureInfo.InvariantCulture);

	/// <summary>
	/// Unlike GameObject.Find, this sees inactive objects and throws instead of giving null.
	/// </summary>
	static GameObject Find (string name) => Engine.objects.Find (o => o.name == name) ?? throw new Exception ("no object " + name);

	/// <summary>
	/// Running Build right after the frame makes any scene loaded during it, so the next frame
	/// doesn't run on an empty object list.
	/// </summary>
	static void Step () {
		Engine.Step (0.02f);
		Input.key = null;
		Input.button = -1;
		Build ();
	}

	/// <summary>
	/// Consumes the pending name so each load builds once. A scene with no branch here, such as
	/// YouDied, is recorded in scene but gets no objects.
	/// </summary>
	public static void Build () {
		if (SceneManager.loaded == null) return;
		scene = SceneManager.loaded;
		SceneManager.loaded = null;
		Console.WriteLine ("scene " + scene);
		if (scene == "Menu") {
			var menu = Make ("Menu").AddComponent<PauseMenu> ();
			menu.MainMenu = Make ("MainMenu");
			menu.SettingsCanvas = Make ("Settings", active: false);
		} else if (scene == "end") {
			Make ("End").AddComponent<sonscript> ();
		} else if (scene == "World") {
			World ();
		}
	}

	static GameObject Make (string name, string tag = "Untagged", bool active = true, Vector3? at = null) {
		var o = new GameObject (name) { tag = tag };
		o.transform.position = at ?? away;
		o.SetActive (active);
		return o;
	}

	/// <summary>
	/// Assets carry only a name, which is how the tests tell which clip, material or controller is
	/// in use.
	/// </summary>
	static T Named<T> (string name) where T : UnityEngine.Object, new () => new T { name = name };

	static kapi Door (GameObject door, string clip) {
		door.AddComponent<Collider> ();
		var script = door.AddComponent<kapi> ();
		script.thisobject = door.AddComponent<AudioSource> ();
		script.thisobject.clip = Named<AudioClip> (clip);
		return script;
	}

	/// <summary>
	/// Positions follow the yaws used by look, with Camera and Player at the origin.
	/// </summary>
	static void World () {
		var intro = Make ("Intro");
		var note = Make ("Note", "kagit", at: new (3, 0, 0));
		var notePanel = Make ("NotePanel", active: false);
		var player = Make ("Player", "Player", false, Vector3.Zero);
		var pausePanel = Make ("PausePanel", active: false);
		var cam = Make ("Camera", "MainCamera", at: Vector3.Zero);
		var crosshair = Make ("Crosshair");
		var held = Make ("HeldBleach", active: false);
		var flashlight = Make ("Flashlight");
		var pointLight = Make ("PointLight");
		var door = Make ("Door", "kapi", at: new (0, 0, 5.5f));
		var lockedDoor = Make ("LockedDoor", "kapi", at: new (-5.5f, 0, 0));
		// The bottles run from Bleach1 at z -1.5 to Bleach9 at -4.3, 0.35 apart with radius 0.15.
		// They never overlap, so a ray along -Z hits the nearest remaining one first.
		for (int i = 0; i < 9; i++) Make ("Bleach" + (i + 1), "camasirsuyu", at: new (0, 0, -1.5f - 0.35f * i)).AddComponent<SphereCollider> ().radius = 0.15f;
		var enemy = Make ("Enemy");
		var hedef1 = Make ("hedef1", "hedef", at: new (20, 0, -20));
		var hedef2 = Make ("hedef2", "hedef", at: new (-20, 0, 20));
		var jumpscare = Make ("Jumpscare", at: new (-20, 0, -20));
		var main = Make ("Main");
		var jumpCam = Make ("JumpCam", active: false);
		var cover = Make ("Cover", active: false);
		var morningPlayer = Make ("MorningPlayer", active: false);
		var finalTrigger = Make ("FinalTrigger", active: false);
		var runZone = Make ("RunZone");
		var quietZone = Make ("QuietZone");
		var farm = Make ("Farm");
		var terrain = Make ("Terrain");
		var sun = Make ("Sun", at: new (0, 0, 50));
		var moon = Make ("Moon");
		var dayPPV = Make ("DayPPV");
		var nightPPV = Make ("NightPPV");

		intro.AddComponent<SadGirl> ().baslaoyuncu = player;
		note.AddComponent<Collider> ();
		note.AddComponent<Kagit> ().not = notePanel;
		player.AddComponent<Collider> ();
		player.AddComponent<FirstPersonController> ();
		player.AddComponent<PauseMenu> ().PauseMenuu = pausePanel;
		cam.AddComponent<Camera> ();
		var raycast = cam.AddComponent<Raycast> ();
		raycast.Crosshair = crosshair.AddComponent<Image> ();
		raycast.maincamasirsuyu = held;
		var rays = cam.AddComponent<Crepuscular> ();
		rays.material = Named<Material> ("rays");
		rays.light = sun;
		flashlight.AddComponent<Light> ();
		pointLight.AddComponent<Light> ();
		var smooth = flashlight.AddComponent<FlashlightSmooth> ();
		smooth.hiz = 5;
		smooth.pointlightt = pointLight;
		var doorScript = Door (door, "open");
		doorScript.aciky = 90;
		doorScript.hiz = doorScript.hiz2 = 2;
		doorScript.acilses = doorScript.thisobject.clip;
		doorScript.kapanses = Named<AudioClip> ("close");
		Door (lockedDoor, "locked").isLocked = true;

		// This controller is shared by Enemy's Animator and Jumpscare, so its return can be
		// checked by name.
		var walk = Named<RuntimeAnimatorController> ("walk");
		enemy.AddComponent<Collider> ();
		enemy.AddComponent<Animator> ().runtimeAnimatorController = walk;
		enemy.AddComponent<NavMeshAgent> ();
		enemy.AddComponent<nesnetakip> ().Target = hedef1.transform;
		enemy.AddComponent<EnemyDolas> ();
		hedef1.AddComponent<Collider> ();
		// Each waypoint names the other as next, forming a closed two-point loop.
		hedef1.AddComponent<HedefData> ().next = hedef2.transform;
		hedef2.AddComponent<Collider> ();
		hedef2.AddComponent<HedefData> ().next = hedef1.transform;

		jumpscare.AddComponent<SphereCollider> ();
		var scare = jumpscare.AddComponent<Jumpscare> ();
		scare.mainanim = main.AddComponent<Animator> ();
		scare.mainanim.enabled = false;
		scare.headanim = jumpCam.AddComponent<Animator> ();
		scare.headanim.enabled = false;
		scare.jumpcam = jumpCam;
		scare.dusman = enemy;
		scare.walkanim = walk;
		scare.MainCamas = held;
		scare.player2 = morningPlayer;
		scare.kamerayokol = cover;
		scare.morningnature = Named<AudioClip> ("morning");
		scare.sontetik = finalTrigger;
		morningPlayer.AddComponent<Collider> ();
		finalTrigger.AddComponent<Collider> ();
		finalTrigger.AddComponent<sontetikk> ();

		runZone.AddComponent<Collider> ();
		var run = runZone.AddComponent<RunCol> ();
		run.runanim = Named<RuntimeAnimatorController> ("run");
		run.dusmann = enemy;
		quietZone.AddComponent<Collider> ();
		var farmAudio = farm.AddComponent<AudioSource> ();
		farmAudio.clip = Named<AudioClip> ("night");
		quietZone.AddComponent<NatureSes> ().sesnesnesi = farmAudio;

		var sky = terrain.AddComponent<GeceGunduz> ();
		sky.GunduzMat = Named<Material> ("day");
		sky.GeceMat = Named<Material> ("night");
		sky.Gunes = sun;
		sky.Ay = moon;
		sky.GunduzPPV = dayPPV;
		sky.GecePPV = nightPPV;
		sun.transform.rotation = Quaternion.Euler (0, 180, 0);
	}
}
