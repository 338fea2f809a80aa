/*
 * Runs the in-mission pause menu and the end-of-mission result screen with immediate-mode GUI. It
 * reads missionFinished, missionStatus, thisMissionNum and isFinalMission from the scene's
 * MissionManager_SNW. While the mission runs, OnGUI toggles menuOn and raises signal flags, and
 * Update turns them into effects: it pauses through Time.timeScale, loads the main menu or ends
 * the process. Once the mission has ended, OnGUI shows a victory or defeat image and a growing
 * confirm button. That button moves on to the next mission, the ending scene or the main menu, and
 * saves progress on victory.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Diagnostics;

public class MissionClientManager_SNW : MonoBehaviour
{
    /// <summary>
    /// Other scripts read this. MissionIntro_SNW and PlayerControl_SNW hide their GUI while it is
    /// true, and Update holds Time.timeScale at 0 for as long as it stays true.
    /// </summary>
    public bool menuOn = false;

    /// <summary>
    /// The home button in OnGUI sets this to 1, and Update consumes it by loading the main menu and
    /// resetting it to 0. signal_Exit follows the same pattern for the exit button.
    /// </summary>
    int signal_MoveToMainMenu = 0;
    int signal_Exit = 0;

    MissionManager_SNW missionManager;
    MainData_SNW mainData;

    public Texture image_Menu;
    public Texture image_MainTitle;
    public Texture image_ReturnButton;
    public Texture image_RestartButton;
    public Texture image_HomeButton;
    public Texture image_ExitButton;
    public Texture image_ConfirmButton;

    public Texture image_Victory;
    public Texture image_Defeat;

    GUIStyle styleButton;

    /// <summary>
    /// Screen.width is divided as an integer before the result is stored as a float. For example,
    /// 1920 / 15 = 128 for the menu button and 1920 / 7 = 274 for the other buttons.
    /// </summary>
    float menuButtonSize = Screen.width / 15;
    float buttonSize = Screen.width / 7;

    /// <summary>
    /// Scale factor of the confirm button on the result screen. It grows from 0 toward 1 only on
    /// repaint events, so it rises once per drawn frame.
    /// </summary>
    float confirmButtonEffect = 0;

    /// <summary>
    /// The managers are found by GameObject name, so objects with those names must exist at Awake.
    /// timeScale is reset here because the restart button loads a scene while the open menu holds
    /// timeScale at 0, and timeScale carries over between scenes.
    /// </summary>
    private void Awake()
    {
        missionManager = GameObject.Find("MissionManager_SNW").GetComponent<MissionManager_SNW>();
        mainData = GameObject.Find("MainData_SNW").GetComponent<MainData_SNW>();

        Init_GUI();
        Time.timeScale = 1f;
    }
    private void Init_GUI()
    {
        styleButton = new GUIStyle();
        styleButton.richText = true;
        styleButton.fontSize = Screen.height / 45;
        styleButton.normal.textColor = Color.white;
        styleButton.fontStyle = FontStyle.Bold;
    }
    void OnGUI()
    {
        if (missionManager.missionFinished == false)
        {
            if (menuOn == false)
            {
                if (GUI.Button(new Rect(Screen.width * 14 / 15 - menuButtonSize * 0.5f, 
                    Screen.height/30, menuButtonSize*2f, menuButtonSize), image_Menu, styleButton))
                {
                    menuOn = true;
                }
            }

            else if(menuOn == true)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.5f - buttonSize * 1.3f, Screen.height * 0.045f - buttonSize * 0.325f,
                    buttonSize*2.6f, buttonSize*1.3f), image_MainTitle); //Main title

                if (GUI.Button(new Rect(Screen.width * 0.5f - buttonSize * 0.75f, Screen.height * 0.22f,
                    buttonSize*1.5f, buttonSize * 0.75f), image_ReturnButton , styleButton)) //return button
                {
                    Time.timeScale = 1f;
                    menuOn = false;
                }

                if (GUI.Button(new Rect(Screen.width * 0.5f - buttonSize * 0.75f, Screen.height * 0.37f,
                    buttonSize * 1.5f, buttonSize * 0.75f), image_RestartButton, styleButton)) //restart button
                {
                    LoadMissionScene(missionManager.thisMissionNum);
                }

                if (GUI.Button(new Rect(Screen.width * 0.5f - buttonSize * 0.75f, Screen.height * 0.52f,
                    buttonSize * 1.5f, buttonSize * 0.75f), image_HomeButton, styleButton)) //home button
                {
                    menuOn = false;
                    signal_MoveToMainMenu = 1;
                }

                // The exit button is drawn on Android or in the Windows editor. Update ends the
                // process only on an Android device outside the editor, so in the editor pressing
                // it just clears the signal.
                if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor)
                {
                    if (GUI.Button(new Rect(Screen.width * 0.5f - buttonSize * 0.75f, Screen.height * 0.67f,
                        buttonSize * 1.5f, buttonSize * 0.75f), image_ExitButton, styleButton)) //exit button
                    {
                        signal_Exit = 1;
                    }
                }


            }
        }
        else
        {
            if(missionManager.missionStatus == 1)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.5f - buttonSize * 1.5f, Screen.height * 0.1f,
                    buttonSize * 3f, buttonSize * 3f), image_Victory);
            }
            else
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.5f - buttonSize * 1.5f, Screen.height * 0.1f,
                    buttonSize * 3f, buttonSize * 3f), image_Defeat);
            }

            // At 2.5 per second the button reaches full size in about 0.4 s. Because x is offset
            // by half the scaled width, the button grows around the horizontal centre of the
            // screen.
            if (confirmButtonEffect < 1 && Event.current.type == EventType.Repaint)
            {
                confirmButtonEffect += Time.deltaTime *2.5f;
            }

            if (GUI.Button(new Rect(Screen.width * 0.5f - buttonSize * 0.5f * confirmButtonEffect, Screen.height * 0.7f,
                    buttonSize * confirmButtonEffect, buttonSize * confirmButtonEffect), image_ConfirmButton, styleButton)) //confirm button
            {
                if (missionManager.missionStatus == 1)
                {
                    // On the final mission the ending scene is loaded and the finished mission
                    // number is saved. Otherwise the next mission is loaded and its number is
                    // saved. LoadScene completes after the current frame, so the save lines that
                    // follow still run.
                    if(missionManager.isFinalMission == true)
                    {
                        LoadMissionScene(-1);
                        mainData.currentMissionNum = missionManager.thisMissionNum;
                        mainData.Save(mainData.currentMissionNum);
                    }
                    else
                    {
                        LoadMissionScene(missionManager.thisMissionNum + 1);
                        mainData.currentMissionNum = missionManager.thisMissionNum +1;
                        mainData.Save(mainData.currentMissionNum);
                    }
                }
                // Defeat returns to the main menu (scene 0) instead of restarting the mission. A
                // status of neither 1 nor -1 shows the defeat image but does nothing on confirm.
                if (missionManager.missionStatus == -1)
                {
                    LoadMissionScene(0);
                }
            }
        }

    }

    /// <summary>
    /// Maps -1 to the ending scene, 0 to the main menu and 1 to 15 to the matching mission scene.
    /// Any other number loads nothing.
    /// </summary>
    public void LoadMissionScene(int sceneNum)
    {
        if ( sceneNum == -1)
        {
            SceneManager.LoadScene("MissionEnding_SNW");
        }
        if (sceneNum == 0)
        {
            SceneManager.LoadScene("MainMenu_SNW");
        }
        if (sceneNum == 1)
        {
            SceneManager.LoadScene("Mission_01_SNW");
        }
        if (sceneNum == 2)
        {
            SceneManager.LoadScene("Mission_02_SNW");
        }
        if (sceneNum == 3)
        {
            SceneManager.LoadScene("Mission_03_SNW");
        }
        if (sceneNum == 4)
        {
            SceneManager.LoadScene("Mission_04_SNW");
        }
        if (sceneNum == 5)
        {
            SceneManager.LoadScene("Mission_05_SNW");
        }
        if (sceneNum == 6)
        {
            SceneManager.LoadScene("Mission_06_SNW");
        }
        if (sceneNum == 7)
        {
            SceneManager.LoadScene("Mission_07_SNW");
        }
        if (sceneNum == 8)
        {
            SceneManager.LoadScene("Mission_08_SNW");
        }
        if (sceneNum == 9)
        {
            SceneManager.LoadScene("Mission_09_SNW");
        }
        if (sceneNum == 10)
        {
            SceneManager.LoadScene("Mission_10_SNW");
        }
        if (sceneNum == 11)
        {
            SceneManager.LoadScene("Mission_11_SNW");
        }
        if (sceneNum == 12)
        {
            SceneManager.LoadScene("Mission_12_SNW");
        }
        if (sceneNum == 13)
        {
            SceneManager.LoadScene("Mission_13_SNW");
        }
        if (sceneNum == 14)
        {
            SceneManager.LoadScene("Mission_14_SNW");
        }
        if (sceneNum == 15)
        {
            SceneManager.LoadScene("Mission_15_SNW");
        }
    }

    /// <summary>
    /// The home signal first resets timeScale and then loads the menu. After that the pause rule
    /// applies: timeScale is 0 while the menu is open and is forced back to 1 otherwise.
    /// </summary>
    void Update()
    {
        if (signal_MoveToMainMenu == 1)
        {
            Time.timeScale = 1f;
            SceneManager.LoadScene("MainMenu_SNW");
            signal_MoveToMainMenu = 0;
        }
        if (menuOn == true)
        {
            Time.timeScale = 0f;
        }
        else
        {
            if (Time.timeScale != 1)
            {
                Time.timeScale = 1f;
            }
        }
        if (signal_Exit == 1)
        {
            signal_Exit = 0;
            if (Application.platform == RuntimePlatform.Android && Application.isEditor == false)
            {
                Process.GetCurrentProcess().Kill();
            }
        }
        // F9 and F10 force the mission to end as a victory or a defeat, and OnGUI switches to the
        // result screen on its next pass.
        if (Input.GetKeyDown(KeyCode.F9))
        {
            missionManager.missionFinished = true;
            missionManager.missionStatus = 1;
        }
        if (Input.GetKeyDown(KeyCode.F10))
        {
            missionManager.missionFinished = true;
            missionManager.missionStatus = -1;
        }
    }
}
