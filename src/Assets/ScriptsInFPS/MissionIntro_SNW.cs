/*
 * Shows a fading title card with a battleship image at the start of a mission, then destroys its
 * own GameObject. Awake looks up the mission and menu managers, picks the title for the current
 * mission number and measures it so it can be centred. OnGUI draws and fades the card only while
 * the mission is running and the pause menu is closed, so the fade stops while the menu is open.
 */
using UnityEngine;

public class MissionIntro_SNW : MonoBehaviour
{
    string str_MissionIntro;

    public Texture image_Battleship;

    MissionManager_SNW missionManager;
    MissionClientManager_SNW missionClient;

    GUIStyle styleInfo;
    GUIContent contentInfo;
    Vector2 sizeInfo;

    /// <summary>
    /// Integer division, so a 1080-pixel-high screen gives 108.
    /// </summary>
    float infoSize = Screen.height / 10;

    /// <summary>
    /// Alpha of the title text colour. It drops by 0.075 per second of drawn frames, so it reaches
    /// 0 after about 13.3 seconds.
    /// </summary>
    float alphaInfo = 1f;

    private void Awake()
    {
        missionManager = GameObject.Find("MissionManager_SNW").GetComponent<MissionManager_SNW>();
        missionClient = GameObject.Find("MissionClientManager_SNW").GetComponent<MissionClientManager_SNW>();

        Init_MissionInfo();
        Init_GUI();
    }

    /// <summary>
    /// Titles exist only for missions 1 to 15. For any other number the string stays null.
    /// </summary>
    void Init_MissionInfo()
    {
        if(missionManager.thisMissionNum == 1)
        {
            str_MissionIntro = "Mission 1: Unexpected War";
        }

        if (missionManager.thisMissionNum == 2)
        {
            str_MissionIntro = "Mission 2: Irreversible Status";
        }

        if (missionManager.thisMissionNum == 3)
        {
            str_MissionIntro = "Mission 3: A Containment Offensive";
        }

        if (missionManager.thisMissionNum == 4)
        {
            str_MissionIntro = "Mission 4: Unknown Augmentation Forces";
        }

        if (missionManager.thisMissionNum == 5)
        {
            str_MissionIntro = "Mission 5: Enemy Base Attack";
        }

        if (missionManager.thisMissionNum == 6)
        {
            str_MissionIntro = "Mission 6: Another Enemy Base Attack";
        }

        if (missionManager.thisMissionNum == 7)
        {
            str_MissionIntro = "Mission 7: Enemy Reinforcements";
        }

        if (missionManager.thisMissionNum == 8)
        {
            str_MissionIntro = "Mission 8: A Surprise Attack";
        }

        if (missionManager.thisMissionNum == 9)
        {
            str_MissionIntro = "Mission 9: Remnants Sweeping";
        }

        if (missionManager.thisMissionNum == 10)
        {
            str_MissionIntro = "Mission 10: Enemy's Siege";
        }

        if (missionManager.thisMissionNum == 11)
        {
            str_MissionIntro = "Mission 11: Persistent Chase";
        }

        if (missionManager.thisMissionNum == 12)
        {
            str_MissionIntro = "Mission 12: Counteroffensive";
        }

        if (missionManager.thisMissionNum == 13)
        {
            str_MissionIntro = "Mission 13: Interdiction Operation";
        }

        if (missionManager.thisMissionNum == 14)
        {
            str_MissionIntro = "Mission 14: Slanted War";
        }

        if (missionManager.thisMissionNum == 15)
        {
            str_MissionIntro = "Mission 15: Last Battle";
        }


    }

    /// <summary>
    /// Must run after Init_MissionInfo, because the content and its measured size are built from
    /// the chosen title. sizeInfo.x is later used to centre the text horizontally.
    /// </summary>
    void Init_GUI()
    {
        styleInfo = new GUIStyle();
        styleInfo.richText = true;
        styleInfo.fontSize = Screen.height / 35;
        styleInfo.fontStyle = FontStyle.Bold;

        contentInfo = new GUIContent(str_MissionIntro);
        sizeInfo = styleInfo.CalcSize(contentInfo);

    }

    void OnGUI()
    {

        if (missionManager.missionFinished == false && missionClient.menuOn == false )
        {
            styleInfo.normal.textColor = new Color(255, 255, 255, alphaInfo);


            if (alphaInfo > 0f)
            {
                // The decrement happens only on repaint, so alpha falls once per drawn frame
                // rather than once per GUI event.
                if (Event.current.type == EventType.Repaint) alphaInfo -= Time.deltaTime*0.075f;
            }
            else
            {
                // When alpha reaches 0 the GameObject is destroyed. The labels below still draw in
                // this pass, because Destroy takes effect at the end of the frame.
                Destroy(gameObject);
            }
            GUI.Label(new Rect(Screen.width * 0.5f - Screen.height * 0.25f, Screen.height * 0.3f - Screen.height * 0.125f, 
                Screen.height * 0.5f, Screen.height * 0.25f), image_Battleship, styleInfo);

            GUI.Label(new Rect(Screen.width * 0.515f - sizeInfo.x * 0.5f, Screen.height * 0.3f, infoSize, infoSize), str_MissionIntro, styleInfo);
        }

    }
}
