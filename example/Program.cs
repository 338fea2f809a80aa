using System;
using UnityEngine.StandIn;

// Starts the game at its main menu and reads the player's commands from standard input.
public static class Program {
	public static void Main () {
		Scenes_SNW.Register ();
		Host.Load ("MainMenu_SNW");
		Host.Step ();
		HostConsole.Run (Console.In, Scenes_SNW.Control);
	}
}
