/*
 * Draws the main menu with immediate-mode GUI and starts play from it. The layout is sized from
 * buttonSize, which is a fifth of the screen height. The saved mission number from MainData_SNW
 * decides whether Continue appears and which scene it loads. Any start button hides the menu, sets
 * missionStarted and turns soundOn off before loading.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainClientManager_SNW : MonoBehaviour {

	public Texture image_MainTitle;
	public Texture image_ContinueButton;
	public Texture image_Campaign;
	public Texture image_Exit;
	public Texture image_SoundOn;
	public Texture image_SoundOff;

	public bool missionStarted;

	//data
	private MainData_SNW mainData;

	//button
	private GUIStyle styleButton;

	/// <summary>
	/// Screen positions below use integer maths on Screen.height. At 1080 pixels, buttonSize is 216
	/// and 1080 * 14 / 15 is 1008, so the campaign button spans 792 to 1008 vertically.
	/// </summary>
	private float buttonSize = Screen.height * 0.2f;


	public bool soundOn;

	private bool hideClientUI;


	void Awake(){
		mainData = GameObject.Find ("MainData_SNW").GetComponent<MainData_SNW> ();

		Init_GUI ();
	}

	void Init_GUI(){
		styleButton = new GUIStyle ();
		styleButton.richText = true;
		styleButton.fontSize = Screen.height / 35;
		styleButton.normal.textColor = Color.white;
		styleButton.fontStyle = FontStyle.Bold;

	}

	void OnGUI(){

		if (!hideClientUI) {

			//main title
			GUI.Label (new Rect (Screen.width * 0.5f - buttonSize * 1.5f, Screen.height * 0.013f, buttonSize*3.0f, buttonSize*3.0f), image_MainTitle, styleButton);

			//buttons
			//continue button
			if (mainData.currentMissionNum != 1 && mainData.currentMissionNum != 0) {
				// Continue is offered only when saved progress is past the first mission, since 0
				// and 1 both mean there is nothing to continue.
				if (GUI.Button (new Rect (Screen.width * 0.5f - buttonSize, Screen.height * 12 / 15 - buttonSize, buttonSize * 2.0f, buttonSize), image_ContinueButton, styleButton)) {

					hideClientUI = true;
					missionStarted = true;
					soundOn = false;
					LoadMission ();
				}
			}

			//campaign button
			if (GUI.Button (new Rect (Screen.width * 0.5f - buttonSize, Screen.height * 14 / 15 - buttonSize, buttonSize * 2.0f, buttonSize), image_Campaign, styleButton)) {

				hideClientUI = true;
				missionStarted = true;
				soundOn = false;
				// Campaign restarts from mission 1 in memory only and opens the introduction
				// scene.
				mainData.currentMissionNum = 1;
				SceneManager.LoadScene ("MissionIntroduction_SNW");
			}

			//exit button
			if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor) {
				if (GUI.Button (new Rect (Screen.width * 14 / 15 - buttonSize *0.5f, Screen.height * 14 / 15 - buttonSize * 0.5f, buttonSize * 0.5f, buttonSize * 0.5f), image_Exit, styleButton)) {
					if (!Application.isEditor) {
						System.Diagnostics.Process.GetCurrentProcess ().Kill ();
					}
				}
			}

			// The sound on and off buttons share one rect. Each is drawn when soundOn matches it,
			// and a click flips the flag.
			if (soundOn) {
				if (GUI.Button (new Rect (Screen.width / 15 - buttonSize * 0.25f, Screen.height * 14 / 15 - buttonSize * 0.5f, buttonSize * 0.5f, buttonSize * 0.5f), image_SoundOn, styleButton)) {
					soundOn = false;
				}
			}

			if (!soundOn) {
				if (GUI.Button (new Rect (Screen.width / 15 - buttonSize * 0.25f, Screen.height * 14 / 15 - buttonSize * 0.5f, buttonSize * 0.5f, buttonSize * 0.5f), image_SoundOff, styleButton)) {
					soundOn = true;
				}
			}
		}
	}

	void LoadMission(){
		// Missions 1 to 15 each map to one scene, with 1 going to the introduction. Any other
		// number loads nothing.
		if (mainData.currentMissionNum == 1) {
			SceneManager.LoadScene ("MissionIntroduction_SNW");
		}
		if (mainData.currentMissionNum == 2) {
			SceneManager.LoadScene ("Mission_02_SNW");
		}
		if (mainData.currentMissionNum == 3) {
			SceneManager.LoadScene ("Mission_03_SNW");
		}
		if (mainData.currentMissionNum == 4) {
			SceneManager.LoadScene ("Mission_04_SNW");
		}
		if (mainData.currentMissionNum == 5) {
			SceneManager.LoadScene ("Mission_05_SNW");
		}
		if (mainData.currentMissionNum == 6) {
			SceneManager.LoadScene ("Mission_06_SNW");
		}
		if (mainData.currentMissionNum == 7) {
			SceneManager.LoadScene ("Mission_07_SNW");
		}
		if (mainData.currentMissionNum == 8) {
			SceneManager.LoadScene ("Mission_08_SNW");
		}
		if (mainData.currentMissionNum == 9) {
			SceneManager.LoadScene ("Mission_09_SNW");
		}
		if (mainData.currentMissionNum == 10) {
			SceneManager.LoadScene ("Mission_10_SNW");
		}
		if (mainData.currentMissionNum == 11) {
			SceneManager.LoadScene ("Mission_11_SNW");
		}
		if (mainData.currentMissionNum == 12) {
			SceneManager.LoadScene ("Mission_12_SNW");
		}
		if (mainData.currentMissionNum == 13) {
			SceneManager.LoadScene ("Mission_13_SNW");
		}
		if (mainData.currentMissionNum == 14) {
			SceneManager.LoadScene ("Mission_14_SNW");
		}
		if (mainData.currentMissionNum == 15) {
			SceneManager.LoadScene ("Mission_15_SNW");
		}
	}
}
