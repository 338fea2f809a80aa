/*
 * Aims a turret at the target the space commander assigns to its parent ship's ID, using the
 * player or enemy lookup according to the ship's side. While the ship is live and a target exists,
 * it spawns a laser along its facing at most once per second.
 */
using UnityEngine;

public class Ctrl_ShipTurret_SNW : MonoBehaviour {

	public GameObject laser;

	private SpaceCommander_SNW spaceCommander;
	private Ctrl_SpaceCraft_SNW ship;

	private float time_Fire;
	private float wait_Fire = 1.0f;

	// Use this for initialization
	void Start () {
		
		ship = this.gameObject.GetComponentInParent<Ctrl_SpaceCraft_SNW> ();
		spaceCommander = GameObject.Find ("SpaceCommander_SNW").GetComponent<SpaceCommander_SNW> ();

	}

	// Update is called once per frame
	void Update () {
		if (ship.isLive) {
			Transform target;
			if (!ship.isEnemy) {
				target = spaceCommander.Get_MyAirTargetTransform_Player (ship.ID_SpaceCraft);
			} else {
				target = spaceCommander.Get_MyAirTargetTransform_Enemy (ship.ID_SpaceCraft);
			}

			if (target != null) {
				transform.LookAt (target);

				// The timer only advances while a target exists, so time built up before a target
				// is lost carries over to the next one.
				time_Fire += Time.deltaTime;
				if (time_Fire > wait_Fire) {
					time_Fire = 0.0f;
					Instantiate (laser, transform.position, transform.rotation);
				}
			}
		}
	}
}
