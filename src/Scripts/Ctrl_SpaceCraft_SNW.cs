/*
 * Drives one spacecraft in a space battle. Start registers it by side in the shared
 * SpaceCommander_SNW tables (slot ID, live flag, type code, transform, totals) and in the
 * mission-point counters, then rolls speed, handling and HP for its type. While the craft is live,
 * Update runs AI targeting and steering, death handling, camera following and spawning; once it is
 * dead, Update plays a drifting fall. Steering combines small lever methods that rotate the
 * transform with ramped acceleration, driven by helpers that compare distances from wing, nose and
 * tail marker points to a target. OnTriggerEnter subtracts HP by tag, and OnGUI pins a marker to
 * the screen edge when the craft is off screen or behind the view.
 */
using UnityEngine;

public class Ctrl_SpaceCraft_SNW : MonoBehaviour {
	//Object Settings
	//=================================================================//
	public bool isMissionPoint; //shipyard or landing_zone

	/// <summary>
	/// This class only ever clears this flag, in HP_Manager, and never sets it to true. The live
	/// branch of Update and all OnGUI drawing run only while it is true.
	/// </summary>
	public bool isLive;
	/// <summary>
	/// Marks the craft flown by the player. Start gives it 2550 HP, the first Update reports its ID
	/// to the mission manager, player-side AI steering is skipped for it, and View_Manager moves
	/// the camera only for it.
	/// </summary>
	public bool isPlayerControl;
	/// <summary>
	/// Chooses the side: which SpaceCommander_SNW tables are written, which collision tags deal
	/// damage in OnTriggerEnter, and the label colour set in Init_GUI.
	/// </summary>
	public bool isEnemy;

	/// <summary>
	/// Slot index into the per-side arrays of SpaceCommander_SNW, handed out in Start by
	/// Get_UnregisteredID_Player or Get_UnregisteredID_Enemy.
	/// </summary>
	public int ID_SpaceCraft;
	public int HP_SpaceCraft;
	/// <summary>
	/// Copy of the starting HP, taken on the first Update rather than in Start, so that it holds
	/// the value after the per-type and player overrides in Start.
	/// </summary>
	public int HP_Origin;

	/// <summary>
	/// Screen size is cached once, when the component is created, and is used by the edge clamping
	/// in OnGUI.
	/// </summary>
	private float screen_Width = Screen.width;
	private float screen_Height = Screen.height;

	/// <summary>
	/// Spawn position recorded in Start. AI craft with no target, or that have come within 120
	/// units of their aim point, steer back toward it.
	/// </summary>
	private Vector3 myOriginPosition;

	//flight unit option
	public bool unitSelected;
	/// <summary>
	/// Forward speed factor. Each frame the craft lerps toward a point 10 units ahead by
	/// Time.deltaTime times this value, so a value of 6 at 60 fps moves 10 * 0.1 = 1 unit per
	/// frame.
	/// </summary>
	private float velocity_SpaceCraft;
	
	//ship type
	public bool isInterceptor;
	public bool isBomber;
	public bool isBattleship;
	public bool isTransporter;
	public bool isMissile;
	/// <summary>
	/// Has no stat block of its own in Start. It only lets a player-side craft launch a missile
	/// alongside its lasers in FireToTarget.
	/// </summary>
	public bool isDestroyer;

	/// <summary>
	/// When set, GeneralFlight does nothing and the forward lerp is skipped, both while live and
	/// while falling, so the craft never changes position by its own flight.
	/// </summary>
	public bool fixedPosition; //for mission
	
	//special missile
	public bool isNuclearMissile;

	//status for player control
	public bool gunfireOn;
	/// <summary>
	/// Together with gunfireOn, these flags are read on each live frame by BattleshipCommander when
	/// isPlayerControl is set, and they call Fire, TurnShipToLeft or TurnShipToRight.
	/// </summary>
	public bool turnLeftOn;
	public bool turnRightOn;

	public float verticalValue;
	public float horizontalValue;

	//AI
	private Transform myTargetTransform;

	//flight attribute
	private float pilotage = 1f;
	/// <summary>
	/// Per-axis ramp factors, running from 0.01 to just over 1. Each lever raises its own factor by
	/// Time.deltaTime while it is used and resets the opposite factor to 0.01, so a turn reaches
	/// full rate after about a second of steady input and a reversal starts slowly.
	/// </summary>
	private float accelerationPull = 0.05F;
	private float accelerationPush = 0.05F;
	private float accelerationTiltL = 0.05F;
	private float accelerationTiltR = 0.05F;
	private float accelerationTurnL = 0.05F;
	private float accelerationTurnR = 0.05F;

	/// <summary>
	/// Angle bands, in degrees, between the forward direction and the direction to the target in
	/// GeneralFlight: above angleHigh is far, above angleLow up to angleHigh is near, and angleLow
	/// or less is very near.
	/// </summary>
	private float angleHigh = 10f;
	private float angleLow = 2f;

	//center point
	public Transform point_Left; //left wing center
	public Transform point_Right; //right wing center
	public Transform point_Up; //head center
	public Transform point_Down; //tail center
	public Transform point_Front; //multi-part body head center
	public Transform point_Behind; //multi-part body tail center

	//gunfire
	public Transform point_Gun1;
	public Transform point_Gun2;

	//player view
	public Transform axis_View; //camera axis
	public Transform axis_Look; //camera look
	public Transform point_View;
	private Transform pos_View;

	//edge sign
	public Texture image_SpaceCraftEdge;

	//target indicator
	public Texture image_TargetIndicator;
	/// <summary>
	/// Marker size in pixels, set in Start by integer division of the screen height per type. For
	/// example, a 1080-pixel-high screen gives 1080 / 35 = 30 for an interceptor. It stays 0 for a
	/// craft with none of the listed type flags.
	/// </summary>
	private int size_TI;

	//gunfire
	public GameObject laser;

	//explosion
	public GameObject explosionEffect;

	//manage generation
	public GameObject interceptor;
	public GameObject bomber;
	public GameObject missile;
	public GameObject transporter;
	public GameObject nuclearMissile;
	public GameObject nuclearDeathZone;
	/// <summary>
	/// Seconds accumulated toward the next spawn in BattleshipCommander; each timer resets to 0
	/// when its wait elapses.
	/// </summary>
	private float time_GenInterceptor;
	private float time_GenMissile;
	private float wait_GenInterceptor = 7f;
	private float wait_GenMissile = 15f;
	/// <summary>
	/// Counts interceptor spawn ticks of an enemy battleship. It rises on every tick, even when the
	/// 50-unit cap blocks that spawn, and spawning stops after 12 ticks.
	/// </summary>
	private int count_Interceptor;

	//others
	private Transform m_transform;
	/// <summary>
	/// Looked up by name only for battleships. BattleshipCommander sets HP to 0 once the ship comes
	/// within 250 units of it.
	/// </summary>
	private Transform point_Support;
	private SpaceCommander_SNW spaceCommander;
	private MissionManager_SNW missionManager;
	private MissionClientManager_SNW missionClient;

