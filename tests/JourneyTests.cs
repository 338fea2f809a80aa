using System.IO;
using UnityEngine.StandIn;
using Xunit;

public class JourneyTests : Game {

	static void Type (string lines) => HostConsole.Run (new StringReader (lines), Scenes_SNW.Control);

	[Fact]
	public void A_player_plays_from_the_menu_through_mission_1_and_continues_at_mission_2_next_start () {
		Host.Load ("MainMenu_SNW");
		Type ("click image_Campaign\nwait 17");
		Assert.Equal ("Mission_01_SNW", Host.scene);
		Type ("wait 5.5");
		Assert.True (Shows ("image_Aim"));
		Type ("hold fire\nwait 25");
		Assert.True (Shows ("image_Victory"));
		Type ("click image_ConfirmButton");
		Assert.Equal ("Mission_02_SNW", Host.scene);
		// Restarts the host while the save folder stays, so Continue can only come from the
		// progress saved by Confirm.
		Host.Reset (2);
		Host.Load ("MainMenu_SNW");
		Host.Step ();
		Assert.True (Shows ("image_ContinueButton"));
	}
}
