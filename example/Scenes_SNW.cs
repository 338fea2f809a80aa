/*
 * Builds each of the game's scenes in code. Register binds every scene name to a builder method,
 * and when the host loads that name the builder creates objects through Obj, adds the game's
 * scripts and sets their public fields. Objects kept only as templates go under a "Prefabs" object
 * that is switched off, so GameObject.Find and activeInHierarchy skip them. Control handles the
 * player's typed commands by finding the battleship and the control panel by name, and only the
 * mission builder creates those two objects.
 */
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.StandIn;

// The game's scenes, laid out in code as Unity's scene files would hold them, with the scripts' public fields set as
// the inspector would. Art and sound are blank placeholders named after the field that holds them.
public static class Scenes_SNW {

	public static void Register () {
		Host.Register ("MainMenu_SNW", MainMenu);
		Host.Register ("MissionIntroduction_SNW", () => Cutscene (false));
		Host.Register ("MissionEnding_SNW", () => Cutscene (true));
		for (int i = 1; i <= 15; i++) {
			int num = i;
			// The copy num is needed because a for loop shares one i across all iterations, so
			// capturing i would make every lambda build mission 16 once the loop has ended. The 00
			// format gives names from Mission_01_SNW to Mission_15_SNW.
			Host.Register ("Mission_" + num.ToString ("00") + "_SNW", () => Mission (num));
		}
	}

	// the on-screen controls: hold|release fire|left|right, stick H V; taken only while the control is shown
	public static bool Control (string[] words) {
		// Both objects are looked up again on every command, since each scene load builds new
		// ones. A false return tells the caller that these words were not taken.
		GameObject ship = GameObject.Find ("PlayerBattleship"), controls = GameObject.Find ("ControlOnOff_SNW");
		if (ship == null || controls == null || words.Length < 2) return false;
		Ctrl_SpaceCraft_SNW craft = ship.GetComponent<Ctrl_SpaceCraft_SNW> ();
		ControlOnOff_SNW onOff = controls.GetComponent<ControlOnOff_SNW> ();
		bool on = words[0] == "hold";
		// A stick command with any other word count falls through to the next test, which rejects
		// it because it is neither hold nor release.
		if (words[0] == "stick" && words.Length == 3) {
			if (Shown (onOff.joystick)) {
				// The invariant culture reads 0.5 with a dot whatever the machine's locale. Text
				// that is not a number throws FormatException instead of returning false.
				craft.horizontalValue = float.Parse (words[1], CultureInfo.InvariantCulture);
				craft.verticalValue = float.Parse (words[2], CultureInfo.InvariantCulture);
			}
		} else if (words[0] != "hold" && words[0] != "release") {
			return false;
		} else if (words[1] == "fire") {
			if (Shown (onOff.fireButton)) craft.gunfireOn = on;
		} else if (words[1] == "left") {
			if (Shown (onOff.turnLeftButton)) craft.turnLeftOn = on;
		} else if (words[1] == "right") {
			if (Shown (onOff.turnRightButton)) craft.turnRightOn = on;
		} else {
			return false;
		}
		// A command aimed at a hidden control still returns true. Shown has already printed why,
		// and the ship's flags stay as they were.
		return true;
	}

	static bool Shown (GameObject control) {
		if (!control.activeSelf) Console.WriteLine (control.name + " is not on screen");
		return control.activeSelf;
	}

	static void MainMenu () {
		MainCamera (Obj ("Main Camera", null, 0, 0, -50));
		Obj ("MainData_SNW").AddComponent<MainData_SNW> ();
		Fill (Obj ("MainClientManager_SNW").AddComponent<MainClientManager_SNW> ()).soundOn = true;
		GameObject music = Obj ("MainBGM_SNW");
		music.AddComponent<AudioSource> ();
		Fill (music.AddComponent<MainBGM_SNW> ());
		for (int i = 0; i < 3; i++) {
			// Places three menu craft at x = -60, 0 and 60 (i * 60 - 60 for i = 0..2), all at z =
			// 100. That puts them 150 in front of the camera at z = -50, which has no rotation and
			// so faces +z.
			Obj ("MainSpaceCraft" + i, null, i * 60 - 60, 0, 100).AddComponent<MainSpaceCraft_SNW> ();
		}
	}

	static void Cutscene (bool ending) {
		MainCamera (Obj ("Main Camera", null, 0, 0, -100));
		IntroManager_SNW manager = Obj ("IntroManager_SNW").AddComponent<IntroManager_SNW> ();
		manager.isIntroScene = !ending;
		manager.isEndingScene = ending;
		manager.point_Missile1 = Obj ("point_Missile1", null, -60, -20, 0).transform;
		manager.point_Missile2 = Obj ("point_Missile2", null, 0, -30, 0).transform;
		manager.point_Missile3 = Obj ("point_Missile3", null, 60, -20, 0).transform;
		GameObject prefabs = Obj ("Prefabs");
		// The Prefabs object is switched off before its child is made, so the template sits in an
		// inactive hierarchy and Find never returns it.
		prefabs.SetActive (false);
		GameObject template = Obj (ending ? "endingBattleship" : "introMissile", prefabs.transform);
		template.AddComponent<IntroMissile_SNW> ().isBattleship = ending;
		if (ending) {
			manager.endingBattleship = template;
		} else {
			manager.introMissile = template;
			Obj ("Introduction_SNW").AddComponent<Introduction_SNW> ().str_MissionIntro =
				"The enemy fleet has crossed the border. Take command of the battleship and drive them back.";
		}
	}