	//GUI
	GUIStyle styleInfo;
	GUIContent contentDistance, contentRotation;

	//flight
	private Vector3 pos_OnScreen;
	private Vector3 toViewFromTarget;

	//function parameters
	private float time_Fire, wait_Fire;
	/// <summary>
	/// Shot counter for the AI burst cycle in FireToTarget: a shot on counts 1 to 6, silence on
	/// counts 7 to 10, then a reset and release of the target.
	/// </summary>
	private int count_Fire;
	private float time_FireLaser, wait_FireLaser = 0.1F;
	/// <summary>
	/// wait_BattleshipExplosion starts at 0, so BattleshipExplosion fires its first burst on the
	/// first dead frame; later waits are rolled between 0.5 and 3 seconds.
	/// </summary>
	private float time_BattleshipExplosion;
	private float wait_BattleshipExplosion;
	
	//init
	private bool done_InitHP;
	//=================================================================//
	
    void Start () {
		// The spawn position is stored before any movement. The view, commander, mission manager
		// and client are then looked up by object name, so objects with those names must exist in
		// the scene when this craft starts.
		m_transform = transform;
		myOriginPosition = m_transform.position;
		pos_View = GameObject.Find("MissionView_SNW").GetComponent<Transform>();

		// point_Support is looked up only for battleships, the only type that reads it.
		if(isBattleship) point_Support = GameObject.Find("point_Support").GetComponent<Transform>();

		//search space commander		
		spaceCommander = GameObject.Find("SpaceCommander_SNW").GetComponent<SpaceCommander_SNW>();

		//search mission manager
		missionManager = GameObject.Find("MissionManager_SNW").GetComponent<MissionManager_SNW>();

		//search mission client manager
		missionClient = GameObject.Find("MissionClientManager_SNW").GetComponent<MissionClientManager_SNW>();
		
		//initialize id & total
		//=============================================================//
		if(!isEnemy) { //player
			// Every later table write for this craft uses the returned slot ID as its index.
			ID_SpaceCraft = spaceCommander.Get_UnregisteredID_Player();
			
			//register
			spaceCommander.unitOn_Player[ID_SpaceCraft] = true;
			spaceCommander.isLive_Player[ID_SpaceCraft] = true;
			
			//target option
			if(spaceCommander.select_TargetID != 0) {
				// A nonzero select_TargetID in the commander makes a new player craft adopt that
				// enemy ID as its target at once, instead of searching for one.
				spaceCommander.haveOwnTarget_Player[ID_SpaceCraft] = true;
				spaceCommander.myAirTargetID_Player[ID_SpaceCraft] = spaceCommander.select_TargetID;
			}
			
			//type
			if(isInterceptor) spaceCommander.type_Player[ID_SpaceCraft] = 0;
			// Type codes are 0 for interceptor, 1 for bomber and 2 for battleship. The bomber line
			// runs last, so it wins when several flags are set; transporters, missiles and other
			// types leave the entry unchanged.
			if(isBattleship) spaceCommander.type_Player[ID_SpaceCraft] = 2;
			if(isBomber) spaceCommander.type_Player[ID_SpaceCraft] = 1;
			
			// Publishes this transform so that other units can look it up by ID as a target.
			spaceCommander.transform_Player[ID_SpaceCraft] = m_transform; //send transform
			
			//search mission shipyard or landing_zone
			if(isMissionPoint) missionManager.missionPoints_Player += 1;
			
			//AI set
			if(!isPlayerControl) wait_GenMissile = Random.Range(5f, 7f);
			
			//total num
			spaceCommander.total_Player += 1;
		}
		else { //enemy
			// Enemy registration mirrors the player branch, except that no preselected target is
			// adopted and the missile spawn wait is not randomized.
			ID_SpaceCraft = spaceCommander.Get_UnregisteredID_Enemy();
			
			//register
			spaceCommander.unitOn_Enemy[ID_SpaceCraft] = true;
			spaceCommander.isLive_Enemy[ID_SpaceCraft] = true;
			
			//type
			if(isInterceptor) spaceCommander.type_Enemy[ID_SpaceCraft] = 0;
			if(isBattleship) spaceCommander.type_Enemy[ID_SpaceCraft] = 2;
			if(isBomber) spaceCommander.type_Enemy[ID_SpaceCraft] = 1;

			spaceCommander.transform_Enemy[ID_SpaceCraft] = m_transform; //send transform

			//search mission shipyard or landing_zone
			if(isMissionPoint) missionManager.missionPoints_Enemy += 1;

			//total num
			spaceCommander.total_Enemy += 1;
		}
		//=============================================================//


		//init each ship type attribute setting
		//=============================================================//
		//interceptor
		if(isInterceptor) {
			// Each block rolls speed, handling and HP for its type; pilotage scales every lever
			// rotation. The flags are checked independently, so a craft with several flags keeps
			// the values of the last matching block.
			velocity_SpaceCraft = Random.Range(5f, 7.5f);
			pilotage = Random.Range(0.8f, 1.5f);
			wait_Fire = 0.5f;
			HP_SpaceCraft = 10;

			size_TI = Screen.height / 35;
		}

		//bomber
		if(isBomber) {
			velocity_SpaceCraft = Random.Range(5f, 7.5f);
			pilotage = Random.Range(0.8f, 1.5f);
			wait_Fire = 0.5f;
			HP_SpaceCraft = 25;

			size_TI = Screen.height / 30;
		}

		//battleship
		if(isBattleship) {
			// Battleships move at about a tenth of fighter speed, and with pilotage 0.02 they
			// rotate 50 times slower than a fighter with pilotage 1.
			velocity_SpaceCraft = Random.Range(0.55f, 0.75f);
			pilotage = 0.02f;
			// The integer overload of Random.Range excludes its upper bound, so HP falls between
			// 800 and 999.
			HP_SpaceCraft = Random.Range(800, 1000);
			wait_Fire = 1f;

			size_TI = Screen.height / 20;
		}

		//transporter
		if(isTransporter) {
			velocity_SpaceCraft = Random.Range(5f, 7.5f);
			pilotage = Random.Range(0.8f, 1.5f);
			wait_Fire = 0.5f;
			HP_SpaceCraft = 25;

			size_TI = Screen.height / 30;
		}
		
		//missile
		if(isMissile) {
			velocity_SpaceCraft = Random.Range(12f, 13.5f);
			pilotage = Random.Range(0.8f, 1.5f);
			wait_Fire = 0.5f;
			HP_SpaceCraft = 10;

			size_TI = Screen.height / 30;
			// MissileTimer zeroes HP after 30 seconds, so a missile that never hits is removed
			// through HP_Manager.
			Invoke("MissileTimer", 30f);
		}
		//=============================================================//
		
		//player
		if(isPlayerControl) HP_SpaceCraft = 255 * 5 + 255 * 5;
		
		//INIT GUI
		Init_GUI();
    }

