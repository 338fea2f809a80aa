using UnityEngine.StandIn;
using Xunit;

public class CutsceneTests : Game {

	[Fact]
	public void J7_Intro_launches_missiles_every_2_s_fades_its_text_then_loads_mission_1 () {
		Host.Load ("MissionIntroduction_SNW");
		Host.Step ();
		string text = Get<Introduction_SNW> ("Introduction_SNW").str_MissionIntro;
		Assert.True (Shows (text));
		// The extra 0.1 s lets the launch due at 2 s happen before counting.
		Host.Run (2.1f);
		Assert.Equal (1, Count ("introMissile(Clone)"));
		Host.Run (2);
		Assert.Equal (2, Count ("introMissile(Clone)"));
		Host.Run (5);
		Assert.True (Shows (text));
		Host.Run (5);
		Assert.False (Shows (text));
		Assert.Equal ("MissionIntroduction_SNW", Host.scene);
		Host.Run (3);
		Assert.Equal ("Mission_01_SNW", Host.scene);
	}

	[Fact]
	public void J8_Ending_passes_battleships_every_5_s_then_loads_the_main_menu () {
		Host.Load ("MissionEnding_SNW");
		Host.Step ();
		// One battleship is already out right after loading, and the next follows at 5 s.
		Assert.Equal (1, Count ("endingBattleship(Clone)"));
		Host.Run (5.1f);
		Assert.Equal (2, Count ("endingBattleship(Clone)"));
		Host.Run (36);
		Assert.Equal ("MainMenu_SNW", Host.scene);
	}
}
