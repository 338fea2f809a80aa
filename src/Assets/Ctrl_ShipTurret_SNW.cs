using UnityEngine;

public class Ctrl_ShipTurret_SNW : MonoBehaviour {

	public GameObject laser;

	private SpaceCommander_SNW spaceCommander;
	private Ctrl_SpaceCraft_SNW ship;

	// Use this for initialization
	void Start () {
		
		ship = this.gameObject.GetComponentInParent<Ctrl_SpaceCraft_SNW> ();

	}

	// Update is called once per frame
	void Update () {

	}
}