	/// <summary>
	/// Font size scales with screen height; for example, 1080 / 55 = 19 px by integer division. The
	/// colour marks the side: white for player units, red for enemies.
	/// </summary>
	void Init_GUI() {
		styleInfo = new GUIStyle();
		styleInfo.richText = true;
		styleInfo.fontSize = Screen.height / 55;

		if(!isEnemy) {
			styleInfo.normal.textColor = Color.white;
		}
		else {
			styleInfo.normal.textColor = Color.red;
		}

		styleInfo.fontStyle = FontStyle.Bold;
	}

	/// <summary>
	/// Runs once, through the Invoke in Start for missiles. On the next live frame, HP_Manager
	/// turns the zero HP into death.
	/// </summary>
	void MissileTimer() {
		HP_SpaceCraft = 0;
	}
	
	/// <summary>
	/// Draws a marker only while the craft is live, the mission is still running and the client
	/// menu is closed. An on-screen craft ahead of the view and more than 10 units from it gets the
	/// target indicator and a label. Any other case pins the edge sign to the screen border.
	/// </summary>
	void OnGUI () {
		if(isLive && !missionManager.missionFinished && !missionClient.menuOn) {
			//position setting
			//===========================//
			pos_OnScreen = Camera.main.WorldToScreenPoint (m_transform.position);
			// This vector runs from the craft to the view. A dot product with the view's forward
			// that is zero or less means the craft lies ahead of the view, where the screen
			// projection is not mirrored.
			toViewFromTarget = pos_View.position - m_transform.position;

			if (Vector3.Dot (toViewFromTarget, pos_View.forward) <= 0) { //show
				// Off-screen case ahead of the view. Each clamp moves the marker to the violated
				// border and slides the other coordinate along the line from the screen centre
				// through the projected point. On a 1920 x 1080 screen with size_TI 30, a point at
				// (-300, 700) gets x = 15 and y = 540 + (160 / -1260) * (15 - 960) = 660.
				if (pos_OnScreen.x < size_TI * 0.5 || pos_OnScreen.x > screen_Width - size_TI * 0.5 ||
					pos_OnScreen.y < size_TI * 0.5 || pos_OnScreen.y > screen_Height - size_TI * 0.5) {

					//x
					if(pos_OnScreen.x < size_TI * 0.5) {pos_OnScreen.x = size_TI * 0.5F;
						pos_OnScreen.y = (Camera.main.WorldToScreenPoint(transform.position).y - screen_Height*0.5F) / (Camera.main.WorldToScreenPoint(transform.position).x - screen_Width*0.5F)*(pos_OnScreen.x - screen_Width*0.5F) + screen_Height*0.5F;
					}
					if(pos_OnScreen.x > Screen.width - size_TI * 0.5) {pos_OnScreen.x = Screen.width - size_TI * 0.5F;
						pos_OnScreen.y = (Camera.main.WorldToScreenPoint(transform.position).y - screen_Height*0.5F) / (Camera.main.WorldToScreenPoint(transform.position).x - screen_Width*0.5F)*(pos_OnScreen.x - screen_Width*0.5F) + screen_Height*0.5F;
					}
					
					//y
					if(pos_OnScreen.y < size_TI * 0.5) {pos_OnScreen.y = size_TI * 0.5F;
						pos_OnScreen.x = (Camera.main.WorldToScreenPoint(transform.position).x - screen_Width*0.5F) / (Camera.main.WorldToScreenPoint(transform.position).y - screen_Height*0.5F)*(pos_OnScreen.y - screen_Height*0.5F) + screen_Width*0.5F;
					}
					if(pos_OnScreen.y > screen_Height - size_TI * 0.5) {pos_OnScreen.y = screen_Height - size_TI * 0.5F;
						pos_OnScreen.x = (Camera.main.WorldToScreenPoint(transform.position).x - screen_Width*0.5F) / (Camera.main.WorldToScreenPoint(transform.position).y - screen_Height*0.5F)*(pos_OnScreen.y - screen_Height*0.5F) + screen_Width*0.5F;
					}

					//======================================================//
					//position out
					GUI.DrawTexture(new Rect((pos_OnScreen.x - size_TI * 0.5f), (screen_Height - pos_OnScreen.y - size_TI * 0.5f), size_TI, size_TI), image_SpaceCraftEdge);
				}
				else if(Vector3.Distance(transform.position, pos_View.position) > 10f){
					//======================================================//
					//distance & rotation display
					GUI.DrawTexture(new Rect((pos_OnScreen.x - size_TI * 0.5f + 0), (screen_Height - pos_OnScreen.y - size_TI * 0.5f + 0), size_TI, size_TI), image_TargetIndicator);

					// Screen points have y growing upward, so each rectangle uses screen_Height
					// minus y. The label sits above the indicator: battleships show their current
					// HP, other enemy craft show the word Enemy, and other player craft show no
					// text.
					if(isBattleship) GUI.Label(new Rect((pos_OnScreen.x - size_TI * 0.25f + 0), (screen_Height - pos_OnScreen.y - size_TI * 1f + 0), size_TI, size_TI), HP_SpaceCraft.ToString(), styleInfo);
					else if(isEnemy) GUI.Label(new Rect((pos_OnScreen.x - size_TI * 1f + 0), (screen_Height - pos_OnScreen.y - size_TI * 1.5f + 0), size_TI, size_TI), "Enemy", styleInfo);
				}
			}
			else {
				// Behind the view the projection is mirrored, and the same edge clamping applies
				// when the projected point falls outside the screen.
				if(pos_OnScreen.x < size_TI * 0.5 || pos_OnScreen.x > screen_Width - size_TI * 0.5 ||
					pos_OnScreen.y < size_TI * 0.5 || pos_OnScreen.y > screen_Height - size_TI * 0.5) {
					
					//x
					if(pos_OnScreen.x < size_TI * 0.5F) {pos_OnScreen.x = size_TI * 0.5F;
						pos_OnScreen.y = (Camera.main.WorldToScreenPoint(transform.position).y - screen_Height*0.5F) / (Camera.main.WorldToScreenPoint(transform.position).x - screen_Width*0.5F)*(pos_OnScreen.x - screen_Width*0.5F) + screen_Height*0.5F;
					}
					if(pos_OnScreen.x >  screen_Width - size_TI*0.5F) {pos_OnScreen.x =  screen_Width - size_TI*0.5F;
						pos_OnScreen.y = (Camera.main.WorldToScreenPoint(transform.position).y - screen_Height*0.5F) / (Camera.main.WorldToScreenPoint(transform.position).x - screen_Width*0.5F)*(pos_OnScreen.x - screen_Width*0.5F) + screen_Height*0.5F;
					}
					
					//y
					if(pos_OnScreen.y < size_TI*0.5F) {pos_OnScreen.y = size_TI*0.5F;
						pos_OnScreen.x = (Camera.main.WorldToScreenPoint(transform.position).x - screen_Width*0.5F) / (Camera.main.WorldToScreenPoint(transform.position).y - screen_Height*0.5F)*(pos_OnScreen.y - screen_Height*0.5F) + screen_Width*0.5F;
					}
					if(pos_OnScreen.y >  screen_Height - size_TI*0.5F) {pos_OnScreen.y =  screen_Height - size_TI*0.5F;
						pos_OnScreen.x = (Camera.main.WorldToScreenPoint(transform.position).x - screen_Width*0.5F) / (Camera.main.WorldToScreenPoint(transform.position).y - screen_Height*0.5F)*(pos_OnScreen.y - screen_Height*0.5F) + screen_Width*0.5F;
					}

					//======================================================//
					//position out
					GUI.DrawTexture(new Rect((pos_OnScreen.x - size_TI * 0.5f), (screen_Height - pos_OnScreen.y - size_TI * 0.5f), size_TI, size_TI), image_SpaceCraftEdge);
				}
				else {
					//x
					if(pos_OnScreen.x <= screen_Width * 0.5) {pos_OnScreen.x = size_TI * 0.5F;
						pos_OnScreen.y = (Camera.main.WorldToScreenPoint(transform.position).y - screen_Height*0.5F) / (Camera.main.WorldToScreenPoint(transform.position).x - screen_Width*0.5F)*(pos_OnScreen.x - screen_Width*0.5F) + screen_Height*0.5F;
					}
					if(pos_OnScreen.x > screen_Width * 0.5) {pos_OnScreen.x = screen_Width - size_TI * 0.5F;
						pos_OnScreen.y = (Camera.main.WorldToScreenPoint(transform.position).y - screen_Height*0.5F) / (Camera.main.WorldToScreenPoint(transform.position).x - screen_Width*0.5F)*(pos_OnScreen.x - screen_Width*0.5F) + screen_Height*0.5F;
					}
					
					//y
					if(pos_OnScreen.y <= screen_Height * 0.5) {pos_OnScreen.y = size_TI*0.5F;
						pos_OnScreen.x = (Camera.main.WorldToScreenPoint(transform.position).x - screen_Width*0.5F) / (Camera.main.WorldToScreenPoint(transform.position).y - screen_Height*0.5F)*(pos_OnScreen.y - screen_Height*0.5F) + screen_Width*0.5F;
					}
					if(pos_OnScreen.y > screen_Height * 0.5) {pos_OnScreen.y = screen_Height - size_TI*0.5F;
						pos_OnScreen.x = (Camera.main.WorldToScreenPoint(transform.position).x - screen_Width*0.5F) / (Camera.main.WorldToScreenPoint(transform.position).y - screen_Height*0.5F)*(pos_OnScreen.y - screen_Height*0.5F) + screen_Width*0.5F;
					}
					
					//x
					if(pos_OnScreen.x < size_TI * 0.5) {
						pos_OnScreen.x = size_TI * 0.5F;
					}
					if(pos_OnScreen.x > screen_Width - size_TI * 0.5) {
						pos_OnScreen.x = screen_Width - size_TI * 0.5F;
					}
					
					//======================================================//
					//position out
					GUI.DrawTexture(new Rect((pos_OnScreen.x - size_TI * 0.5f), (screen_Height - pos_OnScreen.y - size_TI * 0.5f), size_TI, size_TI), image_SpaceCraftEdge);
				}
			}
			//===========================//
		}
	}
	
