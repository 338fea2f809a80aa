/*
 * Loops the background music and sets its volume to full or silent every frame from the main
 * client's soundOn flag, so muting follows the menu toggle.
 */
using UnityEngine;

public class MainBGM_SNW : MonoBehaviour {

	public AudioClip clip_BGM;
	private AudioSource source_BGM;

	//client
	private MainClientManager_SNW mainClient;

	// Use this for initialization
	void Start () {
	
		mainClient = GameObject.Find ("MainClientManager_SNW").GetComponent<MainClientManager_SNW> ();

		source_BGM = this.gameObject.GetComponent<AudioSource>();
		source_BGM.clip = clip_BGM;
		source_BGM.loop = true;
		source_BGM.volume = 1.0f;
		source_BGM.Play ();
	}
	
	// Update is called once per frame
	void Update () {
	
		if (mainClient.soundOn) {
			source_BGM.volume = 1.0f;
		} else {
			source_BGM.volume = 0.0f;
		}

	}
}
