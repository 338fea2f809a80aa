using UnityEngine;

public class MissionManager_SNW : MonoBehaviour
{
    public int thisMissionNum;
    public bool isFinalMission;

    //units the player may still launch
    public int num_Interceptor;
    public int num_Bomber;
    public int num_Transporter;
    public int num_Missile;
    public int num_NuclearMissile;

    //shipyard, landing zone or flagship of each side
    public int missionPoints_Player;
    public int missionPoints_Enemy;

    public int ID_Player;
    public bool showWarningToPlayer;

    public bool readyMSI;
    public bool missionFinished;
    public int missionStatus; //1 victory, -1 defeat

    MissionClientManager_SNW missionClient;

    GUIStyle styleWarning;

    float time_Warning;
    float wait_Warning = 3f;

    void Start()
    {
        missionClient = GameObject.Find("MissionClientManager_SNW").GetComponent<MissionClientManager_SNW>();

        Init_GUI();

        Invoke("ReadyMission", 5f); //crafts register their mission points first
    }

    void Init_GUI()
    {
        styleWarning = new GUIStyle();
        styleWarning.richText = true;
        styleWarning.fontSize = Screen.height / 30;
        styleWarning.normal.textColor = Color.red;
        styleWarning.fontStyle = FontStyle.Bold;
    }

    void ReadyMission()
    {
        readyMSI = true;
    }

    void Update()
    {
        if (readyMSI && !missionFinished)
        {
            if (missionPoints_Enemy <= 0)
            {
                missionFinished = true;
                missionStatus = 1;
            }
            else if (missionPoints_Player <= 0)
            {
                missionFinished = true;
                missionStatus = -1;
            }
        }

        if (showWarningToPlayer)
        {
            time_Warning += Time.deltaTime;
            if (time_Warning > wait_Warning)
            {
                showWarningToPlayer = false;
                time_Warning = 0f;
            }
        }
    }

    void OnGUI()
    {
        if (showWarningToPlayer && !missionFinished && !missionClient.menuOn)
        {
            GUI.Label(new Rect(Screen.width * 0.5f - Screen.height * 0.2f, Screen.height * 0.75f,
                Screen.height * 0.4f, Screen.height * 0.05f), "Warning: Enemy Missile", styleWarning);
        }
    }
}