	//=============================================================//	
	//flight
	void Lever_Pull(float angle) {
		// Pitches by angle * pilotage * 40 * accelerationPull degrees per second. For example,
		// angle 0.3 with pilotage 1 and a full ramp gives 12 degrees per second. Lever_Push is the
		// same with the opposite sign.
		accelerationPush = 0.01F;
		if(accelerationPull < 1) accelerationPull += Time.deltaTime;
		transform.Rotate(-angle*pilotage*Time.deltaTime * 40 * accelerationPull, 0, 0);
	}
	
	void Lever_Push(float angle) {
		accelerationPull = 0.01F;
		if(accelerationPush < 1) accelerationPush += Time.deltaTime;
		transform.Rotate(angle*pilotage*Time.deltaTime * 40 * accelerationPush, 0, 0);
	}
	
	/// <summary>
	/// Roll levers use the same formula with rate 70, and the turn levers use rate 30; each resets
	/// the ramp of its opposite direction to 0.01.
	/// </summary>
	void Lever_TiltL(float angle) {
		accelerationTiltR = 0.01F;
		if(accelerationTiltL < 1) accelerationTiltL += Time.deltaTime;
		transform.Rotate(0, 0, angle*pilotage*Time.deltaTime * 70 * accelerationTiltL);
	}
	
	void Lever_TiltR(float angle) {
		accelerationTiltL = 0.01F;
		if(accelerationTiltR < 1) accelerationTiltR += Time.deltaTime;
		transform.Rotate(0, 0, -angle*pilotage*Time.deltaTime * 70 * accelerationTiltR);
	}
	
	void Lever_TiltL_Max(float angle) { //control tilt with max rolling when crash
		accelerationTiltR = 0.01F;
		if(accelerationTiltL < 1) accelerationTiltL += Time.deltaTime;
		
		// Applies roll only while point_Up is above point_Down in world y, so no roll is fed once
		// the craft is upside down.
		if(point_Up.position.y > point_Down.position.y) transform.Rotate(0, 0, angle*pilotage*Time.deltaTime * 70 * accelerationTiltL);
	}
	
	void Lever_TiltR_Max(float angle) { //control tilt with max rolling when crash
		accelerationTiltL = 0.01F;
		if(accelerationTiltR < 1) accelerationTiltR += Time.deltaTime;
		
		if(point_Up.position.y > point_Down.position.y) transform.Rotate(0, 0, -angle*pilotage*Time.deltaTime * 70 * accelerationTiltR);
	}
	
	/// <summary>
	/// Yaws about the local y axis at 30 * angle * pilotage degrees per second once the ramp is
	/// full.
	/// </summary>
	void Lever_TurnL(float angle) {
		accelerationTurnR = 0.01F;
		if(accelerationTurnL < 1) accelerationTurnL += Time.deltaTime;
		transform.Rotate(0, -angle*pilotage*Time.deltaTime * 30 * accelerationTurnL, 0);
	}
	
	void Lever_TurnR(float angle) {
		accelerationTurnL = 0.01F;
		if(accelerationTurnR < 1) accelerationTurnR += Time.deltaTime;
		transform.Rotate(0, angle*pilotage*Time.deltaTime * 30 * accelerationTurnR, 0);
	}
	
