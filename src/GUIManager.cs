/*
 * Drives every screen of the game through GameManager.Instance.mainstate: handlers set the state,
 * and Update turns on the matching panel and turns off the others, so most handlers only change
 * state and let the next frame show it. Handlers also pause or play entries of SoundManager's s1
 * and m1 arrays, change Time.timeScale and load scenes by build index. Scenes 1 and 2 are treated
 * as menu scenes and 3 to 12 as missions. Progress and settings live in PlayerPrefs: five save
 * slots, the unlocked level, health kits and the control scheme. The static Instance is set in
 * Awake so other scripts can reach these handlers.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;


public class GUIManager : MonoBehaviour
{
    /// <summary>
    /// Set by Awake to whichever GUIManager woke last; Instance returns it.
    /// </summary>
    private static GUIManager instance;
    public Image ECG;
    public GameObject headshot;
    public GameObject Health1, Health2;
    public GameObject HealthFullMsg;
    public GameObject GetEnergyPack;
    public Text missionCompleteRewards;
    public Text TotalRewards;
    public Text GameOverHeading;
    public Text gameOverDesp;
    public Text HealthPercentage;
    /// <summary>
    /// The LoadSlot and SaveSlot labels show "Mission" plus the stored build index of their
    /// PlayerPrefs slot minus 2.
    /// </summary>
    public Text LoadSlot1txt, LoadSlot2txt, LoadSlot3txt, LoadSlot4txt, LoadSlot5txt, SaveSlot1txt, SaveSlot2txt, SaveSlot3txt, SaveSlot4txt, SaveSlot5txt, Instructiontext, GettoBasetext;
    /// <summary>
    /// StopScene is set true by pause, restart, game over and mission complete, and false by
    /// BackinGame and OnResume; Inoptions is true while the options panel is open.
    /// </summary>
    public bool meKilled, Isplaying, hittingOnTarget, StopScene, Inoptions;
    public GameObject instructions;
    public GameObject SAvepanel, LoadingImg, zoomManager, Zoomimg, comingSoon, HeadShotmsg;

    /// <summary>
    /// Top-level panels that Update switches on and off according to mainstate.
    /// </summary>
    public GameObject mainMenuObj, gameHUDObj, pauseObj, gameOverObj, OptionsObj, quitObj, startObj, MissioncompleteObj, LoadObj;
    public GameObject healthSlider, TiltButton, TouchButton, TiltButtonOFF, TouchButtonOFF, Bomb, joystick;
    private float panelTime;
    /// <summary>
    /// Levels holds the highest unlocked build index, loaded from and saved to the UnlockedLevels
    /// key.
    /// </summary>
    public int what, j, Levels;
    private int unlocking;
    public GameObject left, right;
    public Slider touchslid;

    public static GUIManager Instance
    {
        get { return instance; }
    }

    /// <summary>
    /// One image per mission scene, from gunimg1 for build index 3 to gunimg10 for 12, shown by
    /// Update when a mission is complete.
    /// </summary>
    public GameObject gunimg1, gunimg2, gunimg3, gunimg4, gunimg5, gunimg6, gunimg7, gunimg8, gunimg9, gunimg10;
    // Use this for initialization
    void Awake()
    {
        instance = this;
        // Every scene that loads starts at normal speed, whatever time scale the previous one
        // left.
        Time.timeScale = 1;
        // Keeps the screen on during tilt play when no touch arrives.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    void Start()
	{
        // With no stored value, only the first mission, build index 3, is unlocked.
        Levels = PlayerPrefs.GetInt("UnlockedLevels", 3);
    }


    /// <summary>
    /// Hides the instructions and marks play as started through Isplaying.
    /// </summary>
    public void InstructionsOff()
    {
        instructions.SetActive(false);
        Isplaying = true;
    }
    #region SAVE LOAD
    /// <summary>
    /// Stores the build index after the current scene, so loading this slot starts the next
    /// mission. The label subtracts 2 from that index: saving in scene 4 stores 5 and shows Mission
    /// 3.
    /// </summary>
    public void SaveSlot1()
    {
        PlayerPrefs.SetInt("Slot1", Application.loadedLevel + 1);
        SaveSlot1txt.text = "Mission " + (PlayerPrefs.GetInt("Slot1") - 2);
    }

    /// <summary>
    /// SaveSlot2 to SaveSlot5 repeat SaveSlot1, each with its own key and label.
    /// </summary>
    public void SaveSlot2()
    {
        PlayerPrefs.SetInt("Slot2", Application.loadedLevel + 1);
        SaveSlot2txt.text = "Mission " + (PlayerPrefs.GetInt("Slot2") - 2);
    }
    public void SaveSlot3()
    {
        PlayerPrefs.SetInt("Slot3", Application.loadedLevel + 1);
        SaveSlot3txt.text = "Mission " + (PlayerPrefs.GetInt("Slot3") - 2);

    }

    public void SaveSlot4()
    {
        PlayerPrefs.SetInt("Slot4", Application.loadedLevel + 1);
        SaveSlot4txt.text = "Mission " + (PlayerPrefs.GetInt("Slot4") - 2);
    }


    public void SaveSlot5()
    {
        PlayerPrefs.SetInt("Slot5", Application.loadedLevel + 1);
        SaveSlot5txt.text = "Mission " + (PlayerPrefs.GetInt("Slot5") - 2);
    }

    /// <summary>
    /// A stored 0, which is also what a missing key returns, marks an empty slot and does nothing.
    /// Otherwise this pauses menu music m1[0], loads the saved build index, shows the loading image
    /// and sets GAME so the HUD appears.
    /// </summary>
    public void LoadSlot1()
    {
        if (PlayerPrefs.GetInt("Slot1", 0) == 0)
        {

        }
        else
        {
            SoundManager.Instance.m1[0].Pause();
            Application.LoadLevel(PlayerPrefs.GetInt("Slot1"));
            LoadingImg.SetActive(true);
            GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        }
    }
    /// <summary>
    /// LoadSlot2 to LoadSlot5 repeat LoadSlot1, each for its own key.
    /// </summary>
    public void LoadSlot2()
    {
        if (PlayerPrefs.GetInt("Slot2", 0) == 0)
        {

        }
        else
        {
            SoundManager.Instance.m1[0].Pause();
            Application.LoadLevel(PlayerPrefs.GetInt("Slot2"));
            LoadingImg.SetActive(true);
            GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        }
    }
    public void LoadSlot3()
    {
        if (PlayerPrefs.GetInt("Slot3", 0) == 0)
        {

        }
        else
        {
            SoundManager.Instance.m1[0].Pause();
            Application.LoadLevel(PlayerPrefs.GetInt("Slot3"));
            LoadingImg.SetActive(true);
            GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        }
    }
    public void LoadSlot4()
    {
        if (PlayerPrefs.GetInt("Slot4", 0) == 0)
        {

        }
        else
        {
            SoundManager.Instance.m1[0].Pause();
            Application.LoadLevel(PlayerPrefs.GetInt("Slot4"));
            LoadingImg.SetActive(true);
            GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        }
    }
    public void LoadSlot5()
    {
        if (PlayerPrefs.GetInt("Slot5", 0) == 0)
        {

        }
        else
        {
            SoundManager.Instance.m1[0].Pause();
            Application.LoadLevel(PlayerPrefs.GetInt("Slot5"));
            LoadingImg.SetActive(true);
            GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        }
    }
    #endregion

    #region HEALTH
    /// <summary>
    /// Heals only when energy is below 100 and a kit is left. It adds 50 and clamps at 100, so 70
    /// becomes 100 and 40 becomes 90. The icon it hides depends on the kit count before the
    /// decrement: with 2 kits Health2 goes, with 1 Health1 goes. Otherwise a message shows and
    /// MsgDeactive hides it 2 seconds later.
    /// </summary>
    public void UseHealth()
    {
        if (energymenager.Instance.playerenergy < 100)
        {

            if (energymenager.Instance.HealthKits > 0)
            {
                // Pauses s1[2]; OnResume starts it again only at 30 energy or below.
                SoundManager.Instance.s1[2].Pause();
                energymenager.Instance.playerenergy = energymenager.Instance.playerenergy + 50;
                if (energymenager.Instance.playerenergy > 100)
                {
                    energymenager.Instance.playerenergy = 100;
                }
                if (energymenager.Instance.HealthKits == 2)
                {
                    Health2.SetActive(false);
                }
                else
                {
                    Health1.SetActive(false);
                }
                energymenager.Instance.HealthKits = energymenager.Instance.HealthKits - 1;
                HealthPercentage.text = energymenager.Instance.playerenergy + "%";
            }
            else
            {
                GetEnergyPack.SetActive(true);
                Invoke("MsgDeactive", 2f);
            }
        }
        else
        {
            HealthFullMsg.SetActive(true);
            Invoke("MsgDeactive", 2f);
        }
    }


    #endregion

    #region ZOOM
    /// <summary>
    /// Activates the zoom object, then uses Invoke to call GetZoom half a second later, so
    /// zoommanager.Instance.GetPlayer runs after the activation.
    /// </summary>
    public void ZoomManagerOn()
    {
        zoomManager.SetActive(true);
        Invoke("GetZoom", 0.5f);
    }

    public void GetZoom()
    {
        zoommanager.Instance.GetPlayer();
    }

    #endregion
    #region GUIMANAGERS

    #region CONTROLPANELFUNCTIONS
    /// <summary>
    /// The control scheme comes from the Controls key: 0 means tilt, and 1 or a missing key means
    /// touch. The four buttons copy the pattern set by OnTilt and OnTOuch so the current choice
    /// shows as on. Setting OPTIONS makes Update show OptionsObj.
    /// </summary>
    public void OnOptions()
    {
        Inoptions = true;
        StopScene = true;
        if (PlayerPrefs.GetInt("Controls", 1) == 0)
        {
            TiltButton.SetActive(true);
            TouchButton.SetActive(false);
            TiltButtonOFF.SetActive(false);
            TouchButtonOFF.SetActive(true);
        }
        else
        {
            TiltButton.SetActive(false);
            TouchButton.SetActive(true);
            TiltButtonOFF.SetActive(true);
            TouchButtonOFF.SetActive(false);
        }
        SoundManager.Instance.onButtonClick();

        GameManager.Instance.mainstate = GameManager.MainStates.OPTIONS;
    }
    #endregion

    #region SAVELOAD
    /// <summary>
    /// Sets LOAD first so Update shows LoadObj on the next frame. It then fills labels only for
    /// slots that hold a non-zero index; empty slots keep their existing text.
    /// </summary>
    public void OnloadPanel()
    {

        GameManager.Instance.mainstate = GameManager.MainStates.LOAD;
        SoundManager.Instance.onButtonClick();
        if (PlayerPrefs.GetInt("Slot1", 0) != 0)
        {
            LoadSlot1txt.text = "Mission " + (PlayerPrefs.GetInt("Slot1") - 2);

        }
        if (PlayerPrefs.GetInt("Slot2", 0) != 0)
        {
            LoadSlot2txt.text = "Mission " + (PlayerPrefs.GetInt("Slot2") - 2);

        }
        if (PlayerPrefs.GetInt("Slot3", 0) != 0)
        {
            LoadSlot3txt.text = "Mission " + (PlayerPrefs.GetInt("Slot3") - 2);

        }
        if (PlayerPrefs.GetInt("Slot4", 0) != 0)
        {
            LoadSlot4txt.text = "Mission " + (PlayerPrefs.GetInt("Slot4") - 2);

        }
        if (PlayerPrefs.GetInt("Slot5", 0) != 0)
        {
            LoadSlot5txt.text = "Mission " + (PlayerPrefs.GetInt("Slot5") - 2);

        }
    }
    /// <summary>
    /// Unlike the load panel, this opens SAvepanel directly without a state change, then refreshes
    /// the labels the same way.
    /// </summary>
    public void OnSavePanel()
    {
        SoundManager.Instance.onButtonClick();
        SAvepanel.SetActive(true);

        if (PlayerPrefs.GetInt("Slot1", 0) != 0)
        {
           
            SaveSlot1txt.text = "Mission " + (PlayerPrefs.GetInt("Slot1") - 2);

        }
        if (PlayerPrefs.GetInt("Slot2", 0) != 0)
        {
            SaveSlot2txt.text = "Mission " + (PlayerPrefs.GetInt("Slot2") - 2);

        }
        if (PlayerPrefs.GetInt("Slot3", 0) != 0)
        {
            SaveSlot3txt.text = "Mission " + (PlayerPrefs.GetInt("Slot3") - 2);

        }
        if (PlayerPrefs.GetInt("Slot4", 0) != 0)
        {
            SaveSlot4txt.text = "Mission " + (PlayerPrefs.GetInt("Slot4") - 2);

        }
        if (PlayerPrefs.GetInt("Slot5", 0) != 0)
        {
            SaveSlot5txt.text = "Mission " + (PlayerPrefs.GetInt("Slot5") - 2);

        }
    }
    public void BackFromSAve()
    {
        SoundManager.Instance.onButtonClick();
        SAvepanel.SetActive(false);
    }
    #endregion
    /// <summary>
    /// Clears the options and stop flags and returns to GAME; Update then brings back the HUD.
    /// </summary>
    public void BackinGame()
    {
        Inoptions = false;
        StopScene = false;
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
    }
    public void MoreApps()
    {
        SoundManager.Instance.onButtonClick();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
    }
    /// <summary>
    /// Plays the click and passes a title and store link to SocialNetworks.ShareURL.
    /// </summary>
    public void share()
    {
        SoundManager.Instance.onButtonClick();
        SocialNetworks.ShareURL("Frontline Commando War: One Man Army", "https://play.google.com/store/apps/details?id=com.samplestudio.frontline.commando.army.war");
    }

    private void OnRight()
    {
        right.SetActive(true);
    }

    private void OnLeft()
    {
        left.SetActive(true);
    }

    /// <summary>
    /// onShoot, onZoomTog and GunSwitch pass UI button presses on to GunHanddle.instance.
    /// </summary>
    public void onShoot()
    {
        GunHanddle.instance.Shoot();
    }

    public void onZoomTog()
    {
        GunHanddle.instance.ZoomToggle();
    }

    public void OnQuit()
    {
        Application.Quit();
    }

    /// <summary>
    /// Switches from game music m1[1] to menu music m1[0], restores the time scale, sets MENU and
    /// loads the scene named "main menui". It also hides comingSoon, which NextMission shows after
    /// the last mission.
    /// </summary>
    public void OnQuitInGame()
    {

        SoundManager.Instance.m1[1].Pause();
        SoundManager.Instance.m1[0].Play();
        comingSoon.SetActive(false);
        Time.timeScale = 1;
        GameManager.Instance.mainstate = GameManager.MainStates.MENU;
        LoadingImg.SetActive(true);
        Application.LoadLevel("main menui");
    }


    public void soundoninquit()
    {
        SoundManager.Instance.m1[0].Play();
    }

    /// <summary>
    /// Clears the base text and reloads the current build index with GAME set. It also resets the
    /// zoom scrollbar to 0 when zoommanager has one.
    /// </summary>
    public void OnRestart()
    {
        GettoBasetext.text = string.Empty;
        SoundManager.Instance.m1[1].Play();
        StopScene = true;
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        if (zoommanager.Instance.Slider!=null)
        {
            zoommanager.Instance.Slider.GetComponent<Scrollbar>().value = 0;

        }
    }

    /// <summary>
    /// Resumes game music and returns to GAME at normal time scale. s1[2] plays again only at 30
    /// energy or below, so 25 plays it and 31 does not.
    /// </summary>
    public void OnResume()
    {
        if (energymenager.Instance.playerenergy <= 30)
            SoundManager.Instance.s1[2].Play();
        SoundManager.Instance.m1[1].Play();
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        Time.timeScale = 1;
        StopScene = false;
    }

    /// <summary>
    /// Pauses game music, s1[1] and s1[2], then sets PAUSE, which Update shows as pauseObj. The ad
    /// request runs 0.8 seconds later through Invoke.
    /// </summary>
    public void OnPause()
    {
        SoundManager.Instance.m1[1].Pause();
        SoundManager.Instance.s1[2].Pause();
        SoundManager.Instance.s1[1].Pause();
        StopScene = true;
        Debug.Log("IN PAUSE");
        GameManager.Instance.mainstate = GameManager.MainStates.PAUSE;
        Invoke("ShowAd", 0.8f);

    }

    public void ShowAd()
    {
        AdsManager.Instance.ShowUnityAdmobHeyzap();
    }

    /// <summary>
    /// Silences the game sources, sets GAMEOVER, resets the zoom scrollbar and requests an ad 0.8
    /// seconds later. s1[3] is both paused and stopped, so if it plays again it starts from the
    /// beginning.
    /// </summary>
    public void GameOver()
    {
        SoundManager.Instance.m1[1].Pause();
        SoundManager.Instance.s1[2].Pause();
        SoundManager.Instance.s1[3].Pause();
        SoundManager.Instance.s1[5].Pause();
        SoundManager.Instance.s1[6].Pause();
        SoundManager.Instance.s1[1].Pause();
        StopScene = true;
        GameManager.Instance.mainstate = GameManager.MainStates.GAMEOVER;
        SoundManager.Instance.s1[3].Stop();
        if (zoommanager.Instance.Slider!=null)
        {
            zoommanager.Instance.Slider.GetComponent<Scrollbar>().value = 0;

        }
        Invoke("ShowAdGO", 0.8f);
    }

    public void ShowAdGO()
    {
        AdsManager.Instance.ShowUnityAdmobHeyzap();
    }

    public void GunSwitch()
    {
        GunHanddle.instance.SwitchGun();
    }

    /// <summary>
    /// Resets the joystick through ResetVal, swaps game music for menu music, then unlocks the next
    /// build index. Finishing scene 5 with Levels at 5 raises Levels to 6, while replaying scene 3
    /// with Levels at 6 leaves it unchanged.
    /// </summary>
    public void MissionComplete()
    {

        joystick.GetComponent<CnControls.SimpleJoystick>().ResetVal();
        SoundManager.Instance.m1[1].Pause();
        SoundManager.Instance.m1[0].Play();
        SoundManager.Instance.s1[2].Pause();
        SoundManager.Instance.s1[1].Pause();
        

        StopScene = true;
        // Levels is the build index of the furthest unlocked mission; only completing a mission at or
        // past it unlocks the one after.
        if (Application.loadedLevel + 1 > Levels)
            Levels = Application.loadedLevel + 1;
        // Health kits carry into the next mission through the Kits key.
        PlayerPrefs.SetInt("Kits", energymenager.Instance.HealthKits);
        GameManager.Instance.mainstate = GameManager.MainStates.MISSIONCOMPLETE;


        // Unlock progress is kept across sessions under UnlockedLevels, the key Start reads.
        PlayerPrefs.SetInt("UnlockedLevels", Levels);
        Invoke("ShowAdGO", 0.8f);
    }

    /// <summary>
    /// Build index 12 is treated as the last mission, so this shows comingSoon instead of loading
    /// 13. Any other scene loads the next index with GAME set.
    /// </summary>
    public void NextMission()
    {
        SoundManager.Instance.m1[0].Pause();
        SoundManager.Instance.m1[1].Play();
        SoundManager.Instance.s1[2].Pause();
        Time.timeScale = 1;

        if (Application.loadedLevel == 12)
        {
            comingSoon.SetActive(true);
            
           
           

        }

        else
        {
            GameManager.Instance.mainstate = GameManager.MainStates.GAME;
            Application.LoadLevel(Application.loadedLevel + 1);
            LoadingImg.SetActive(true);
        }


    }


    public void OnPlay()
    {
        SoundManager.Instance.onButtonClick();
        CrossMarket.Hide();
    }
    /// <summary>
    /// Starts a new game: resets Kits to 2 and loads build index 3, the first mission.
    /// </summary>
    public void OnPlayBtn()
    {
        SoundManager.Instance.m1[0].Pause();
        LoadingImg.SetActive(true);
        PlayerPrefs.SetInt("Kits", 2);
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        SoundManager.Instance.onButtonClick();

        Application.LoadLevel(3);
    }

    /// <summary>
    /// Stores tilt as 0 in Controls and writes PlayerPrefs to disk at once; OnOptions reads the
    /// same key.
    /// </summary>
    public void OnTilt()
    {
        PlayerPrefs.SetInt("Controls", 0);
        PlayerPrefs.Save();
        TiltButton.SetActive(true);
        TouchButton.SetActive(false);
        TiltButtonOFF.SetActive(false);
        TouchButtonOFF.SetActive(true);
        Debug.Log("Tilt Settings");
    }
    /// <summary>
    /// Stores touch as 1 and shows the inverse of OnTilt's button pattern.
    /// </summary>
    public void OnTOuch()
    {
        PlayerPrefs.SetInt("Controls", 1);
        TiltButton.SetActive(false);
        TouchButton.SetActive(true);
        TiltButtonOFF.SetActive(true);
        TouchButtonOFF.SetActive(false);
        Debug.Log("Touch Settings");
    }

    public void StartLevel()
    {
        SoundManager.Instance.onButtonClick();
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
    }
    /// <summary>
    /// In scenes 1 and 2 this returns to MENU with the quit dialog hidden; in any other scene the
    /// back button returns to the pause panel.
    /// </summary>
    public void BackTOMenu()
    {
        Inoptions = false;
        if (Application.loadedLevel == 1 || Application.loadedLevel == 2)
        {
            SoundManager.Instance.onButtonClick();
            GameManager.Instance.mainstate = GameManager.MainStates.MENU;
            quitObj.SetActive(false);
        }
        else
        {
            SoundManager.Instance.onButtonClick();
            GameManager.Instance.mainstate = GameManager.MainStates.PAUSE;
        }
    }
    #endregion
    /// <summary>
    /// Hides both health messages; UseHealth schedules this 2 seconds after showing one.
    /// </summary>
    public void MsgDeactive()
    {
        GetEnergyPack.SetActive(false);
        HealthFullMsg.SetActive(false);
    }
    #region UPDATE
    /// <summary>
    /// Each block ties one mission build index, from 3 to 12, to one gun image. The image turns on
    /// while MissioncompleteObj is active in that scene and turns off in every other scene.
    /// </summary>
    void Update()
    {
        if (SceneManager.GetActiveScene().buildIndex == 3)
        {
            if (MissioncompleteObj.activeSelf)
            {
                gunimg1.SetActive(true);

            }
            else
            {

            }
        }
        else
        {
            gunimg1.SetActive(false);
        }


        if (SceneManager.GetActiveScene().buildIndex == 4)
        {
            if (MissioncompleteObj.activeSelf)
            {
                gunimg2.SetActive(true);

            }
            else
            {

            }
        }
        else
        {
            gunimg2.SetActive(false);
        }


        if (SceneManager.GetActiveScene().buildIndex == 5)
        {
            if (MissioncompleteObj.activeSelf)
            {
                gunimg3.SetActive(true);

            }
            else
            {

            }
        }
        else
        {
            gunimg3.SetActive(false);
        }

        if (SceneManager.GetActiveScene().buildIndex == 6)
        {
            if (MissioncompleteObj.activeSelf)
            {
                gunimg4.SetActive(true);

            }
            else
            {

            }
        }
        else
        {
            gunimg4.SetActive(false);
        }

        if (SceneManager.GetActiveScene().buildIndex == 7)
        {
            if (MissioncompleteObj.activeSelf)
            {
                gunimg5.SetActive(true);

            }
            else
            {

            }
        }
        else
        {
            gunimg5.SetActive(false);
        }

        if (SceneManager.GetActiveScene().buildIndex == 8)
        {
            if (MissioncompleteObj.activeSelf)
            {
                gunimg6.SetActive(true);

            }
            else
            {

            }
        }
        else
        {
            gunimg6.SetActive(false);
        }

        if (SceneManager.GetActiveScene().buildIndex == 9)
        {
            if (MissioncompleteObj.activeSelf)
            {
                gunimg7.SetActive(true);

            }
            else
            {

            }
        }
        else
        {
            gunimg7.SetActive(false);
        }
        if (SceneManager.GetActiveScene().buildIndex == 10)
        {
            if (MissioncompleteObj.activeSelf)
            {
                gunimg8.SetActive(true);

            }
            else
            {

            }
        }
        else
        {
            gunimg8.SetActive(false);
        }
        if (SceneManager.GetActiveScene().buildIndex == 11)
        {
            if (MissioncompleteObj.activeSelf)
            {
                gunimg9.SetActive(true);

            }
            else
            {

            }
        }
        else
        {
            gunimg9.SetActive(false);
        }

        if (SceneManager.GetActiveScene().buildIndex == 12)
        {
            if (MissioncompleteObj.activeSelf)
            {
                gunimg10.SetActive(true);

            }
            else
            {

            }
        }
        else
        {
            gunimg10.SetActive(false);
        }


        // Back-key state machine: MENU and QUIT toggle each other, GAME pauses, OPTIONS returns as
        // BackTOMenu does and LOAD returns to MENU. Only one branch runs per press, so a single
        // press cannot move through two states.
        if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.MENU)
        {
            GameManager.Instance.mainstate = GameManager.MainStates.QUIT;
        }

        else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.QUIT)
        {
            GameManager.Instance.mainstate = GameManager.MainStates.MENU;
            quitObj.SetActive(false);
        }

        else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.GAME)
        {
            Debug.Log("ingame");
            GameManager.Instance.mainstate = GameManager.MainStates.PAUSE;
            // OnPause sets PAUSE again, and also pauses the audio and schedules the ad.
            OnPause();
        }

        else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.OPTIONS)
        {
            Inoptions = false;
            GameManager.Instance.mainstate = Application.loadedLevel == 1 || Application.loadedLevel == 2 ? GameManager.MainStates.MENU : GameManager.MainStates.PAUSE;
        }

        else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.LOAD)
        {
            GameManager.Instance.mainstate = GameManager.MainStates.MENU;
        }


        //MainSates

        if (GameManager.Instance.mainstate == GameManager.MainStates.MENU && mainMenuObj.activeSelf != true)
        {
            // The activeSelf guard makes this block run once per entry into MENU instead of every
            // frame.
            startObj.SetActive(false);
            gameHUDObj.SetActive(false);
            mainMenuObj.SetActive(true);
            LoadObj.SetActive(false);
            pauseObj.SetActive(false);
            MissioncompleteObj.SetActive(false);
            gameOverObj.SetActive(false);
            OptionsObj.SetActive(false);
            quitObj.SetActive(false);
        }


        else if (GameManager.Instance.mainstate == GameManager.MainStates.GAME && gameHUDObj.activeSelf != true)
        {
            // Runs once per entry into GAME, guarded by the HUD's activeSelf, and hides any
            // headshot message left showing.
            HeadShotmsg.SetActive(false);
            Debug.Log("Enetring times");
            gameHUDObj.SetActive(true);
            mainMenuObj.SetActive(false);
            startObj.SetActive(false);
            pauseObj.SetActive(false);
            MissioncompleteObj.SetActive(false);
            gameOverObj.SetActive(false);
            LoadObj.SetActive(false);
            OptionsObj.SetActive(false);
            quitObj.SetActive(false);
        }


        else if (GameManager.Instance.mainstate == GameManager.MainStates.PAUSE)
        {
            // PAUSE has no activeSelf guard, so these calls repeat on every frame while paused.
            gameHUDObj.SetActive(false);
            mainMenuObj.SetActive(false);
            startObj.SetActive(false);
            pauseObj.SetActive(true);
            MissioncompleteObj.SetActive(false);
            gameOverObj.SetActive(false);
            OptionsObj.SetActive(false);
            quitObj.SetActive(false);

        }

        else if (GameManager.Instance.mainstate == GameManager.MainStates.GAMEOVER)
        {
            // GAMEOVER is also unguarded and is reapplied each frame.
            gameHUDObj.SetActive(false);
            mainMenuObj.SetActive(false);
            pauseObj.SetActive(false);
            MissioncompleteObj.SetActive(false);
            gameOverObj.SetActive(true);
            startObj.SetActive(false);
            OptionsObj.SetActive(false);
            quitObj.SetActive(false);

        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.MISSIONCOMPLETE && MissioncompleteObj.activeSelf != true)
        {
            // While MissioncompleteObj is active, the gun-image blocks above show this scene's
            // gun.
            gameHUDObj.SetActive(false);
            mainMenuObj.SetActive(false);
            MissioncompleteObj.SetActive(true);
            pauseObj.SetActive(false);
            gameOverObj.SetActive(false);
            startObj.SetActive(false);
            OptionsObj.SetActive(false);
            quitObj.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.OPTIONS && OptionsObj.activeSelf != true)
        {
            // The ad request sits inside the activeSelf guard, so it fires once per entry into
            // OPTIONS and not on every frame.
            gameHUDObj.SetActive(false);
            mainMenuObj.SetActive(false);
            startObj.SetActive(false);
            pauseObj.SetActive(false);
            MissioncompleteObj.SetActive(false);
            gameOverObj.SetActive(false);
            OptionsObj.SetActive(true);
            quitObj.SetActive(false);
            AdsManager.Instance.ShowUnityAdmobHeyzap();


        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.LOAD && LoadObj.activeSelf != true)
        {
            // LOAD keeps the main menu hidden while LoadObj is shown.
            gameHUDObj.SetActive(false);
            mainMenuObj.SetActive(false);
            startObj.SetActive(false);
            pauseObj.SetActive(false);
            MissioncompleteObj.SetActive(false);
            gameOverObj.SetActive(false);
            LoadObj.SetActive(true);
            OptionsObj.SetActive(false);
            quitObj.SetActive(false);


        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.QUIT && quitObj.activeSelf != true)
        {
            // QUIT leaves mainMenuObj on so the quit dialog appears over the menu, and requests an
            // ad once per entry.
            gameHUDObj.SetActive(false);
            mainMenuObj.SetActive(true);
            startObj.SetActive(false);
            pauseObj.SetActive(false);
            MissioncompleteObj.SetActive(false);
            gameOverObj.SetActive(false);
            OptionsObj.SetActive(false);
            quitObj.SetActive(true);
            AdsManager.Instance.ShowUnityAdmobHeyzap();

        }
    }
    #endregion
}
