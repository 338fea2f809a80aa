using System;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class MenuTests : Game {

	[Fact]
	public void J1_Campaign_starts_a_new_campaign_at_the_introduction () {
		// Campaign begins at mission 1 even with mission 6 saved.
		Saved = "{\"missionNumInfo_SNW\":6}";
		Host.Load ("MainMenu_SNW");
		Host.Step ();
		Assert.True (Shows ("image_MainTitle"));
		Click ("image_Campaign");
		Assert.Equal ("MissionIntroduction_SNW", Host.scene);
		Assert.Equal (1, Get<MainData_SNW> ("MainData_SNW").currentMissionNum);
	}

	[Fact]
	public void J2_Continue_shows_only_for_saved_progress_and_loads_that_mission () {
		Host.Load ("MainMenu_SNW");
		Host.Step ();
		Assert.False (Shows ("image_ContinueButton"));
		Saved = "{\"missionNumInfo_SNW\":4}";
		// The file is written after the first load, so the host restarts for the menu to read it.
		Host.Reset (1);
		Host.Load ("MainMenu_SNW");
		Host.Step ();
		Click ("image_ContinueButton");
		Assert.Equal ("Mission_04_SNW", Host.scene);
	}

	[Fact]
	public void J3_Sound_button_turns_the_music_off_and_on () {
		Host.Load ("MainMenu_SNW");
		Host.Step ();
		Assert.Equal (1f, Assert.Single (Host.Playing ()).volume);
		Click ("image_SoundOn");
		Host.Step ();
		Assert.Equal (0f, Assert.Single (Host.Playing ()).volume);
		Click ("image_SoundOff");
		Host.Step ();
		Assert.Equal (1f, Assert.Single (Host.Playing ()).volume);
	}

	[Theory]
	[InlineData ("Android", true)]
	[InlineData ("LinuxPlayer", false)]
	public void J4_Exit_buttons_are_drawn_only_on_Android (string platform, bool shown) {
		// Set before loading, and the Game constructor clears it for the next test.
		Environment.SetEnvironmentVariable ("UNITY_PLATFORM", platform);
		Host.Load ("MainMenu_SNW");
		Host.Step ();
		Assert.Equal (shown, Shows ("image_Exit"));
		Host.Load ("Mission_01_SNW");
		Host.Step ();
		Click ("image_Menu");
		Host.Step ();
		Assert.Equal (shown, Shows ("image_ExitButton"));
	}

	[Fact]
	public void J5_Progress_is_loaded_kept_across_scenes_and_reset_by_F12 () {
		Saved = "{\"missionNumInfo_SNW\":9}";
		Host.Load ("MainMenu_SNW");
		Host.Step ();
		MainData_SNW data = Get<MainData_SNW> ("MainData_SNW");
		Assert.Equal (9, data.currentMissionNum);
		Click ("image_ContinueButton");
		Host.Step ();
		Assert.Equal ("Mission_09_SNW", Host.scene);
		Assert.Equal (1, Count ("MainData_SNW"));
		// The same MainData_SNW object survives the scene change, with no second copy.
		Assert.Same (data, Get<MainData_SNW> ("MainData_SNW"));
		Host.Press (KeyCode.F12);
		// F12 resets both the object and the file to mission 1.
		Assert.Equal (1, data.currentMissionNum);
		Assert.Equal ("{\"missionNumInfo_SNW\":1}", Saved);
	}

	[Fact]
	public void J6_Backdrop_ships_are_placed_at_random_fly_forward_and_go_after_60_s () {
		Host.Load ("MainMenu_SNW");
		Host.Step ();
		Transform ship = GameObject.Find ("MainSpaceCraft1").transform;
		Vector3 placed = ship.position;
		Assert.NotEqual (new Vector3 (0, 0, 100), placed);
		Host.Run (1);
		Assert.True (ship.position.z > placed.z + 100);
		// 1 s plus 59.1 s passes the 60 s mark.
		Host.Run (59.1f);
		Assert.Equal (0, Count ("MainSpaceCraft1"));
	}

	[Fact]
	public void Damaged_or_zero_progress_starts_at_mission_1 () {
		// Truncated JSON must not stop the menu, which falls back to mission 1.
		Saved = "{\"missionNumInfo_SNW\":";
		Host.Load ("MainMenu_SNW");
		Host.Step ();
		Assert.Equal (1, Get<MainData_SNW> ("MainData_SNW").currentMissionNum);
		Saved = "{\"missionNumInfo_SNW\":0}";
		Host.Reset (1);
		Host.Load ("MainMenu_SNW");
		// Two frames pass so the check sees the zero replaced by 1 both in memory and in the file.
		Host.Step (2);
		Assert.Equal (1, Get<MainData_SNW> ("MainData_SNW").currentMissionNum);
		Assert.Equal ("{\"missionNumInfo_SNW\":1}", Saved);
	}
}