	//special control for staying horizontal
	void Control_WingToHorizontality(float angle) {
		// Compares wing heights rounded to tenths of a unit, which leaves a dead band. A left wing
		// at 1.04 and a right wing at 1.02 both round to 10 and nothing happens; a left wing at
		// 1.06 against 1.02 (11 against 10) rolls left.
		Vector3 local_vector = point_Left.position;
		
		if(Mathf.Round(local_vector.y*10) > Mathf.Round(point_Right.position.y*10)) Lever_TiltL(angle);
		if(Mathf.Round(local_vector.y*10) < Mathf.Round(point_Right.position.y*10)) Lever_TiltR(angle);
	}
	
	void Control_MainBodyToHorizontally(float angle) {
		// The same dead-band check, applied to nose and tail height for pitch: a higher nose
		// pushes and a lower nose pulls.
		Vector3 local_vector = point_Front.position;
		
		if(Mathf.Round(local_vector.y*10) > Mathf.Round(point_Behind.position.y*10)) Lever_Push(angle);
		if(Mathf.Round(local_vector.y*10) < Mathf.Round(point_Behind.position.y*10)) Lever_Pull(angle);
	}
	
	void Control_WingToTargetVertically(Vector3 target, float angle) { //vertical direction match to an angular position of the wings
		// Distances are scaled by 5 and rounded, so differences below about 0.2 units are ignored.
		// A left wing farther from the target calls Lever_TiltR, and the reverse calls
		// Lever_TiltL.
		if(Mathf.Round(Vector3.Distance(point_Left.position, target)*5) > Mathf.Round(Vector3.Distance(point_Right.position, target)*5)) Lever_TiltR(angle);
		if(Mathf.Round(Vector3.Distance(point_Left.position, target)*5) < Mathf.Round(Vector3.Distance(point_Right.position, target)*5)) Lever_TiltL(angle);
	}
	
	void Control_WingToTarget(Vector3 target, float angle) {
		// A finer comparison, at about 0.02 units, that uses the Max roll levers, which skip
		// rolling while inverted. When both wings are equally far from the target at that
		// precision, the craft pulls instead.
		if(Mathf.Round(Vector3.Distance(point_Left.position, target)*50) > Mathf.Round(Vector3.Distance(point_Right.position, target)*50)) Lever_TiltR_Max(angle);
		else if(Mathf.Round(Vector3.Distance(point_Left.position, target)*50) < Mathf.Round(Vector3.Distance(point_Right.position, target)*50)) Lever_TiltL_Max(angle);
		else Lever_Pull(angle);
	}
	
	void Control_HeadToTarget(Vector3 target, float angle) {
		// When the nose is closer to the target than the tail at 0.2-unit resolution, the craft
		// pulls; when it is farther, it pushes; when they are equal, it does nothing.
		if(Mathf.Round(Vector3.Distance(point_Up.position, target)*5) < Mathf.Round(Vector3.Distance(point_Down.position, target)*5)) Lever_Pull(angle);
		if(Mathf.Round(Vector3.Distance(point_Up.position, target)*5) > Mathf.Round(Vector3.Distance(point_Down.position, target)*5)) Lever_Push(angle);
	}
	
	void Control_WingToTargetByTurning(Vector3 target, float angle) { //horizontal control
		// Yaws at 0.1-unit resolution: a left wing farther from the target turns right, and a
		// right wing farther turns left.
		if(Mathf.Round(Vector3.Distance(point_Left.position, target)*10) > Mathf.Round(Vector3.Distance(point_Right.position, target)*10)) Lever_TurnR(angle);
		if(Mathf.Round(Vector3.Distance(point_Left.position, target)*10) < Mathf.Round(Vector3.Distance(point_Right.position, target)*10)) Lever_TurnL(angle);
	}

	/// <summary>
	/// Picks steering by the angle between forward and the target direction, testing the bands in
	/// order every frame. Above 120 degrees the extra pull runs on top of the far-band steering. At
	/// 50 degrees only the far block runs, at 5 degrees only the near block, and at 1 degree the
	/// very-near block, which also levels the wings.
	/// </summary>
	void GeneralFlight(Vector3 targetAdvanced) {
		if(!fixedPosition) {
			//crash
			if(Vector3.Angle(targetAdvanced - m_transform.position,  m_transform.forward) > 120) 
				Lever_Pull(0.9f);

			//far
			if(Vector3.Angle(targetAdvanced - m_transform.position,  m_transform.forward) > angleHigh) {
				//vertical
				if(Vector3.Distance(point_Up.position, targetAdvanced) < Vector3.Distance(point_Down.position, targetAdvanced))
					Lever_Pull(0.3f);
				else
					Control_HeadToTarget(targetAdvanced, 0.3f);
				
				//pitching
				Control_WingToTarget(targetAdvanced, 1.7f);
				
				//rolling
				Control_WingToTargetVertically(targetAdvanced, 1.2f);
				
				//direction
				Control_WingToTargetByTurning(targetAdvanced, 2.1f);
			}
			
			//near
			if(Vector3.Angle(targetAdvanced - m_transform.position,  m_transform.forward) <= angleHigh &&
			   Vector3.Angle(targetAdvanced - m_transform.position,  m_transform.forward) > angleLow) {
				//vertical
				if(Vector3.Distance(point_Up.position, targetAdvanced) < Vector3.Distance(point_Down.position, targetAdvanced)) {
					// In the near band, roll is aligned with a gentle factor first. When the nose
					// is already closer to the target than the tail, the craft keeps pulling at
					// 0.55.
					Control_WingToTargetVertically(targetAdvanced, 0.5f);
					Lever_Pull(0.55f);
				}
				else {
					Control_WingToTargetVertically(targetAdvanced, 0.5f);
					Control_HeadToTarget(targetAdvanced, 0.3f);
				}
				
				//direction
				Control_WingToTargetByTurning(targetAdvanced, 0.15f);
			}
			
			//very near
			if(Vector3.Angle(targetAdvanced - m_transform.position,  m_transform.forward) <= angleLow) {
				//control wing and head to target
				Control_WingToTargetVertically(targetAdvanced, 0.1f);
				Control_WingToTargetByTurning(targetAdvanced, 0.15f);
				Control_HeadToTarget(targetAdvanced, 0.1f);
				
				//stabilizing horizontality
				Control_WingToHorizontality(0.9f);
			}
		}
	}

