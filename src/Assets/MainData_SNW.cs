/*
 * Keeps the player's current mission number across scenes and saves it as JSON in playerInfo.dat
 * under the persistent data path. The first instance to wake becomes the static singleton and
 * loads saved progress, and later copies destroy themselves.
 */
using UnityEngine;
using System.IO;

public class MainData_SNW : MonoBehaviour {

	//mission info
	public int currentMissionNum = 1;

	//singleton
	public static MainData_SNW mainData;

	void Awake () {
		if(mainData == null){
			DontDestroyOnLoad(gameObject);
			mainData = this;
			Load();
		}else if(mainData != this){
			Destroy(gameObject);
		}

	}

	//save
	public void Save(int missionNum){
		MissionData_SNW data = new MissionData_SNW ();

		// Save also updates the in-memory number, so menus see the new value at once.
		currentMissionNum = missionNum;

		data.missionNumInfo_SNW = missionNum;

		File.WriteAllText (Application.persistentDataPath + "/playerInfo.dat", JsonUtility.ToJson (data));
	}

	//load
	public void Load(){
		if (File.Exists (Application.persistentDataPath + "/playerInfo.dat")) {
			MissionData_SNW data = null;
			// JsonUtility throws ArgumentException on malformed JSON. Catching it leaves data
			// null, so the default of 1 stays.
			try {
				data = JsonUtility.FromJson<MissionData_SNW> (File.ReadAllText (Application.persistentDataPath + "/playerInfo.dat"));
			} catch (System.ArgumentException) {
			}

			if (data != null) {
				currentMissionNum = data.missionNumInfo_SNW;
			}
		}
	}

	void Update(){
		//make sure first mission is always playable
		if (currentMissionNum == 0) {
			currentMissionNum = 1;
			Save (currentMissionNum);
		}
		//if F12 is pressed -> reset mission progress
		if (Input.GetKeyDown (KeyCode.F12)) {
			currentMissionNum = 1;
			Save (currentMissionNum);
		}
	}

}

[System.Serializable]
class MissionData_SNW{
	public int missionNumInfo_SNW;
}
