using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class MissionTests : Game {

	[Fact]
	public void J9_Mission_title_fades_controls_appear_after_5_s_and_the_HUD_once_ready () {
		Host.Load ("Mission_03_SNW");
		Host.Step ();
		ControlOnOff_SNW controls = Get<ControlOnOff_SNW> ("ControlOnOff_SNW");
		Assert.True (Shows ("Mission 3: A Containment Offensive"));
		// 4.8 s and 5.2 s bracket the 5 s at which the controls appear.
		Host.Run (4.8f);
		Assert.False (controls.fireButton.activeSelf || controls.joystick.activeSelf);
		Assert.False (Shows ("image_Aim"));
		Host.Run (0.4f);
		Assert.True (controls.fireButton.activeSelf && controls.joystick.activeSelf && controls.turnLeftButton.activeSelf);
		Assert.True (Shows ("image_Aim") && Shows ("button_GenInterceptor") && Shows ("10"));
		// The title is still drawn at 8.2 s and is gone by 14.2 s.
		Host.Run (3);
		Assert.True (Shows ("Mission 3: A Containment Offensive"));
		Host.Run (6);
		Assert.False (Shows ("Mission 3: A Containment Offensive"));
	}

	[Fact]
	public void J10_Menu_pauses_returns_restarts_and_goes_home () {
		Host.Load ("Mission_01_SNW");
		Host.Run (5.5f);
		ControlOnOff_SNW controls = Get<ControlOnOff_SNW> ("ControlOnOff_SNW");
		Click ("image_Menu");
		Host.Step ();
		Assert.Equal (0f, Time.timeScale);
		Assert.False (controls.fireButton.activeSelf);
		Click ("image_ReturnButton");
		Host.Step ();
		Assert.Equal (1f, Time.timeScale);
		Assert.True (controls.fireButton.activeSelf);
		Click ("image_Menu");
		MissionManager_SNW before = Get<MissionManager_SNW> ("MissionManager_SNW");
		Click ("image_RestartButton");
		Assert.Equal ("Mission_01_SNW", Host.scene);
		// Restart loads the scene afresh, so a new manager replaces the old one.
		Assert.NotSame (before, Get<MissionManager_SNW> ("MissionManager_SNW"));
		Host.Step ();
		// The time scale is back to 1 even though the menu had set it to 0.
		Assert.Equal (1f, Time.timeScale);
		Click ("image_Menu");
		Click ("image_HomeButton");
		Host.Step ();
		Assert.Equal ("MainMenu_SNW", Host.scene);
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void Game_time_stands_still_while_the_menu_is_open () {
		Host.Load ("Mission_01_SNW");
		Host.Run (1);
		Transform enemy = GameObject.Find ("EnemyBattleship").transform;
		Click ("image_Menu");
		Host.Step ();
		Vector3 at = enemy.position;
		Host.Run (10);
		Assert.Equal (at, enemy.position);
		Assert.False (Get<MissionManager_SNW> ("MissionManager_SNW").readyMSI);
		Click ("image_ReturnButton");
		Host.Run (3.5f);
		// Only unpaused time counts. 1 s before the menu plus 3.5 s is 4.5 s, which is not ready,
		// and 1 s more makes 5.5 s, which is ready.
		Assert.False (Get<MissionManager_SNW> ("MissionManager_SNW").readyMSI);
		Host.Run (1);
		Assert.True (Get<MissionManager_SNW> ("MissionManager_SNW").readyMSI);
	}

	[Fact]
	public void J11_Destroying_the_enemy_flagship_wins_once_ready_and_Confirm_saves_the_next_mission () {
		Host.Load ("Mission_01_SNW");
		Host.Step ();
		MissionManager_SNW manager = Get<MissionManager_SNW> ("MissionManager_SNW");
		Get<Ctrl_SpaceCraft_SNW> ("EnemyBattleship").HP_SpaceCraft = 0;
		Host.Run (1);
		Assert.Equal (0, manager.missionPoints_Enemy);
		Assert.False (manager.missionFinished);
		// Victory waits for readiness. At 1 s the enemy has no points yet the mission is still
		// open, and at 5.5 s it is finished.
		Host.Run (4.5f);
		Assert.True (manager.missionFinished);
		Assert.Equal (1, manager.missionStatus);
		Assert.True (Shows ("image_Victory"));
		Click ("image_ConfirmButton");
		Assert.Equal ("Mission_02_SNW", Host.scene);
		Assert.Equal ("{\"missionNumInfo_SNW\":2}", Saved);
	}

	// the Confirm button grows to its full size over 0.4 s
	static float ConfirmWidth (float seconds = 0) {
		Host.Run (seconds);
		return Host.drawn.First (d => d.what == "image_ConfirmButton").rect.width;
	}

	[Fact]
	public void J11_Losing_the_flagship_is_a_defeat_and_F9_F10_decide_the_mission () {
		Host.Load ("Mission_01_SNW");
		Host.Step ();
		Get<Ctrl_SpaceCraft_SNW> ("PlayerBattleship").HP_SpaceCraft = 0;
		// Defeat also waits. The mission is still open at 4.8 s and decided by 5.3 s.
		Host.Run (4.8f);
		Assert.False (Get<MissionManager_SNW> ("MissionManager_SNW").missionFinished);
		Host.Run (0.5f);
		Assert.Equal (-1, Get<MissionManager_SNW> ("MissionManager_SNW").missionStatus);
		Assert.True (Shows ("image_Defeat"));
		float growing = ConfirmWidth (), full = ConfirmWidth (0.2f);
		// The width must grow between the first two reads and stay put between the last two.
		Assert.True (growing < full && full == ConfirmWidth (0.2f));
		Click ("image_ConfirmButton");
		Assert.Equal ("MainMenu_SNW", Host.scene);

		Host.Load ("Mission_15_SNW");
		Host.Press (KeyCode.F9);
		Host.Step ();
		Assert.True (Shows ("image_Victory"));
		Click ("image_ConfirmButton");
		Assert.Equal ("MissionEnding_SNW", Host.scene);
		// Mission 15 leads to the ending, and the saved progress stays at 15.
		Assert.Equal ("{\"missionNumInfo_SNW\":15}", Saved);

		Host.Load ("Mission_07_SNW");
		Host.Press (KeyCode.F10);
		Host.Step ();
		Assert.True (Shows ("image_Defeat"));
	}
}