	/// <summary>
	/// Runs AI targeting and flight on each live frame. Without a target, the craft asks the
	/// commander to find one and heads home. With a target, it chases an aim point 15 local units
	/// ahead of the target until it is within 120 units, then drops the target and heads home.
	/// Afterwards it moves forward unless fixedPosition is set.
	/// </summary>
	void OperationOn() {
		if(!isEnemy) { //player
			//AI
			if(spaceCommander.haveOwnTarget_Player[ID_SpaceCraft] == false) { //if doesn't have ownTarget, Find_MyAirTarget_Player
				// Whatever the search finds, this frame the craft steers only toward its origin; a
				// player-controlled craft does not steer at all.
				spaceCommander.Find_MyAirTarget_Player(ID_SpaceCraft);
				if(!isPlayerControl) GeneralFlight(myOriginPosition); //origin position or shipyard position
			}
			else {
				myTargetTransform = spaceCommander.Get_MyAirTargetTransform_Player(ID_SpaceCraft);
				
				// The target is released when its transform is gone or its enemy slot is no longer
				// live. The flight below still uses the transform this frame if it exists.
				if(myTargetTransform == null || spaceCommander.isLive_Enemy[spaceCommander.myAirTargetID_Player[ID_SpaceCraft]] == false) 
					spaceCommander.haveOwnTarget_Player[ID_SpaceCraft] = false;
				
				//flight
				if(myTargetTransform != null && !isPlayerControl) {
					if(!isMissile) {
						// The aim point lies 15 units along the target's own forward in its local
						// space, so craft lead a moving target. Inside 120 units the target is
						// dropped, so the next frame runs a fresh search.
						if(Vector3.Distance(m_transform.position, myTargetTransform.TransformPoint(Vector3.forward * 15)) > 120f) 
							GeneralFlight(myTargetTransform.TransformPoint(Vector3.forward * 15));
						else {
							spaceCommander.haveOwnTarget_Player[ID_SpaceCraft] = false;
							GeneralFlight(myOriginPosition); //return
						}

						// Firing is checked every frame against the aim point, including the frame
						// on which the target was dropped.
						AttackMyTarget(myTargetTransform.TransformPoint(Vector3.forward * 15));
					}
					else {//missiles
						// Missiles fly straight at the target's position with no lead, and they
						// never release the target because of distance.
						GeneralFlight(myTargetTransform.position); //get closer toward his target	
					}
				}
			}
		}
		else { //enemy
			//AI
			if(spaceCommander.haveOwnTarget_Enemy[ID_SpaceCraft] == false) { //if doesn't have ownTarget, Find_MyAirTarget_Enemy
				spaceCommander.Find_MyAirTarget_Enemy(ID_SpaceCraft);
				if(!isPlayerControl) GeneralFlight(myOriginPosition); 
			}
			else {
				myTargetTransform = spaceCommander.Get_MyAirTargetTransform_Enemy(ID_SpaceCraft);
				
				if(myTargetTransform == null || spaceCommander.isLive_Player[spaceCommander.myAirTargetID_Enemy[ID_SpaceCraft]] == false) 
					spaceCommander.haveOwnTarget_Enemy[ID_SpaceCraft] = false;
				
				//flight
				if(myTargetTransform != null) {
					if(!isMissile) {
						if(Vector3.Distance(m_transform.position, myTargetTransform.TransformPoint(Vector3.forward * 15)) > 120f) 
							GeneralFlight(myTargetTransform.TransformPoint(Vector3.forward * 15));
						else {
							spaceCommander.haveOwnTarget_Enemy[ID_SpaceCraft] = false;
							GeneralFlight(myOriginPosition); //return
						}
						
						AttackMyTarget(myTargetTransform.TransformPoint(Vector3.forward * 15));
					}
					else {//missiles
						GeneralFlight(myTargetTransform.position); //directly target
						// An enemy missile aimed at the player craft's ID raises the mission
						// manager's player warning, if it is not already raised.
						if(spaceCommander.myAirTargetID_Enemy[ID_SpaceCraft] == missionManager.ID_Player && !missionManager.showWarningToPlayer)
							missionManager.showWarningToPlayer = true;
					}
				}
			}
		}
		
		//speed control
		if(!fixedPosition) m_transform.position = Vector3.Lerp(m_transform.position, m_transform.TransformPoint(Vector3.forward * 10), Time.deltaTime * velocity_SpaceCraft);

		//if not player control, stop rolling
		if(!isPlayerControl && isBattleship) {
			// AI battleships get small roll and pitch corrections every frame on top of their
			// steering, which keeps them level.
			Control_WingToHorizontality(0.2F);
			Control_MainBodyToHorizontally(0.2F);
		}
	}

	/// <summary>
	/// Fires only while the aim point is within 10 degrees of forward; the timer in FireToTarget
	/// advances only on those frames.
	/// </summary>
	void AttackMyTarget(Vector3 myTarget) {
		//func
		if(Vector3.Angle(m_transform.forward, myTarget - m_transform.position) < 10f) {
			FireToTarget();
		}
	}
	
	/// <summary>
	/// Runs a burst cycle. For an interceptor with wait_Fire 0.5, shots fall at about 0.5 s through
	/// 3 s of aiming (counts 1 to 6), counts 7 to 10 are silent, and at count 11, about 5.5 s in,
	/// the counter resets and the target is released for a new search.
	/// </summary>
	void FireToTarget() {
		time_Fire += Time.deltaTime;
		if(time_Fire > wait_Fire) {
			time_Fire = 0F;
			count_Fire += 1;
			if(count_Fire < 7) {
				// The integer overload of Random.Range(0, 2) returns 0 or 1, choosing between the
				// two gun points with equal odds.
				int count_RandomPoint = Random.Range(0, 2);
				if(count_RandomPoint == 0) Instantiate(laser, point_Gun1.position, point_Gun1.rotation);
				else Instantiate(laser, point_Gun2.position, point_Gun2.rotation);
				
				// A player destroyer also launches a missile on shots from gun 1, as long as the
				// player side has fewer than 50 units.
				if(!isEnemy) if(isDestroyer) if(count_RandomPoint == 0) if(spaceCommander.total_Player < 50) Instantiate(missile, m_transform.position, point_Gun1.rotation); 
			}
			
			//init
			if(count_Fire > 10) {
				count_Fire = 0;
				if(!isEnemy) spaceCommander.haveOwnTarget_Player[ID_SpaceCraft] = false;
				else spaceCommander.haveOwnTarget_Enemy[ID_SpaceCraft] = false;
			}
		}
	}

