/*
 * Moves a fired laser bolt forward and plays its sound once. The bolt is removed after 3.5
 * seconds, or earlier when it enters the trigger of an opposing-side ship, an asteroid or a space
 * mine.
 */
using UnityEngine;

public class Ctrl_Laser_SNW : MonoBehaviour {

	public bool isEnemy;
	private Transform m_transform;

	//audio
	public AudioClip clip_Laser;
	private AudioSource source_Laser;

	// Use this for initialization
	void Start () {
		
		//audio
		source_Laser = this.gameObject.GetComponent<AudioSource>();
		source_Laser.clip = clip_Laser;
		source_Laser.volume = Random.Range (0.02f, 0.04f);
		source_Laser.loop = false;
		source_Laser.Play ();

		m_transform = transform;
		// Adds up to 3 degrees of random pitch and yaw, so repeated shots spread slightly.
		m_transform.localEulerAngles += new Vector3 (Random.Range (-3.0f, 3.0f), Random.Range (-3.0f, 3.0f), 0.0f);

		Destroy (this.gameObject, 3.5f);
	}

	void OnTriggerEnter(Collider other){
		
		if (!isEnemy) {
			if (other.gameObject.CompareTag ("Enemy")) {
				Destroy (this.gameObject);
			}
		} else {
			if (other.gameObject.CompareTag ("Player")) {

				Destroy (this.gameObject);
			}
		}

		if (other.gameObject.CompareTag ("Asteroid")) {
			
			Destroy (this.gameObject);
		}

		if (other.gameObject.CompareTag ("SpaceMine")) {
			Destroy (this.gameObject);
		}

	}	

	// Update is called once per frame
	void FixedUpdate () {
	
		// Lerp clamps its factor to 1. With a 0.02 s fixed step, 0.02 × 120 = 2.4, so each step
		// moves the bolt the full 10 local units forward.
		m_transform.position = Vector3.Lerp (m_transform.position, m_transform.TransformPoint (Vector3.forward * 10.0f), Time.deltaTime * velocity_Laser);

	}

	private float velocity_Laser = 120.0f;
}
