/*
 * Drives the game through Program.Run with the commands a user would type, then reads objects and
 * static state directly to check the outcome. Play resets timeScale and lockCursor, which pausing
 * changes, then loads and builds a scene so each test starts on fresh objects. Engine, Input and
 * the settings are static and shared, so these tests rely on xUnit running one class's tests one
 * at a time. World first waits 3.1 s, past the intro that activates Player, and O giving null for
 * a missing object is how destruction is checked.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

public class JobTests {
	/// <summary>
	/// A test that ended paused would leave timeScale at 0, giving every later frame a deltaTime of
	/// 0, so timed waits would never finish.
	/// </summary>
	static void Play (string scene, params string[] lines) {
		Time.timeScale = 1;
		Screen.lockCursor = false;
		SceneManager.LoadScene (scene);
		Program.Build ();
		Do (lines);
	}

	static void World (params string[] lines) => Play ("World", lines.Prepend ("wait 3.1").ToArray ());

	static void Do (params string[] lines) {
		foreach (var line in lines) Program.Run (line);
	}

	/// <summary>
	/// Sees inactive objects and gives null instead of throwing as Program's Find does.
	/// </summary>
	static GameObject O (string name) => Engine.objects.Find (o => o.name == name);

	static T C<T> (string name) => O (name).GetComponent<T> ();

	[Fact]
	public void MainMenu () {
		Play ("Menu", "button Settings");
		Assert.True (O ("Settings").activeSelf && !O ("MainMenu").activeSelf);
		Do ("button MenuFromSettings");
		Assert.True (!O ("Settings").activeSelf && O ("MainMenu").activeSelf);
		foreach (var (button, level) in new[] { ("highgraph", 2), ("mediumgraph", 1), ("lowgraph", 0) }) {
			Do ("button " + button);
			Assert.Equal (level, QualitySettings.GetQualityLevel ());
		}
		Do ("button Exitt");
		Assert.True (Application.quitRequested);
		Application.quitRequested = false;
		Do ("button NewGame");
		Assert.Equal ("World", Program.scene);
	}

	[Fact]
	public void PauseAndResume () {
		World ("key Escape");
		Assert.True (!Screen.lockCursor && O ("PausePanel").activeSelf && Time.timeScale == 0);
		Assert.False (C<FirstPersonController> ("Player").enabled);
		Do ("button Resume");
		Assert.True (Screen.lockCursor && !O ("PausePanel").activeSelf && Time.timeScale == 1);
		Assert.True (C<FirstPersonController> ("Player").enabled);
		Do ("button BackToMenu");
		Assert.Equal ("Menu", Program.scene);
	}

	[Fact]
	public void IntroShowsThePlayerAfterThreeSeconds () {
		// 145 frames leave Player off, and 10 more, 155 in all, turn it on.
		Play ("World", "wait 2.9");
		Assert.False (O ("Player").activeSelf);
		Do ("wait 0.2");
		Assert.True (O ("Player").activeSelf);
	}

	[Fact]
	public void DoorOpensClosesAndALockedOneOnlySounds () {
		// Look 0 faces Door, 5.5 units along +Z, and one frame lets the crosshair react.
		World ("look 0", "wait 0.02");
		Assert.Equal (Color.red, C<Image> ("Crosshair").color);
		var door = C<kapi> ("Door");
		Do ("click");
		Assert.True (door.acik && door.thisobject.isPlaying);
		Assert.Equal ("close", door.thisobject.clip.name);
		Do ("wait 0.1");
		// forward.X is the sine of the door's yaw. So 0.1 to 0.9 means about 6 to 64 degrees,
		// partway open, and above 0.99 later means past about 82 degrees, near aciky's 90.
		Assert.InRange (door.transform.forward.X, 0.1f, 0.9f);
		Do ("wait 2");
		Assert.True (door.transform.forward.X > 0.99f);
		Do ("click", "wait 2");
		Assert.False (door.acik);
		Assert.Equal ("open", door.thisobject.clip.name);
		Assert.True (door.transform.forward.Z > 0.99f);
		Do ("look 270", "click");
		var locked = C<kapi> ("LockedDoor");
		Assert.True (locked.thisobject.isPlaying && !locked.acik);
	}

	[Fact]
	public void NoteOpensAndClosesOnClickOrEscape () {
		World ("look 90", "click");
		Assert.True (O ("NotePanel").activeSelf);
		Assert.False (C<FirstPersonController> ("Player").enabled || C<Raycast> ("Camera").enabled);
		Do ("wait 0.02", "click");
		Assert.False (O ("NotePanel").activeSelf);
		Assert.True (C<FirstPersonController> ("Player").enabled && C<Raycast> ("Camera").enabled);
		Do ("click", "wait 0.02", "key Escape");
		Assert.False (O ("NotePanel").activeSelf);
		Assert.True (C<Raycast> ("Camera").enabled);
		Do ("look 45", "click");
		Assert.False (C<FirstPersonController> ("Player").enabled);
	}

	[Fact]
	public void BleachIsTakenOneAtATime () {
		// Yaw 180 faces the bleach row, and Bleach1, nearest at 1.5, is the one taken.
		World ("look 180", "wait 0.02");
		Assert.Equal (Color.red, C<Image> ("Crosshair").color);
		Do ("click");
		Assert.Null (O ("Bleach1"));
		Assert.True (O ("HeldBleach").activeSelf && C<Raycast> ("Camera").HaveCamasirSuyu);
		Do ("click");
		Assert.NotNull (O ("Bleach2"));
	}

	[Fact]
	public void DrinkingBleachKillsAndItsTimerStallsWhilePaused () {
		World ("rclick");
		Assert.NotNull (O ("Enemy"));
		Assert.False (C<Animator> ("Main").enabled);
		Do ("look 180", "click", "rclick");
		Assert.Null (O ("Enemy"));
		Assert.True (C<Animator> ("Main").enabled);
		Assert.Null (C<FirstPersonController> ("Player"));
		Assert.False (C<Raycast> ("Camera").HaveCamasirSuyu);
		// While paused, deltaTime is 0, so the four seconds don't count toward the death timer.
		// The scene changes only during the 3.6 s after Resume.
		Do ("key Escape", "wait 4");
		Assert.Equal ("World", Program.scene);
		Do ("button Resume", "wait 3.6");
		Assert.False (Screen.lockCursor);
		Assert.Equal ("YouDied", Program.scene);
	}

	[Fact]
	public void FlashlightFollowsTheCameraAndSwitchesBothLights () {
		World ("look 90", "wait 0.02");
		Assert.Equal (O ("Camera").transform.position, O ("Flashlight").transform.position);
		// forward.X between 0.01 and 0.5 puts the flashlight's yaw between about 0.6 and 30
		// degrees: turning toward the camera's 90, but not there after one frame.
		Assert.InRange (O ("Flashlight").transform.forward.X, 0.01f, 0.5f);
		Do ("key F");
		Assert.False (C<Light> ("Flashlight").enabled || O ("PointLight").activeSelf);
		Do ("key F");
		Assert.True (C<Light> ("Flashlight").enabled && O ("PointLight").activeSelf);
	}

	[Fact]
	public void LightRaysFollowTheCamera () {
		Play ("World", "wait 0.02");
		var material = C<Crepuscular> ("Camera").material;
		Assert.InRange (System.Numerics.Vector3.Distance (new (0.5f, 0.5f, 1), material.GetVector ("_LightPos")), 0, 1e-4f);
		Do ("look 20", "wait 0.02");
		// Traced through the stub's WorldToViewportPoint: at yaw 20, the Sun at (0,0,50) sits at
		// (-17.1, 0, 47.0) in camera space. The half height is tan 30° × 47.0 = 27.1, so x = 0.5 -
		// 17.1 / (27.1 × 16/9) / 2 ≈ 0.32.
		Assert.InRange (material.GetVector ("_LightPos").X, 0.3f, 0.35f);
	}

	[Fact]
	public void DayAndNight () {
		Play ("World", "wait 0.02");
		Assert.Equal ("night", RenderSettings.skybox.name);
		Assert.True (O ("Moon").activeSelf && O ("NightPPV").activeSelf && !O ("Sun").activeSelf && !O ("DayPPV").activeSelf);
		C<GeceGunduz> ("Terrain").isMorning = true;
		Do ("wait 0.02");
		Assert.Equal ("day", RenderSettings.skybox.name);
		Assert.True (!O ("Moon").activeSelf && !O ("NightPPV").activeSelf && O ("Sun").activeSelf && O ("DayPPV").activeSelf);
	}

	[Fact]
	public void EnemyFollowsItsTarget () {
		Play ("World", "wait 0.02");
		O ("hedef1").transform.position = new (7, 0, 7);
		Do ("wait 0.02");
		Assert.Equal (new (7, 0, 7), C<NavMeshAgent> ("Enemy").destination);
	}

	[Fact]
	public void PatrolTakesTheWaypointsNextOnly () {
		// No wait runs, so no frame or Start has happened. The messages reach Enemy's scripts with
		// hedef1's collider and then RunZone's.
		Play ("World", "enter Enemy hedef1", "enter Enemy RunZone");
		Assert.Same (O ("hedef2").transform, C<nesnetakip> ("Enemy").Target);
	}

	[Fact]
	public void ChaseStartsOnThePlayerOnly () {
		// Passes only because World's wait has activated Player; before that, Run reports no
		// contact.
		World ("enter RunZone Enemy");
		Assert.True (C<EnemyDolas> ("Enemy").enabled);
		Do ("enter RunZone Player");
		Assert.Equal ("run", C<Animator> ("Enemy").runtimeAnimatorController.name);
		Assert.False (C<EnemyDolas> ("Enemy").enabled);
		Assert.Equal (18, C<NavMeshAgent> ("Enemy").speed);
		Assert.Same (O ("Player").transform, C<nesnetakip> ("Enemy").Target);
	}

	[Fact]
	public void ContactWithoutBleachKills () {
		World ("enter Jumpscare Enemy");
		Assert.NotNull (O ("Player"));
		Do ("enter Jumpscare Player");
		Assert.Null (O ("Player"));
		Assert.True (O ("JumpCam").activeSelf && C<Animator> ("JumpCam").enabled);
		Assert.False (C<Animator> ("Main").enabled || Screen.lockCursor);
		Do ("wait 3.1");
		Assert.Equal ("YouDied", Program.scene);
	}

	[Fact]
	public void ContactWithBleachFendsOffOnceASecond () {
		// Take Bleach1, start the chase, then meet the enemy while holding it. The bottle is used
		// up, the chase reverts to patrol at walk speed 5.5, and 8 of 9 remain.
		World ("look 180", "click", "enter RunZone Player", "enter Jumpscare Player");
		var scare = C<Jumpscare> ("Jumpscare");
		Assert.False (O ("HeldBleach").activeSelf || C<Raycast> ("Camera").HaveCamasirSuyu);
		Assert.Same (O ("hedef2").transform, C<nesnetakip> ("Enemy").Target);
		Assert.Equal ("walk", C<Animator> ("Enemy").runtimeAnimatorController.name);
		Assert.Equal (5.5f, C<NavMeshAgent> ("Enemy").speed);
		Assert.True (C<EnemyDolas> ("Enemy").enabled);
		Assert.Equal (8, scare.camasirsuyuleft);
		// A second meeting within the second does nothing, and the newly taken Bleach2 stays held.
		Do ("click", "enter Jumpscare Player");
		Assert.Equal (8, scare.camasirsuyuleft);
		Assert.True (C<Raycast> ("Camera").HaveCamasirSuyu);
		Do ("wait 1");
		Assert.True (C<SphereCollider> ("Jumpscare").enabled);
		Assert.Equal (O ("Enemy").transform.position, scare.transform.position);
	}

	[Fact]
	public void NinthFendOffBringsTheMorningEnding () {
		World ("look 180");
		// Each round takes the next bottle along -Z, meets the enemy and waits 1.02 s, 51 frames,
		// past the one-second pause, so all nine bottles are used.
		for (int i = 0; i < 9; i++) Do ("click", "enter Jumpscare Player", "wait 1.02");
		Assert.Null (O ("Player"));
		Assert.True (O ("JumpCam").activeSelf && Screen.lockCursor && C<GeceGunduz> ("Terrain").isMorning);
		Assert.Equal ("day", RenderSettings.skybox.name);
		Do ("wait 2.1");
		Assert.True (O ("Cover").activeSelf);
		Do ("wait 3");
		Assert.Null (O ("Cover") ?? O ("Enemy"));
		Assert.True (O ("MorningPlayer").activeSelf && O ("FinalTrigger").activeSelf && C<AudioSource> ("Farm").isPlaying);
		Assert.Equal ("morning", C<AudioSource> ("Farm").clip.name);
		Do ("enter FinalTrigger MorningPlayer");
		Assert.Equal ("end", Program.scene);
		// 10.1 s, 505 frames, on the end scene returns to Menu.
		Do ("wait 10.1");
		Assert.Equal ("Menu", Program.scene);
	}

	[Fact]
	public void AmbientZoneLowersTheFarmForThePlayerOnly () {
		// Enemy leaving doesn't restore the volume; only Player's exit does.
		World ("enter QuietZone Player", "exit QuietZone Enemy");
		Assert.Equal (0.3f, C<AudioSource> ("Farm").volume);
		Do ("exit QuietZone Player");
		Assert.Equal (1, C<AudioSource> ("Farm").volume);
	}
}
