using UnityEngine;

public class DestroyByTime_SNW : MonoBehaviour {

	public float time_Destroy;

	// Use this for initialization
	void Start () {
		// Removes the object time_Destroy seconds after Start.
		Destroy (this.gameObject, time_Destroy);
	}
}