	static void Mission (int num) {
		Obj ("MainData_SNW").AddComponent<MainData_SNW> ();
		MissionManager_SNW manager = Obj ("MissionManager_SNW").AddComponent<MissionManager_SNW> ();
		manager.thisMissionNum = num;
		// Only the fifteenth mission is marked final; the unit counts below are the same for every
		// mission.
		manager.isFinalMission = num == 15;
		manager.num_Interceptor = 10;
		manager.num_Bomber = 5;
		manager.num_Transporter = 5;
		manager.num_Missile = 10;
		manager.num_NuclearMissile = 1;
		Fill (Obj ("MissionClientManager_SNW").AddComponent<MissionClientManager_SNW> ());
		Obj ("SpaceCommander_SNW").AddComponent<SpaceCommander_SNW> ();
		// The camera is a child of MissionView_SNW at (0, 50, -200), so moving or turning the view
		// carries the camera with it.
		MainCamera (Obj ("Main Camera", Obj ("MissionView_SNW", null, 0, 50, -200).transform));
		Obj ("point_Support", null, 0, -5000, 0);
		ControlOnOff_SNW controls = Obj ("ControlOnOff_SNW").AddComponent<ControlOnOff_SNW> ();
		controls.joystick = Obj ("joystick");
		controls.fireButton = Obj ("fireButton");
		controls.turnLeftButton = Obj ("turnLeftButton");
		controls.turnRightButton = Obj ("turnRightButton");
		Fill (Obj ("MissionIntro_SNW").AddComponent<MissionIntro_SNW> ());

		//prefabs
		Transform prefabs = Obj ("Prefabs").transform;
		prefabs.gameObject.SetActive (false);
		// A radius of 0 gives the explosion no collider. The nuclear zone gets a 150-unit sphere
		// and the NuclearBomb tag, with time_Destroy set to 2 and 3.
		GameObject explosion = Effect ("explosionEffect", prefabs, 2f, "Untagged", 0f);
		GameObject nuclearZone = Effect ("nuclearDeathZone", prefabs, 3f, "NuclearBomb", 150f);
		GameObject playerLaser = Laser ("PlayerLaser", prefabs, false), enemyLaser = Laser ("EnemyLaser", prefabs, true);
		Ctrl_SpaceCraft_SNW interceptor = Craft ("Interceptor", "Player", prefabs, 0, 3, playerLaser, explosion);
		interceptor.isInterceptor = true;
		Ctrl_SpaceCraft_SNW bomber = Craft ("Bomber", "Player", prefabs, 0, 4, playerLaser, explosion);
		bomber.isBomber = true;
		Ctrl_SpaceCraft_SNW transporter = Craft ("Transporter", "Player", prefabs, 0, 4, playerLaser, explosion);
		transporter.isTransporter = true;
		Ctrl_SpaceCraft_SNW missile = Craft ("Missile", "Player", prefabs, 0, 2, playerLaser, explosion);
		missile.isMissile = true;
		Ctrl_SpaceCraft_SNW nuclearMissile = Craft ("NuclearMissile", "Player", prefabs, 0, 2, playerLaser, explosion);
		nuclearMissile.isMissile = nuclearMissile.isNuclearMissile = true;
		nuclearMissile.nuclearDeathZone = nuclearZone;
		Ctrl_SpaceCraft_SNW enemyInterceptor = Craft ("EnemyInterceptor", "Enemy", prefabs, 0, 3, enemyLaser, explosion);
		enemyInterceptor.isInterceptor = true;
		Ctrl_SpaceCraft_SNW enemyMissile = Craft ("EnemyMissile", "Enemy", prefabs, 0, 2, enemyLaser, explosion);
		enemyMissile.isMissile = true;

		//player's battleship
		Ctrl_SpaceCraft_SNW player = Craft ("PlayerBattleship", "Player", null, 0, 30, playerLaser, explosion);
		player.isPlayerControl = player.isBattleship = player.isMissionPoint = true;
		player.interceptor = interceptor.gameObject;
		player.bomber = bomber.gameObject;
		player.transporter = transporter.gameObject;
		player.missile = missile.gameObject;
		player.nuclearMissile = nuclearMissile.gameObject;
		player.nuclearDeathZone = nuclearZone;
		// axis_View sits 10 above the ship's centre. axis_Look and point_View are nested under it
		// with zero offset, so all three start at that same point.
		player.axis_View = Obj ("axis_View", player.transform, 0, 10, 0).transform;
		player.axis_Look = Obj ("axis_Look", player.axis_View).transform;
		player.point_View = Obj ("point_View", player.axis_Look).transform;
		Obj ("turret_Player", player.transform, 0, 15, 10).AddComponent<Ctrl_ShipTurret_SNW> ().laser = playerLaser;
		Fill (player.gameObject.AddComponent<PlayerControl_SNW> ());

		//enemy's battleship, ahead in the player's view
		Ctrl_SpaceCraft_SNW enemy = Craft ("EnemyBattleship", "Enemy", null, 500, 40, enemyLaser, explosion);
		enemy.isBattleship = enemy.isMissionPoint = true;
		enemy.interceptor = enemyInterceptor.gameObject;
		enemy.missile = enemyMissile.gameObject;
		Obj ("turret_Enemy", enemy.transform, 0, 20, 10).AddComponent<Ctrl_ShipTurret_SNW> ().laser = enemyLaser;

		// Adds an asteroid of radius 20 at x = 300 and a mine of radius 3 at x = -300, both at z =
		// 300. Only the mine gets a script.
		GameObject asteroid = Obj ("Asteroid", null, 300, 0, 300);
		asteroid.tag = "Asteroid";
		asteroid.AddComponent<Collider> ().radius = 20f;
		GameObject mine = Obj ("SpaceMine", null, -300, 0, 300);
		mine.tag = "SpaceMine";
		mine.AddComponent<Collider> ().radius = 3f;
		mine.AddComponent<Ctrl_SpaceMine_SNW> ();
	}