	/// <summary>
	/// Battleships fall once they are near point_Support. Player battleships launch missiles every
	/// wait_GenMissile seconds (15, or 5 to 7 for AI). Enemy battleships launch interceptors every
	/// 7 s for up to 12 ticks and missiles every 15 s. Every spawn is skipped while its side
	/// already counts 50 units. The final block applies to any player-controlled craft, not only
	/// battleships.
	/// </summary>
	void BattleshipCommander() {
		//battleship
		if(isBattleship) {
			//fall
			if(Vector3.Distance(m_transform.position, point_Support.position) < 250f) HP_SpaceCraft = 0;
			
			//generate missiles
			if(!isEnemy) {
				time_GenMissile += Time.deltaTime;
				if(time_GenMissile > wait_GenMissile) {
					if(spaceCommander.total_Player < 50) Instantiate(missile, m_transform.position, m_transform.rotation);
					time_GenMissile = 0f;
				}
			}
			else {
				//generate interceptors
				if(count_Interceptor < 12) {
					time_GenInterceptor += Time.deltaTime;
					if(time_GenInterceptor > wait_GenInterceptor) {
						if(spaceCommander.total_Enemy < 50) Instantiate(interceptor, m_transform.position, m_transform.rotation);
						count_Interceptor += 1;
						time_GenInterceptor = 0f;
					}
				}
				
				//generate missiles
				time_GenMissile += Time.deltaTime;
				if(time_GenMissile > wait_GenMissile) {
					if(spaceCommander.total_Enemy < 50) Instantiate(missile, m_transform.position, m_transform.rotation);
					time_GenMissile = 0f;
				}
			}
		}
		
		//player control
		if(isPlayerControl) {
			if(gunfireOn) Fire();
			if(turnLeftOn) TurnShipToLeft();
			if(turnRightOn) TurnShipToRight();
		}
	}


	//player control inspection


	public void Fire() {
		// Fires one laser per 0.1 s of held time, spawned at the camera axis and aimed along
		// point_View, so shots follow the player's view rather than the hull guns.
		time_FireLaser += Time.deltaTime;
		if(time_FireLaser > wait_FireLaser) {
			Instantiate(laser, axis_View.position, point_View.rotation);
			time_FireLaser = 0F;
		}
	}
	
	public void TurnShipToLeft() {
		// Yaws at 15 degrees per second. OnTriggerEnter also calls these once per contact, for a
		// one-frame dodge.
		m_transform.Rotate(0, Time.deltaTime * -15F, 0);
	}
	
	public void TurnShipToRight() {
		m_transform.Rotate(0, Time.deltaTime * 15F, 0);
	}

	public void Generate_Interceptor() {
		// Each spawn request places the new unit 10 local units below this craft with the same
		// rotation. Unlike the automatic spawns, it has no 50-unit check.
		Instantiate(interceptor, m_transform.TransformPoint(Vector3.up * -10), m_transform.rotation);
	}
	
	public void Generate_Bomber() {
		Instantiate(bomber, m_transform.TransformPoint(Vector3.up * -10), m_transform.rotation);
	}

	public void Generate_Transporter() {
		Instantiate(transporter, m_transform.TransformPoint(Vector3.up * -10), m_transform.rotation);
	}

	public void Generate_Missile() {
		Instantiate(missile, m_transform.TransformPoint(Vector3.up * -10), m_transform.rotation);
	}

	public void Generate_NuclearMissile() {
		Instantiate(nuclearMissile, m_transform.TransformPoint(Vector3.up * -10), m_transform.rotation);
	}

	
	/// <summary>
	/// Called each frame while a battleship is dead. After each random wait of 0.5 to 3 s, it
	/// spawns four explosions at random points up to 30 units forward or back and up or down of the
	/// hull, in local space.
	/// </summary>
	void BattleshipExplosion() {
		time_BattleshipExplosion += Time.deltaTime;
		if(time_BattleshipExplosion > wait_BattleshipExplosion) {
			wait_BattleshipExplosion = Random.Range(0.5F, 3f);
			
			Instantiate(explosionEffect, m_transform.TransformPoint(Vector3.forward * Random.Range(-30F, 30F) + Vector3.up * Random.Range(-30F, 30F)), m_transform.rotation);
			Instantiate(explosionEffect, m_transform.TransformPoint(Vector3.forward * Random.Range(-30F, 30F) + Vector3.up * Random.Range(-30F, 30F)), m_transform.rotation);
			Instantiate(explosionEffect, m_transform.TransformPoint(Vector3.forward * Random.Range(-30F, 30F) + Vector3.up * Random.Range(-30F, 30F)), m_transform.rotation);
			Instantiate(explosionEffect, m_transform.TransformPoint(Vector3.forward * Random.Range(-30F, 30F) + Vector3.up * Random.Range(-30F, 30F)), m_transform.rotation);
			time_BattleshipExplosion = 0F;
		}
	}

	/// <summary>
	/// Runs on each live frame but acts only once, because clearing isLive stops the live branch of
	/// Update. It undoes the registrations made in Start (slot flags, mission point, side total),
	/// spawns the explosions for the type, and schedules removal.
	/// </summary>
	void HP_Manager() {
		if(HP_SpaceCraft <= 0) {
			isLive = false;
			//registered
			if(!isEnemy) {
				spaceCommander.unitOn_Player[ID_SpaceCraft] = false;
				spaceCommander.isLive_Player[ID_SpaceCraft] = false;

				if(isMissionPoint) missionManager.missionPoints_Player -= 1;

				spaceCommander.total_Player -= 1;
			}
			else {
				spaceCommander.unitOn_Enemy[ID_SpaceCraft] = false;
				spaceCommander.isLive_Enemy[ID_SpaceCraft] = false;

				if(isMissionPoint) missionManager.missionPoints_Enemy -= 1;

				spaceCommander.total_Enemy -= 1;
			}

			//explosion
			//==============================================================//
			if(isInterceptor) {
				Instantiate(explosionEffect, m_transform.TransformPoint(Vector3.forward * Random.Range(-5F, 5F) + Vector3.up * Random.Range(-5F, 5F))
				            , m_transform.rotation);
			}
			
			if(isBomber) {
				Instantiate(explosionEffect, m_transform.TransformPoint(Vector3.forward * Random.Range(-5F, 5F) + Vector3.up * Random.Range(-5F, 5F))
				            , m_transform.rotation);
			}
			
			if(isBattleship) {
				Instantiate(explosionEffect, m_transform.TransformPoint(Vector3.forward * Random.Range(-20F, 20F) + Vector3.up * Random.Range(-20F, 20F))
				            , m_transform.rotation);
				Instantiate(explosionEffect, m_transform.TransformPoint(Vector3.forward * Random.Range(-20F, 20F) + Vector3.up * Random.Range(-20F, 20F))
				            , m_transform.rotation);
				Instantiate(explosionEffect, m_transform.TransformPoint(Vector3.forward * Random.Range(-20F, 20F) + Vector3.up * Random.Range(-20F, 20F))
				            , m_transform.rotation);
				Instantiate(explosionEffect, m_transform.TransformPoint(Vector3.forward * Random.Range(-20F, 20F) + Vector3.up * Random.Range(-20F, 20F))
				            , m_transform.rotation);
			}
			
			if(isTransporter) {
				Instantiate(explosionEffect, m_transform.TransformPoint(Vector3.forward * Random.Range(-5F, 5F) + Vector3.up * Random.Range(-5F, 5F))
				            , m_transform.rotation);
			}
			
			if(isMissile) {
				Instantiate(explosionEffect, m_transform.TransformPoint(Vector3.forward * Random.Range(-5F, 5F) + Vector3.up * Random.Range(-5F, 5F))
				            , m_transform.rotation);
			}

			if(isNuclearMissile) {
				Instantiate(nuclearDeathZone, m_transform.position, m_transform.rotation);
			}
			//==============================================================//

			//destroy
			if(!isPlayerControl) {
				if(!isMissile) {
					// Removal for AI craft depends on type: missiles vanish after 0.1 s,
					// battleships stay to drift and explode in Update, and the rest get a final
					// explosion and removal after 3 s. Player-controlled craft are not destroyed
					// here.
					if(!isBattleship) Invoke("DestroySpaceCraft", 3f);
				}
				else Destroy(gameObject, 0.1f);
			}
		}
	}
	
