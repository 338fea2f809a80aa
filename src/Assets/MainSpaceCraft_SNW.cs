/*
 * Moves a background spacecraft forward from a random offset around its spawn point and destroys
 * it after 60 seconds.
 */
using UnityEngine;

public class MainSpaceCraft_SNW : MonoBehaviour {

	private Transform m_transform;

	// Use this for initialization
	void Start () {
		m_transform = transform;

		m_transform.position += new Vector3 (Random.Range (-70.0f, 70.0f), Random.Range (-70.0f, 70.0f), Random.Range (-150.0f, 70.0f));

		Destroy (this.gameObject, 60.0f);
	}
	
	// Update is called once per frame
	void Update () {
	
		// At 60 fps the factor is about 0.083, so the craft moves roughly 8 of the 100 local units
		// per frame.
		m_transform.position = Vector3.Lerp (m_transform.position, m_transform.TransformPoint (Vector3.forward * 100.0f), Time.deltaTime * 5.0f);

	}
}
