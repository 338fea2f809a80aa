/*
 * Drives the missile launches of the intro scene and the battleship flyovers of the ending scene,
 * chosen by the two inspector flags, and then loads the next scene. Each effect keeps its own
 * timer and counter. On each tick it spawns one prefab at a randomly chosen one of the three
 * launch points.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroManager_SNW : MonoBehaviour {

	public bool isIntroScene;
	public bool isEndingScene;

	public Transform point_Missile1;
	public Transform point_Missile2;
	public Transform point_Missile3;
	public GameObject introMissile;
	public GameObject endingBattleship;

	private float time_Missile;
	private int count_Missile;
	private float wait_Missile = 2.0f;

	/// <summary>
	/// Starting the timer at the wait value makes the first battleship appear on the very first
	/// frame.
	/// </summary>
	private float time_Battleship = 5.0f;
	private int count_Battleship;
	private float wait_Battleship = 5.0f;

	// Use this for initialization
	void Start () {
	
	}

	void MissileLaunchEffect(){

		time_Missile += Time.deltaTime;
		if (time_Missile > wait_Missile) {
			if (count_Missile < 12) {
				// Random.Range with integers excludes the upper bound, so i is 1, 2 or 3.
				int i = Random.Range (1, 4);

				if(i == 1)
					Instantiate (introMissile, point_Missile1.position, point_Missile1.rotation);
				if(i == 2)
					Instantiate (introMissile, point_Missile2.position, point_Missile2.rotation);
				if(i == 3)
					Instantiate (introMissile, point_Missile3.position, point_Missile3.rotation);
			}
				
			count_Missile += 1;
			time_Missile = 0.0f;

		}

		// With a 2 s wait, the eighth tick raises the count to 8, so the first mission loads after
		// about 16 seconds.
		if (count_Missile > 7) {
			SceneManager.LoadScene ("Mission_01_SNW");
		}
	}

	void BattleshipLaunchEffect(){

		time_Battleship += Time.deltaTime;
		if (time_Battleship > wait_Battleship) {
			if (count_Battleship < 12) {
				int i = Random.Range (1, 4);

				if(i == 1)
					Instantiate (endingBattleship, point_Missile1.position, point_Missile1.rotation);
				if(i == 2)
					Instantiate (endingBattleship, point_Missile2.position, point_Missile2.rotation);
				if(i == 3)
					Instantiate (endingBattleship, point_Missile3.position, point_Missile3.rotation);
			}

			count_Battleship += 1;
			time_Battleship = 0.0f;

		}

		// Battleships spawn at about 0, 5, … 40 seconds. The ninth tick makes the count 9, which
		// returns to the main menu.
		if (count_Battleship > 8) {

			SceneManager.LoadScene ("MainMenu_SNW");

		}
	}

	// Update is called once per frame
	void Update () {
	
		if (isIntroScene) {
			MissileLaunchEffect ();
		}

		if (isEndingScene) {
			BattleshipLaunchEffect ();
		}
			
	}
}
