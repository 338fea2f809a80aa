/*
 * Draws the player's unit-launch HUD and turns the player's camera axes. OnGUI shows a crosshair
 * and five buttons, each picking a unit type numbered 1 to 5 and showing its remaining stock from
 * MissionManager_SNW. Picking one opens a panel where the player cycles enemy targets through
 * SpaceCommander_SNW, launches through the Ctrl_SpaceCraft_SNW on this GameObject, or cancels. A
 * launch needs stock above 0 and fewer than 50 player units, and it decrements that stock.
 * FixedUpdate turns the view and look axes from the ship's input values and the arrow keys.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerControl_SNW : MonoBehaviour
{
    /// <summary>
    /// True while the launch panel is open. Any unit button sets it, only Cancel clears it, and the
    /// crosshair is hidden while it is true.
    /// </summary>
    public bool ready_UnitLaunch = false;
    /// <summary>
    /// 0 means no unit is selected, and 1 to 5 match the unit buttons from left to right. The value
    /// survives both Cancel and launches, so repeated Launch clicks spawn the same type.
    /// </summary>
    public int selected_Unit = 0;

    MissionClientManager_SNW missionClient;
    MissionManager_SNW missionManager;
    Ctrl_SpaceCraft_SNW playerShip;
    SpaceCommander_SNW spaceCommander;

    GUIStyle styleButton;
    GUIStyle styleInfo;

    public Texture image_Aim;
    public Texture button_SelectPrevious;
    public Texture button_SelectNext;
    public Texture button_Launch;
    public Texture button_Cancel;

    public Texture button_GenInterceptor;
    public Texture button_GenBomber;
    public Texture button_GenTransporter;
    public Texture button_GenMissile;
    public Texture button_GenNuclearMissile;

    /// <summary>
    /// These sizes are captured once, when the component is created. unitButtonSize uses integer
    /// division, for example 1920 / 20 = 96.
    /// </summary>
    float unitButtonSize = Screen.width / 20;
    float screenWidth = Screen.width;
    float screenHeight = Screen.height;
    /// <summary>
    /// The managers are looked up by GameObject name and the ship is taken from this same
    /// GameObject, so all of them must exist by Start.
    /// </summary>
    void Start()
    {
        missionClient = GameObject.Find("MissionClientManager_SNW").GetComponent<MissionClientManager_SNW>();
        missionManager = GameObject.Find("MissionManager_SNW").GetComponent<MissionManager_SNW>();
        playerShip = gameObject.GetComponent<Ctrl_SpaceCraft_SNW>();
        spaceCommander = GameObject.Find("SpaceCommander_SNW").GetComponent<SpaceCommander_SNW>();

        Init_GUI();

    }

    private void Init_GUI()
    {
        styleButton = new GUIStyle();
        styleButton.richText = true;
        styleButton.fontSize = Screen.height / 55;
        styleButton.normal.textColor = Color.green;
        styleButton.fontStyle = FontStyle.Bold;

        styleInfo = new GUIStyle();
        styleInfo.richText = true;
        styleInfo.fontSize = Screen.height / 55;
        styleInfo.normal.textColor = Color.white;
        styleInfo.fontStyle = FontStyle.Bold;
    }
    void OnGUI()
    {
        // The whole HUD appears only while the ship is alive, the mission manager's readyMSI is
        // set, the mission has not ended and the pause menu is closed.
        if (playerShip.isLive && missionManager.readyMSI && !missionManager.missionFinished && !missionClient.menuOn )
        {
            if (!ready_UnitLaunch)
            {
                GUI.Label(new Rect(screenWidth * 0.5f - unitButtonSize * 0.5f, screenHeight * 0.5f - unitButtonSize * 0.3f,
                            unitButtonSize, unitButtonSize), image_Aim, styleButton);
            }
           

            // The five unit buttons sit along the top at 2, 3.25, 4.5, 5.75 and 7 fifteenths of
            // the width, 1.25/15 apart. Each one selects its type even when its stock is 0.
            if (GUI.Button(new Rect(screenWidth * 2f/15f - unitButtonSize * 0.5f, screenHeight * 1/15f,
                    unitButtonSize, unitButtonSize), button_GenInterceptor, styleButton))
            {
                ready_UnitLaunch = true;
                selected_Unit = 1;
                playerShip.unitSelected = true;
            }
            // The count is drawn only when stock remains and there are fewer than 50 player units.
            // A missing number therefore also means Launch will do nothing for that type.
            if(missionManager.num_Interceptor>0 &&  spaceCommander.total_Player< 50)
            GUI.Label(new Rect(screenWidth * 2f/15 - unitButtonSize * 0.5f, screenHeight * 1 / 15f + unitButtonSize*0.1f,
                    unitButtonSize, unitButtonSize), missionManager.num_Interceptor.ToString(), styleButton);

            if (GUI.Button(new Rect(screenWidth * 3.25f / 15f - unitButtonSize * 0.5f, screenHeight * 1 / 15f,
                    unitButtonSize, unitButtonSize), button_GenBomber, styleButton))
            {
                ready_UnitLaunch = true;
                selected_Unit = 2;
                playerShip.unitSelected = true;
            }
            if (missionManager.num_Bomber > 0 && spaceCommander.total_Player < 50)
                GUI.Label(new Rect(screenWidth * 3.25f / 15 - unitButtonSize * 0.5f, screenHeight * 1 / 15f + unitButtonSize * 0.1f,
                    unitButtonSize, unitButtonSize),  missionManager.num_Bomber.ToString(), styleButton);

            if (GUI.Button(new Rect(screenWidth * 4.5f/15 - unitButtonSize * 0.5f, screenHeight * 1 / 15,
                    unitButtonSize, unitButtonSize), button_GenTransporter, styleButton))
            {
                ready_UnitLaunch = true;
                selected_Unit = 3;
                playerShip.unitSelected = true;
            }
            if (missionManager.num_Transporter > 0 && spaceCommander.total_Player < 50)
                GUI.Label(new Rect(screenWidth * 4.5f / 15 - unitButtonSize * 0.5f, screenHeight * 1 / 15f + unitButtonSize * 0.1f,
                    unitButtonSize, unitButtonSize), missionManager.num_Transporter.ToString(), styleButton);

            if (GUI.Button(new Rect(screenWidth *5.75f /15 - unitButtonSize * 0.5f, screenHeight * 1 / 15,
                    unitButtonSize, unitButtonSize), button_GenMissile, styleButton))
            {
                ready_UnitLaunch = true;
                selected_Unit = 4;
                playerShip.unitSelected = true;
            }
            if (missionManager.num_Missile > 0 && spaceCommander.total_Player < 50)
                GUI.Label(new Rect(screenWidth * 5.75f / 15 - unitButtonSize * 0.5f, screenHeight * 1 / 15f + unitButtonSize * 0.1f,
                    unitButtonSize, unitButtonSize), missionManager.num_Missile.ToString(), styleButton);

            if (GUI.Button(new Rect(screenWidth * 7f/15 - unitButtonSize * 0.5f, screenHeight * 1 / 15,
                    unitButtonSize, unitButtonSize), button_GenNuclearMissile, styleButton))
            {
                ready_UnitLaunch = true;
                selected_Unit = 5;
                playerShip.unitSelected = true;
            }
            if (missionManager.num_NuclearMissile > 0 && spaceCommander.total_Player < 50)
                GUI.Label(new Rect(screenWidth * 7f / 15 - unitButtonSize * 0.5f, screenHeight * 1 / 15 + unitButtonSize * 0.1f,
                    unitButtonSize, unitButtonSize), missionManager.num_NuclearMissile.ToString(), styleButton);



            // Shows the selected unit's icon above the screen centre, at 30% of the height, while
            // the panel is open.
            if (ready_UnitLaunch==true && selected_Unit!=0)
            {
                if(selected_Unit == 1)
                {
                    GUI.Label(new Rect(screenWidth * 0.5f - unitButtonSize * 0.5f, screenHeight * 0.3f - unitButtonSize * 0.3f,
                            unitButtonSize, unitButtonSize), button_GenInterceptor, styleButton);
                    
                }
                if (selected_Unit == 2)
                {
                    GUI.Label(new Rect(screenWidth * 0.5f - unitButtonSize * 0.5f, screenHeight * 0.3f - unitButtonSize * 0.3f,
                            unitButtonSize, unitButtonSize),button_GenBomber, styleButton);

                }
                if (selected_Unit == 3)
                {
                    GUI.Label(new Rect(screenWidth * 0.5f - unitButtonSize * 0.5f, screenHeight * 0.3f - unitButtonSize * 0.3f,
                            unitButtonSize, unitButtonSize), button_GenTransporter, styleButton);

                }
                if (selected_Unit == 4)
                {
                    GUI.Label(new Rect(screenWidth * 0.5f - unitButtonSize * 0.5f, screenHeight * 0.3f - unitButtonSize * 0.3f,
                            unitButtonSize, unitButtonSize), button_GenMissile, styleButton);

                }
                if (selected_Unit == 5)
                {
                    GUI.Label(new Rect(screenWidth * 0.5f - unitButtonSize * 0.5f, screenHeight * 0.3f - unitButtonSize * 0.3f,
                            unitButtonSize, unitButtonSize), button_GenNuclearMissile, styleButton);

                }
                

                if (GUI.Button(new Rect(screenWidth * 6f / 15 - unitButtonSize * 0.5f, screenHeight * 7.5f / 15 - unitButtonSize * 0.5f,
                        unitButtonSize, unitButtonSize), button_SelectPrevious, styleButton))
                {
                    // Moves the shared select_TargetID backward through enemy slots that are both
                    // on and live. The result is 0 when no enemy qualifies.
                    spaceCommander.select_TargetID = spaceCommander.Select_PreviousAirTarget_Player();
                    Debug.Log(spaceCommander.select_TargetID.ToString());
                }
                if (GUI.Button(new Rect(screenWidth * 9f / 15 - unitButtonSize * 0.5f, screenHeight * 7.5f / 15 - unitButtonSize * 0.5f,
                        unitButtonSize, unitButtonSize), button_SelectNext, styleButton))
                {
                    spaceCommander.select_TargetID = spaceCommander.Select_NextAirTarget_Player();
                    Debug.Log(spaceCommander.select_TargetID.ToString());
                }

                // Launch and Cancel sit side by side. Launch spans 0.75 button widths on either
                // side of 7/15 of the width, and Cancel starts where Launch ends.
                if (GUI.Button(new Rect(screenWidth * 7f/15 - unitButtonSize * 0.75f, screenHeight * 9f/15,
                        unitButtonSize *1.5f, unitButtonSize*1.5f), button_Launch, styleButton))
                {
                    // Each branch spawns the unit through the ship and then decrements its stock.
                    // The 50-unit limit matches the 50 player slots in SpaceCommander_SNW.
                    if (selected_Unit == 1 && missionManager.num_Interceptor >0 && spaceCommander.total_Player < 50)
                    {
                        playerShip.Generate_Interceptor();
                        missionManager.num_Interceptor--;
                    }

                    if (selected_Unit == 2 && missionManager.num_Bomber > 0 && spaceCommander.total_Player < 50)
                    {
                        playerShip.Generate_Bomber();
                        missionManager.num_Bomber--;
                    }
                    if (selected_Unit == 3 && missionManager.num_Transporter > 0 && spaceCommander.total_Player < 50)
                    {
                        playerShip.Generate_Transporter();
                        missionManager.num_Transporter--;
                    }
                    if (selected_Unit == 4 && missionManager.num_Missile > 0 && spaceCommander.total_Player < 50)
                    {
                        playerShip.Generate_Missile();
                        missionManager.num_Missile--;
                    }
                    if (selected_Unit == 5 && missionManager.num_NuclearMissile > 0 && spaceCommander.total_Player < 50)
                    {
                        playerShip.Generate_NuclearMissile();
                        missionManager.num_NuclearMissile--;
                    }
                }
                if (GUI.Button(new Rect(screenWidth * 7f/15 + unitButtonSize * 0.75f, screenHeight * 9f/15,
                        unitButtonSize * 1.5f, unitButtonSize * 1.5f), button_Cancel, styleButton))
                {
                    // Cancel clears the target selection and the ship's unitSelected flag, but
                    // leaves selected_Unit unchanged.
                    ready_UnitLaunch = false;
                    spaceCommander.select_TargetID = 0;
                    playerShip.unitSelected = false;
                }
            }
        }
    }

    /// <summary>
    /// While the view axis has any yaw, it is pulled toward the ship's rotation by a Lerp fraction
    /// of deltaTime × 0.02 each step. Then the ship's horizontal input yaws the view axis and its
    /// negated vertical input pitches the look axis. The arrow keys add 35 degrees per second.
    /// </summary>
    void ViewRotation()
    {
        if (playerShip.axis_View.eulerAngles.y != 0)
        {
            playerShip.axis_View.rotation = Quaternion.Lerp(playerShip.axis_View.rotation, playerShip.transform.rotation, Time.deltaTime * .02f);
        }

        playerShip.axis_View.Rotate(0, playerShip.horizontalValue, 0);
        playerShip.axis_Look.Rotate(playerShip.verticalValue * -1, 0, 0);

        if (Input.GetKey(KeyCode.LeftArrow))
        {
            playerShip.axis_View.Rotate(0, Time.deltaTime * -35, 0);
        }
        if (Input.GetKey(KeyCode.RightArrow))
        {
            playerShip.axis_View.Rotate(0, Time.deltaTime * 35, 0);
        }
        if (Input.GetKey(KeyCode.UpArrow))
        {
            playerShip.axis_Look.Rotate(Time.deltaTime * -35, 0, 0);
        }
        if (Input.GetKey(KeyCode.DownArrow))
        {
            playerShip.axis_Look.Rotate(Time.deltaTime * 35, 0, 0);
        }

    }

    /// <summary>
    /// Because this runs on the physics step, Time.deltaTime inside ViewRotation is the fixed
    /// timestep. FixedUpdate stops while timeScale is 0, so the view also stays frozen while the
    /// pause menu is open.
    /// </summary>
    private void FixedUpdate()
    {
        ViewRotation();
    }
}