	/// <summary>
	/// Invoked 3 s after death: one last explosion at the wreck, then the object is destroyed.
	/// </summary>
	void DestroySpaceCraft() {
		Instantiate(explosionEffect, m_transform.position, m_transform.rotation);
		Destroy(gameObject);
	}

	/// <summary>
	/// Only the player's craft moves the shared view object. Lerping with Time.deltaTime * 1 closes
	/// about a sixtieth of the gap per frame at 60 fps. Unselected, the view eases toward a point
	/// 200 units behind and 50 units above point_View. Selected, it eases behind the hull and looks
	/// at the commander's selected enemy with a 30-degree field of view.
	/// </summary>
	void View_Manager() {
		if(isPlayerControl) {
			if(unitSelected == false) {
				pos_View.position = Vector3.Lerp(pos_View.position, point_View.TransformPoint(Vector3.forward * -200 + Vector3.up * 50), Time.deltaTime * 1);
				pos_View.rotation = Quaternion.Lerp(pos_View.rotation, point_View.rotation, Time.deltaTime * 5);
				Camera.main.fieldOfView = 60f;
			}
			else {
				pos_View.position = Vector3.Lerp(pos_View.position, m_transform.TransformPoint(Vector3.forward * -200 + Vector3.up * 50), Time.deltaTime * 1);
				pos_View.LookAt(spaceCommander.transform_Enemy[spaceCommander.select_TargetID]);
				Camera.main.fieldOfView = 30f;
			}
		}
	}

	//damage aggregate
	void OnTriggerEnter (Collider other) {
		//collision
		if(!isEnemy) {
			// Player-side contact with an enemy costs 1 HP. A missile dies on any enemy contact,
			// and contact with an enemy battleship kills outright.
			if(other.gameObject.CompareTag("Enemy")) {
				HP_SpaceCraft -= 1;
				if(isMissile) HP_SpaceCraft = 0;
				if(other.gameObject.GetComponent<Ctrl_SpaceCraft_SNW>().isBattleship) HP_SpaceCraft = 0;
				
				//auto weapon escape
				if(isPlayerControl) {						
					// Dodge: contact nearer the right wing point turns the craft left for one
					// frame, and contact nearer the left wing point turns it right; an exact tie
					// does nothing.
					if(Vector3.Distance(other.gameObject.transform.position, point_Left.position) > Vector3.Distance(other.gameObject.transform.position, point_Right.position)) TurnShipToLeft();
					if(Vector3.Distance(other.gameObject.transform.position, point_Left.position) < Vector3.Distance(other.gameObject.transform.position, point_Right.position)) TurnShipToRight();
				}
			}
			
			if(other.gameObject.CompareTag("EnemyLaser")) {
				// The integer overload of Random.Range excludes its maximum, so enemy lasers and
				// bombs deal 5 to 10 damage; against 2550 player HP, that takes at least 255 hits.
				HP_SpaceCraft -= Random.Range(5, 11);
			}
			
			if(other.gameObject.CompareTag("EnemyBomb")) {
				HP_SpaceCraft -= Random.Range(5, 11);
				
				//auto weapon escape
				if(isPlayerControl) {	
					if(Vector3.Distance(other.gameObject.transform.position, point_Left.position) > Vector3.Distance(other.gameObject.transform.position, point_Right.position)) TurnShipToLeft();
					if(Vector3.Distance(other.gameObject.transform.position, point_Left.position) < Vector3.Distance(other.gameObject.transform.position, point_Right.position)) TurnShipToRight();
				}
			}
		}
		else {
			if(other.gameObject.CompareTag("Player")) {
				HP_SpaceCraft -= 1;
				if(isMissile) HP_SpaceCraft = 0;
				if(other.gameObject.GetComponent<Ctrl_SpaceCraft_SNW>().isBattleship) HP_SpaceCraft = 0;
			}
			
			if(other.gameObject.CompareTag("PlayerLaser")) {
				// Enemies take a flat 10 per player laser or bomb, so an interceptor's 10 HP falls
				// to one hit and a bomber's 25 HP to three.
				HP_SpaceCraft -= 10;
			}
			
			if(other.gameObject.CompareTag("PlayerBomb")) {
				HP_SpaceCraft -= 10;
			}
		}
		
		//stage asteroid
		if(other.gameObject.CompareTag("Asteroid")) {
			// Hazard tags apply to both sides: asteroids and mines cost 50 HP, and a nuclear bomb
			// kills outright. HP may go below zero, which HP_Manager treats the same as zero.
			HP_SpaceCraft -= 50;
		}
		
		//stage space mine
		if(other.gameObject.CompareTag("SpaceMine")) {
			HP_SpaceCraft -= 50;
		}
		
		//mission special
		if(other.gameObject.CompareTag("NuclearBomb")) {
			HP_SpaceCraft = 0;
		}
	}

	//bug fix
	//============================================================//
	//1frame initialized variable problem
	void Update () {
		//SC option
		if(!done_InitHP) {
			// Update first runs after this object's Start, so HP_Origin captures the HP set there,
			// and the player ID is handed to the mission manager once.
			done_InitHP = true;
			HP_Origin = HP_SpaceCraft; //save origin HP
			//pc number
			if(isPlayerControl) missionManager.ID_Player = ID_SpaceCraft;
		}
		
		// Order matters here. OperationOn moves and fires first, then HP_Manager checks damage, so
		// a craft killed this frame still completes its last move. View_Manager and
		// BattleshipCommander also still run on that frame.
		if(isLive) {
			OperationOn();

			//hp
			HP_Manager();

			//view control
			View_Manager();

			//battleship
			BattleshipCommander();
		}
		else {
			// Dead craft keep drifting forward at a fifth of their speed. Non-battleships roll 1
			// degree per frame, not scaled by frame time, until removed; battleships keep spawning
			// explosions instead.
			if(!fixedPosition) m_transform.position = Vector3.Lerp(m_transform.position, m_transform.TransformPoint(Vector3.forward * 10), Time.deltaTime * velocity_SpaceCraft * 0.2f);

			if(!isBattleship) m_transform.Rotate(0, 0, 1); //wobbling fall
			else BattleshipExplosion();
		}
	}
	//============================================================//    
}
