using UnityEngine;

public class IntroMissile_SNW : MonoBehaviour {

	public bool isBattleship;

	void Awake(){

		if (isBattleship) {
			// Runs in Awake, so each battleship is scattered up to 50 units in x and y before it
			// first moves.
			transform.position += new Vector3(Random.Range (-50.0f, 50.0f), Random.Range (-50.0f, 50.0f), 0.0f);
		}

	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Moves 50 times deltaTime forward per frame, about 0.83 units at 60 fps.
		transform.position = Vector3.Lerp (transform.position, transform.TransformPoint (Vector3.forward * 10.0f), Time.deltaTime * 5.0f);

	}
}