	/// <summary>
	/// size sets the collider radius and places the six marker points one size out along each axis.
	/// The gun points sit half a size to each side at the front, so a size of 30 gives guns at
	/// (-15, 0, 30) and (15, 0, 30).
	/// </summary>
	static Ctrl_SpaceCraft_SNW Craft (string name, string tag, Transform parent, float z, float size, GameObject laser, GameObject explosion) {
		GameObject g = Obj (name, parent, 0, 0, z);
		g.tag = tag;
		g.AddComponent<Collider> ().radius = size;
		Ctrl_SpaceCraft_SNW craft = Fill (g.AddComponent<Ctrl_SpaceCraft_SNW> ());
		craft.isLive = true;
		craft.isEnemy = tag == "Enemy";
		craft.laser = laser;
		craft.explosionEffect = explosion;
		craft.point_Left = Obj ("point_Left", g.transform, -size, 0, 0).transform;
		craft.point_Right = Obj ("point_Right", g.transform, size, 0, 0).transform;
		craft.point_Up = Obj ("point_Up", g.transform, 0, size, 0).transform;
		craft.point_Down = Obj ("point_Down", g.transform, 0, -size, 0).transform;
		craft.point_Front = Obj ("point_Front", g.transform, 0, 0, size).transform;
		craft.point_Behind = Obj ("point_Behind", g.transform, 0, 0, -size).transform;
		craft.point_Gun1 = Obj ("point_Gun1", g.transform, -size * 0.5f, 0, size).transform;
		craft.point_Gun2 = Obj ("point_Gun2", g.transform, size * 0.5f, 0, size).transform;
		return craft;
	}

	static GameObject Laser (string tag, Transform parent, bool isEnemy) {
		GameObject g = Obj (tag, parent);
		g.tag = tag;
		g.AddComponent<Collider> ().radius = 1f;
		g.AddComponent<AudioSource> ();
		Fill (g.AddComponent<Ctrl_Laser_SNW> ()).isEnemy = isEnemy;
		return g;
	}

	static GameObject Effect (string name, Transform parent, float time, string tag, float radius) {
		GameObject g = Obj (name, parent);
		g.tag = tag;
		if (radius > 0) g.AddComponent<Collider> ().radius = radius;
		g.AddComponent<DestroyByTime_SNW> ().time_Destroy = time;
		return g;
	}

	static void MainCamera (GameObject g) {
		g.tag = "MainCamera";
		g.AddComponent<Camera> ();
	}

	static GameObject Obj (string name, Transform parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject g = new GameObject (name);
		// The parent is set before the position because the parent setter keeps the world
		// position. In the other order, (x, y, z) would become a world point; set this way, it is
		// measured from the parent.
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3 (x, y, z);
		return g;
	}

	// blank textures and clips for every one the inspector would have set
	static T Fill<T> (T script) {
		// Fields are looked up on T as written at the call, and only those typed exactly Texture
		// or AudioClip are set. Returning the script lets callers chain, as with soundOn and
		// isEnemy.
		foreach (FieldInfo f in typeof(T).GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			if (f.FieldType == typeof(Texture)) f.SetValue (script, new Texture (f.Name));
			if (f.FieldType == typeof(AudioClip)) f.SetValue (script, new AudioClip (f.Name));
		}
		return script;
	}
}
