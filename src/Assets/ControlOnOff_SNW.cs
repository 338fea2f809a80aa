/*
 * Keeps the on-screen joystick, fire and turn buttons hidden for the first five seconds of a
 * scene, then shows or hides all four together every frame. Start finds the mission manager and
 * mission client by object name and schedules ActivateControllers. Once that flag is set, Update
 * reads the manager's missionFinished flag and the client's menuOn flag. A finished mission takes
 * priority over an open menu.
 */
using UnityEngine;

public class ControlOnOff_SNW : MonoBehaviour {

	public GameObject joystick;
	public GameObject fireButton;
	public GameObject turnLeftButton;
	public GameObject turnRightButton;

	private MissionClientManager_SNW missionClient;
	private MissionManager_SNW missionManager;

	private bool activateController;

	// Use this for initialization
	void Start () {
		missionClient = GameObject.Find ("MissionClientManager_SNW").GetComponent<MissionClientManager_SNW> ();
		missionManager = GameObject.Find ("MissionManager_SNW").GetComponent<MissionManager_SNW> ();

		joystick.SetActive (false);
		fireButton.SetActive (false);
		turnLeftButton.SetActive (false);
		turnRightButton.SetActive (false);

		// The string must match the method name exactly, and until that method runs Update changes
		// nothing, so the controls stay hidden.
		Invoke ("ActivateControllers", 5.0f);
	}
	
	void ActivateControllers(){
		activateController = true;
	}
	// Update is called once per frame
	void Update () {

		if (activateController) {
			if (missionManager.missionFinished) {	//if mission finished
				// The activeSelf checks skip SetActive when the state already matches, so objects
				// are not re-toggled every frame.
				if (joystick.activeSelf) {
					joystick.SetActive (false);
				}

				if (fireButton.activeSelf) {
					fireButton.SetActive (false);
				}

				if (turnLeftButton.activeSelf) {
					turnLeftButton.SetActive (false);
				}

				if (turnRightButton.activeSelf) {
					turnRightButton.SetActive (false);
				}
			} else if (missionClient.menuOn) {	//if menu opened
				if (joystick.activeSelf) {
					joystick.SetActive (false);
				}

				if (fireButton.activeSelf) {
					fireButton.SetActive (false);
				}

				if (turnLeftButton.activeSelf) {
					turnLeftButton.SetActive (false);
				}

				if (turnRightButton.activeSelf) {
					turnRightButton.SetActive (false);
				}
			} else {	//default
				if (!joystick.activeSelf) {
					joystick.SetActive (true);
				}

				if (!fireButton.activeSelf) {
					fireButton.SetActive (true);
				}

				if (!turnLeftButton.activeSelf) {
					turnLeftButton.SetActive (true);
				}

				if (!turnRightButton.activeSelf) {
					turnRightButton.SetActive (true);
				}
			}
		}
	}
}
