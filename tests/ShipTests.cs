using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class ShipTests : Game {
	Ctrl_SpaceCraft_SNW player, enemy;
	MissionManager_SNW manager;
	SpaceCommander_SNW commander;

	void Mission (float seconds) {
		Host.Load ("Mission_01_SNW");
		Host.Run (seconds);
		player = Get<Ctrl_SpaceCraft_SNW> ("PlayerBattleship");
		enemy = Get<Ctrl_SpaceCraft_SNW> ("EnemyBattleship");
		manager = Get<MissionManager_SNW> ("MissionManager_SNW");
		commander = Get<SpaceCommander_SNW> ("SpaceCommander_SNW");
	}

	static void Control (params string[] words) => Assert.True (Scenes_SNW.Control (words));

	[Fact]
	public void J12_Player_fires_turns_and_looks_round_with_the_controls_and_the_camera_follows () {
		Mission (1);
		Control ("hold", "fire");
		// Fire held before the controls are ready has no effect, so it is held again later.
		Assert.False (player.gunfireOn);
		Host.Run (4.5f);
		Control ("hold", "fire");
		// 7 to 9 shots in 1 s is about 8 a second.
		Assert.InRange (Shots ("PlayerLaser(Clone)", player.axis_View, 1), 7, 9);
		Control ("release", "fire");
		Assert.Equal (0, Shots ("PlayerLaser(Clone)", player.axis_View, 1));
		Control ("hold", "left");
		Host.Run (1);
		// Euler angles wrap at 360. 1 s left gives about 345, or 15 degrees a second, and 2 s
		// right from there gives 345 + 30 = 375, read as 15.
		Assert.InRange (player.transform.eulerAngles.y, 344, 346);
		Control ("release", "left");
		Control ("hold", "right");
		Host.Run (2);
		Assert.InRange (player.transform.eulerAngles.y, 14, 16);
		Control ("release", "right");
		Control ("stick", "1", "0");
		Host.Run (0.5f);
		Control ("stick", "0", "0");
		// The stick held fully right for 0.5 s turns the view by 20 to 26 degrees.
		Assert.InRange (player.axis_View.localEulerAngles.y, 20, 26);
		Host.Hold (KeyCode.UpArrow);
		Host.Run (0.5f);
		Host.Release (KeyCode.UpArrow);
		// Holding Up for 0.5 s pitches the look axis by 16 to 18 degrees, read as 342 to 344 after
		// wrapping.
		Assert.InRange (player.axis_Look.localEulerAngles.x, 342, 344);
		Host.Run (2);
		Transform view = GameObject.Find ("MissionView_SNW").transform;
		Assert.True (Vector3.Angle (view.forward, player.point_View.forward) < 1);
	}

	[Fact]
	public void J13_Launch_spawns_the_picked_unit_below_the_ship_and_lowers_its_stock () {
		Mission (5.5f);
		foreach (string unit in new[] { "Interceptor", "Bomber", "Transporter", "Missile", "NuclearMissile" }) {
			Click ("button_Gen" + unit);
			Click ("button_Launch");
			Transform launched = GameObject.Find (unit + "(Clone)").transform;
			// The unit appears 10 units below the ship along the ship's own up axis.
			Assert.True (Vector3.Distance (launched.position, player.transform.TransformPoint (Vector3.up * -10)) < 0.5f);
		}
		// Each launch lowered its stock by one, and the nuclear missile stock is now empty.
		Assert.Equal (new[] { 9, 4, 4, 9, 0 }, new[] { manager.num_Interceptor, manager.num_Bomber, manager.num_Transporter, manager.num_Missile, manager.num_NuclearMissile });
		Click ("button_Cancel");
		Host.Step ();
		Assert.False (Shows ("button_Launch"));
		Assert.True (Shows ("image_Aim"));
	}

	[Fact]
	public void Nothing_launches_with_an_empty_stock_or_50_player_units () {
		Mission (5.5f);
		Click ("button_GenNuclearMissile");
		Click ("button_Launch");
		Click ("button_Launch");
		Assert.Equal (1, Count ("NuclearMissile(Clone)"));
		Assert.Equal (0, manager.num_NuclearMissile);
		Assert.False (Shows ("0"));
		Click ("button_GenInterceptor");
		// At 50 player units the launch is refused, and the stock stays at 10.
		commander.total_Player = 50;
		Click ("button_Launch");
		Assert.Equal (0, Count ("Interceptor(Clone)"));
		Assert.Equal (10, manager.num_Interceptor);
	}

	[Fact]
	public void J14_Picked_target_is_in_view_and_launched_units_take_it () {
		Mission (8);
		Click ("button_GenInterceptor");
		// By 8 s a second enemy craft with ID 2 is up, so Previous leaves the flagship and Next
		// returns to it.
		Click ("button_SelectPrevious");
		Assert.Equal (2, commander.select_TargetID);
		Click ("button_SelectNext");
		Assert.Equal (enemy.ID_SpaceCraft, commander.select_TargetID);
		Host.Step ();
		Transform view = GameObject.Find ("MissionView_SNW").transform;
		Assert.True (Vector3.Angle (view.forward, enemy.transform.position - view.position) < 0.5f);
		Click ("button_Launch");
		Host.Step ();
		Ctrl_SpaceCraft_SNW unit = Get<Ctrl_SpaceCraft_SNW> ("Interceptor(Clone)");
		Assert.Equal (enemy.ID_SpaceCraft, commander.myAirTargetID_Player[unit.ID_SpaceCraft]);
	}

	[Fact]
	public void Target_choice_wraps_round_live_enemies_and_ids_stop_at_50 () {
		Mission (0);
		Host.Step ();
		// Slot 9 is on but not live, so selection skips it. Slot 7 counts, and Next from 7 wraps
		// back to 1.
		commander.unitOn_Enemy[7] = commander.isLive_Enemy[7] = true;
		commander.unitOn_Enemy[9] = true;
		commander.select_TargetID = 1;
		Assert.Equal (7, commander.Select_NextAirTarget_Player ());
		commander.select_TargetID = 7;
		Assert.Equal (1, commander.Select_NextAirTarget_Player ());
		commander.select_TargetID = 1;
		Assert.Equal (7, commander.Select_PreviousAirTarget_Player ());
		// Each call hands out the next free ID from 2 to 50, and once all are taken it returns 0.
		for (int i = 2; i <= 50; i++) Assert.Equal (i, commander.Get_UnregisteredID_Player ());
		Assert.Equal (0, commander.Get_UnregisteredID_Player ());
	}

	[Fact]
	public void J15_Crafts_register_find_targets_fly_at_them_fire_and_missiles_expire () {
		Mission (0);
		Host.Step ();
		Assert.Equal (1, commander.total_Enemy);
		Assert.Equal (new[] { 2, 2 }, new[] { commander.type_Player[player.ID_SpaceCraft], commander.type_Enemy[enemy.ID_SpaceCraft] });
		Assert.True (commander.haveOwnTarget_Player[player.ID_SpaceCraft] && commander.haveOwnTarget_Enemy[enemy.ID_SpaceCraft]);
		Host.Run (7.5f);
		Ctrl_SpaceCraft_SNW interceptor = Get<Ctrl_SpaceCraft_SNW> ("EnemyInterceptor(Clone)");
		Assert.Equal (2, commander.total_Enemy);
		float far = Vector3.Distance (interceptor.transform.position, player.transform.position);
		Host.Run (4);
		Assert.Equal (player.ID_SpaceCraft, commander.myAirTargetID_Enemy[interceptor.ID_SpaceCraft]);
		Assert.True (Vector3.Distance (interceptor.transform.position, player.transform.position) < far - 100);
		Assert.True (Shots ("EnemyLaser(Clone)", interceptor.transform, 2) > 0);
		Host.Run (1.6f);
		Ctrl_SpaceCraft_SNW missile = Get<Ctrl_SpaceCraft_SNW> ("EnemyMissile(Clone)");
		Assert.Equal (1, Count ("Missile(Clone)"));
		// It is moved far off so that nothing hits it and only its lifetime removes it.
		missile.transform.position = new Vector3 (0, 8000, 0);
		Host.Run (29);
		Assert.True (missile.isLive);
		// Still live 29 s after the move, and gone 1.2 s later.
		Host.Run (1.2f);
		Assert.True (missile == null);
	}

	[Fact]
	public void J16_Lasers_rams_asteroids_mines_and_the_nuclear_zone_do_damage_until_the_craft_explodes () {
		Mission (0);
		Host.Step ();
		int hp = enemy.HP_SpaceCraft;
		// Placed 45 units short of the enemy on z, the laser hits within two frames for 10 damage
		// and is removed.
		Object.Instantiate (player.laser, enemy.transform.position - new Vector3 (0, 0, 45), Quaternion.identity);
		Host.Step (2);
		Assert.Equal (hp - 10, enemy.HP_SpaceCraft);
		Assert.Equal (0, Count ("PlayerLaser(Clone)"));
		GameObject missed = Object.Instantiate (player.laser, new Vector3 (0, 1000, 0), Quaternion.identity);
		player.transform.position = GameObject.Find ("Asteroid").transform.position;
		Host.Step ();
		// The player flagship starts at 2550 HP. The asteroid takes 50, the mine 50 more and the
		// ramming interceptor 1.
		Assert.Equal (2550 - 50, player.HP_SpaceCraft);
		player.transform.position = GameObject.Find ("SpaceMine").transform.position;
		Host.Step ();
		Assert.Equal (2550 - 100, player.HP_SpaceCraft);
		Object.Instantiate (enemy.interceptor, player.transform.position, Quaternion.identity);
		Host.Step (2);
		Assert.Equal (2550 - 101, player.HP_SpaceCraft);
		Assert.False (Get<Ctrl_SpaceCraft_SNW> ("EnemyInterceptor(Clone)").isLive);
		// The rammer dies and is unregistered, leaving the flagship as the only enemy.
		Assert.Equal (1, commander.total_Enemy);
		Host.Run (3.5f);
		// The laser that hit nothing has expired by now.
		Assert.True (missed == null);
		Assert.Equal (0, Count ("EnemyInterceptor(Clone)"));
		Assert.Equal (1, Count ("explosionEffect(Clone)"));
		Object.Instantiate (player.nuclearDeathZone, enemy.transform.position, Quaternion.identity);
		Host.Step (2);
		Assert.False (enemy.isLive);
		Assert.Equal (0, manager.missionPoints_Enemy);
		Assert.False (commander.isLive_Enemy[enemy.ID_SpaceCraft]);
		Assert.True (Count ("explosionEffect(Clone)") >= 4);
		Host.Run (3.1f);
		Assert.Equal (0, Count ("nuclearDeathZone(Clone)"));
	}

	[Fact]
	public void J17_HUD_marks_crafts_labels_enemies_shows_battleship_HP_and_warns_of_missiles () {
		Mission (7.5f);
		Assert.True (Shows ("image_TargetIndicator") && Shows ("Enemy"));
		Assert.True (Shows (enemy.HP_SpaceCraft.ToString ()) && Shows (player.HP_SpaceCraft.ToString ()));
		Assert.False (Shows ("image_SpaceCraftEdge") || Shows ("Warning: Enemy Missile"));
		Get<Ctrl_SpaceCraft_SNW> ("EnemyInterceptor(Clone)").transform.position = new Vector3 (0, 50, -600);
		Host.Step ();
		Assert.True (Shows ("image_SpaceCraftEdge"));
		GameObject missile = Object.Instantiate (enemy.missile, new Vector3 (0, 0, 800), Quaternion.identity);
		Host.Run (2);
		Assert.True (Shows ("Warning: Enemy Missile"));
		Object.Destroy (missile);
		Host.Run (3.1f);
		Assert.False (Shows ("Warning: Enemy Missile"));
	}

	[Fact]
	public void J18_Turrets_fire_at_their_ship_target_and_stop_without_one_or_when_the_ship_is_dead () {
		Mission (0);
		Transform playerTurret = GameObject.Find ("turret_Player").transform, enemyTurret = GameObject.Find ("turret_Enemy").transform;
		// 2 to 3 shots in 3 s, each within 1 degree of the target ship.
		Assert.InRange (Shots ("PlayerLaser(Clone)", playerTurret, 3, enemy.transform), 2, 3);
		Assert.InRange (Shots ("EnemyLaser(Clone)", enemyTurret, 3, player.transform), 2, 3);
		enemy.HP_SpaceCraft = 0;
		Host.Step ();
		// With the enemy flagship dead, its turret stops and the player's turret has no target
		// left.
		Assert.Equal (0, Shots ("EnemyLaser(Clone)", enemyTurret, 3) + Shots ("PlayerLaser(Clone)", playerTurret, 3));
	}
}
