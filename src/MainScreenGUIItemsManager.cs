/*
 * Handles button presses and the Escape key for the menu, tutorial, play, pause, game-over and
 * shop screens. Each selected GUI item is routed by its name to a screen load through
 * _screenManager, plus changes to the Scoring, Health, TimeManagement and PowerUp singletons.
 * Starting or restarting play recomputes the shuriken total, resets health, score and kill
 * counters, destroys AI and shuriken objects by tag, spawns a fresh AI prefab and swaps the
 * background-audio object. Volume, tutorial choice, the ad-removal flag and purchase counts are
 * kept in PlayerPrefs, and ad and purchase requests go to ExternalInterfaceHandler, whose purchase
 * results come back through UpdateReceivedStatus.
 */
using UnityEngine;

public class MainScreenGUIItemsManager : GUIItemsManager
{
    /// <summary>
    /// Pair of toggle items that sound() shows one at a time, depending on the stored volume value.
    /// </summary>
    public Transform _audioOn;
    public Transform _audioOff;

    /// <summary>
    /// Suffix of the first tutorial screen name; nothing in this class assigns it, so Play always
    /// opens "Tutorials1".
    /// </summary>
    private int i = 1;

    /// <summary>
    /// Spawned at the origin each time play starts or restarts, after the old AI objects have been
    /// looked up for destruction.
    /// </summary>
    public Transform _aiPrefab;
    Vector3 bombVelocity;

    /// <summary>
    /// Instantiated on every handled selection as the click sound.
    /// </summary>
    public GameObject audioClick;
    public GameObject audioBG;
    public GameObject audioBgAtGamePlay;


    /// <summary>
    /// Refreshed every frame by Update, and left null in scenes that show no counters.
    /// </summary>
    public GUIText _noOfPowerUp;
    public GUIText _noOfShuriken;

    /// <summary>
    /// Each of these objects is instantiated at the origin as the visual effect for one particular
    /// button.
    /// </summary>
    public GameObject _shurikenforPlay;
    public GameObject _shurikenforShop;
    public GameObject _shurikenforRemoveAds;
    public GameObject _shurikenForback;
    public GameObject _shurikenforResume;
    public GameObject _shurikenforMain;
    public GameObject _shurikenforRetry;
    public GameObject _shurikenforRetryFromGameOver;
    public GameObject _shurikenforShopFromGameOver;
    public GameObject _shurikenforPauseToMain;

    

    /// <summary>
    /// Pair of toggle items that tutorial() shows one at a time, depending on the stored tutorials
    /// value.
    /// </summary>
    public GameObject _tutorialsOn;
    public GameObject _tutorialsOff;
    public bool tutorials;

    public GameObject _removeAdd;
    bool back;
    /// <summary>
    /// Latch for the held Escape key, so each press acts only once.
    /// </summary>
    bool quit;

    void Start()
    {
        // Base initialisation runs first, because OnSelectedEvent acts only after the base state
        // reports Settled.
        base.Init();
        if (_audioOn != null && _audioOff != null)
        {
            // tutorial() shares this null check, so the tutorial items are touched only in scenes
            // that also assign both audio items.
            sound();
            tutorial();
        }
        // Hides the remove-ads button when an earlier purchase has already been stored.
        if (PlayerPrefs.GetInt("removeAdd") == 1 && _removeAdd != null)
        { _removeAdd.SetActive(false); }
    }

    public override void OnSelectedEvent(GUIItem item)
    {

        // Input is ignored until the manager has settled and has a screen manager. The branches
        // below are separate ifs, but because item names differ, only one of them runs per press.
        if (this.meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
        {
            Debug.Log("----- In Derived class event handle : " + item.name);
            Instantiate(audioClick, Vector3.zero, Quaternion.identity);
            if (item.name == "PowerUP")
            {
                // A power-up is spent only while at least one object tagged AI1 exists; the stored
                // count then drops by one, for example from 3 to 2.
                GameObject[] targets = GameObject.FindGameObjectsWithTag("AI1");
                if (targets.Length > 0)
                {
                    PowerUp.instance.PowerUpCall();
                    PlayerPrefs.SetInt("PowerUpCount", PlayerPrefs.GetInt("PowerUpCount") - 1);
                }
            }
            if (item.name == "Next1")
            {
                _screenManager.LoadScreen("Tutorials2");  
            }
            if (item.name == "Next2")
            {
                _screenManager.LoadScreen("Tutorials3");
            }
            if (item.name == "Next3")
            {
                _screenManager.LoadScreen("Tutorials4");
            }
            if (item.name == "Next4")
            {
                _screenManager.LoadScreen("Tutorials5");
            }
            // The last tutorial page and Skip both start play like Play with tutorials set to 1,
            // and they also zero the kill counters.
            if (item.name == "Next5"||item.name=="Skip")
            {
                Scoring.instance.shurikenCount();
                // Shots available are the fixed starting count plus the purchased count. For
                // example, 10 fixed plus 5 bought gives 15.
                Scoring.instance._noofShurikenAtThatTime = (Scoring.instance._noOfshurikenStartGameFixed + PlayerPrefs.GetInt("buyShuriken"));
                _screenManager.LoadScreen("PlayModeNew"); 
                Scoring.instance.pause = false; 
                Instantiate(_aiPrefab, Vector3.zero, Quaternion.identity);
                // Removes the first object tagged BG (the menu music) before the gameplay music is
                // spawned.
                if (GameObject.FindGameObjectWithTag("BG") != null)
                {
                    Destroy(GameObject.FindGameObjectWithTag("BG"));
                }

                Instantiate(audioBgAtGamePlay, Vector3.zero, Quaternion.identity);
                Scoring.instance._totalNoofAIKilled = 0;
                Scoring.instance._totalNoOfGoodPersonKilled = 0; 
            }
            // A stored tutorials value of 1 goes straight to play; a value of 0 takes the next
            // branch and opens the tutorial pages.
            if (item.name == "Play" && PlayerPrefs.GetInt("tutorials") == 1) 
            { 
                Scoring.instance.shurikenCount();
                Scoring.instance._noofShurikenAtThatTime = (Scoring.instance._noOfshurikenStartGameFixed + PlayerPrefs.GetInt("buyShuriken"));
                Instantiate(_shurikenforPlay, Vector3.zero, Quaternion.identity);
                _screenManager.LoadScreen("PlayModeNew");
                Scoring.instance.pause = false; 
                Instantiate(_aiPrefab, Vector3.zero, Quaternion.identity);
                if (GameObject.FindGameObjectWithTag("BG") != null)
                {
                    Destroy(GameObject.FindGameObjectWithTag("BG"));
                }
                Instantiate(audioBgAtGamePlay, Vector3.zero, Quaternion.identity);
            }

            if (item.name == "Play" && PlayerPrefs.GetInt("tutorials") == 0)
            {

                Instantiate(_shurikenforPlay, Vector3.zero, Quaternion.identity);
                // With i at 1 this loads "Tutorials1"; Next1 to Next4 then step through pages 2 to
                // 5.
                _screenManager.LoadScreen("Tutorials" + i);
                                 
                Scoring.instance._totalNoofAIKilled = 0;
                Scoring.instance._totalNoOfGoodPersonKilled = 0;
                   
            }
            if (item.name == "Volume ON")
            {
                // Stores the choice first, so sound() reads the new value and applies it
                // immediately.
                PlayerPrefs.SetInt("volume", 1); sound();
                Instantiate(_shurikenforRemoveAds, Vector3.zero, Quaternion.identity);
            }
            if (item.name == "Volume Off")
            {
                PlayerPrefs.SetInt("volume", 0); sound();
                Instantiate(_shurikenforRemoveAds, Vector3.zero, Quaternion.identity); 
            }
            if (item.name == "Tutorials ON")
            {
                // Stores the choice and refreshes which tutorial toggle item is visible.
                PlayerPrefs.SetInt("tutorials", 1); tutorial();
            }
            if (item.name == "Tutorials OFF")
            {
                PlayerPrefs.SetInt("tutorials", 0); tutorial();

            }
            if (item.name == "PAUSE")
            {
                // Looks up the object named "Screen Manager" and calls its own pause method;
                // pauseGame is not used here.
                GameObject.Find("Screen Manager").GetComponent<ScreenManager>().pause();
            }
            // The three menu buttons differ only in their effect object. mainPage sends the
            // top-banner request again.
            if (item.name == "MENU")
            {
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty, null);
                Instantiate(_shurikenforMain, Vector3.zero, Quaternion.identity);
                mainPage();
            }

            if (item.name == "MenuFromShop")
            {
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty, null);  
                Instantiate(_shurikenforMain, Vector3.zero, Quaternion.identity);
                mainPage();
            }
            if (item.name == "MENUAtPaused")
            {
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty, null);
                Instantiate(_shurikenforPauseToMain, Vector3.zero, Quaternion.identity);
                mainPage();
            }
           

            if (item.name == "RESUME")
            {
                resume();
            }
            // Restart from the pause screen. Counters, score, shots and health are reset before
            // the screen loads.
            if (item.name == "RETRY")
            {
              
                Scoring.instance._totalNoofAIKilled = 0;
                Scoring.instance._totalNoOfGoodPersonKilled = 0;
                Scoring.instance.shurikenCount();
                Instantiate(_shurikenforRetry, Vector3.zero, Quaternion.identity);
                Scoring.instance._totalScore = 0;
                Scoring.instance._noofShurikenAtThatTime = (Scoring.instance._noOfshurikenStartGameFixed + PlayerPrefs.GetInt("buyShuriken"));
                Health.instance._totalHealth = 100;
             

                _screenManager.LoadScreen("PlayModeNew"); 
                Scoring.instance.pause = false;
                // The tag lookups run before the new AI is instantiated, so the fresh AI prefab is
                // not in these arrays and is not destroyed.
                GameObject aiControl = GameObject.FindGameObjectWithTag("AIControl");
                Destroy(aiControl);
                GameObject[] aiGroups = GameObject.FindGameObjectsWithTag("AIGROUP");
                foreach (GameObject target in aiGroups)
                {
                    Destroy(target);
                }
                GameObject[] shurikens = GameObject.FindGameObjectsWithTag("skn");
                foreach (GameObject target in shurikens)
                {
                    Destroy(target);
                }
            
                Instantiate(_aiPrefab, Vector3.zero, Quaternion.identity);
                // Clears the play timer and the game-over flag, and hides the overlay texture from
                // the bomb effect, so the new round starts clean.
                TimeManagement.instance.timeInPlayingMode = 0;
                Health.instance.gameOver = false;
                Health.instance._textureAfterBombeffect.enabled = false;
                if (GameObject.FindGameObjectWithTag("BG") != null)
                {
                    Destroy(GameObject.FindGameObjectWithTag("BG"));
                }
                Instantiate(audioBgAtGamePlay, Vector3.zero, Quaternion.identity);
                Scoring.instance._totalNoofAIKilled = 0;
                Scoring.instance._totalNoOfGoodPersonKilled = 0;
             
                // Each object tagged shiftShuriken is moved back onto its parent's position.
                GameObject[] shiftShurikens = GameObject.FindGameObjectsWithTag("shiftShuriken");
                foreach (GameObject target in shiftShurikens)
                {

                    target.transform.position = target.transform.parent.position;

                }

            }
            // Restart from a game-over screen. It matches RETRY except that it does not call
            // shurikenCount and it spawns a different effect object.
            if (item.name == "Retry")
            {

                Scoring.instance._totalNoofAIKilled = 0;
                Scoring.instance._totalNoOfGoodPersonKilled = 0;
                Instantiate(_shurikenforRetryFromGameOver, Vector3.zero, Quaternion.identity);
                Scoring.instance._totalScore = 0;
                Scoring.instance._noofShurikenAtThatTime = (Scoring.instance._noOfshurikenStartGameFixed + PlayerPrefs.GetInt("buyShuriken"));
                _screenManager.LoadScreen("PlayModeNew");
                Health.instance._totalHealth = 100;
                Scoring.instance.pause = false; 
                GameObject aiControl = GameObject.FindGameObjectWithTag("AIControl");
                Destroy(aiControl);
                GameObject[] aiGroups = GameObject.FindGameObjectsWithTag("AIGROUP");
                foreach (GameObject target in aiGroups)
                {
                    Destroy(target);
                }
                GameObject[] shurikens = GameObject.FindGameObjectsWithTag("skn");
                foreach (GameObject target in shurikens)
                {
                    Destroy(target);
                }
                Instantiate(_aiPrefab, Vector3.zero, Quaternion.identity);
                TimeManagement.instance.timeInPlayingMode = 0;
                Health.instance.gameOver = false;
                Health.instance._textureAfterBombeffect.enabled = false;
                if (GameObject.FindGameObjectWithTag("BG") != null)
                {
                    Destroy(GameObject.FindGameObjectWithTag("BG"));
                }
                Instantiate(audioBgAtGamePlay, Vector3.zero, Quaternion.identity);
                Scoring.instance._totalNoofAIKilled = 0;
                Scoring.instance._totalNoOfGoodPersonKilled = 0;
             
                GameObject[] shiftShurikens = GameObject.FindGameObjectsWithTag("shiftShuriken");
                foreach (GameObject target in shiftShurikens)
                {

                    target.transform.position = target.transform.parent.position;

                }

            }


            if (item.name == "Shop")
            {
                // The shop shows the bottom banner, while the menu branches request the top
                // banner.
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads, string.Empty, null);
                Instantiate(_shurikenforShop, Vector3.zero, Quaternion.identity);
                _screenManager.LoadScreen("Shop Page");
                

            }

            if (item.name == "ShopFromGameOver")
            {
                Instantiate(_shurikenforShopFromGameOver, Vector3.zero, Quaternion.identity);
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads, string.Empty, null);
                _screenManager.LoadScreen("Shop Page");
            }

            if (item.name == "RemoveAdd")
            {

                
                // Non-consumable product "1". When the result is "true", UpdateReceivedStatus
                // calls removeAdd.
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppNonConsumable, "1", UpdateReceivedStatus);

            }


            // Declining the out-of-shuriken offer shows the game-over screen and a full-screen ad,
            // then switches back to the menu music.
            if (item.name == "No")
            {
                
                _screenManager.LoadScreen("GameOver due To Over Shuriken");
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty, null);
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, string.Empty, null);
           

                if (GameObject.FindGameObjectWithTag("BG") != null)
                {
                    Destroy(GameObject.FindGameObjectWithTag("BG"));
                }
                Instantiate(audioBG, Vector3.zero, Quaternion.identity);



            }
            // Accepting the offer opens the shop with the bottom banner and the menu music.
            if (item.name == "Yes")
            {
               
                _screenManager.LoadScreen("Shop Page");
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads, string.Empty, null);
               
               
                if (GameObject.FindGameObjectWithTag("BG") != null)
                {
                    Destroy(GameObject.FindGameObjectWithTag("BG"));
                }
                Instantiate(audioBG, Vector3.zero, Quaternion.identity);

            }
            if (item.name == "buy PowerUp")
            {
                // Consumable IDs "2" and "3" are matched in UpdateReceivedStatus, to power-ups and
                // shurikens respectively.
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "2", UpdateReceivedStatus);
            }
            if (item.name == "buy Shuriken")
            {
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "3", UpdateReceivedStatus);
            }
             
            if (item.name == "GameCentre")
            {
                // Asks the external side to show scores; no callback is passed.
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Score, string.Empty, null);
            }

        }
    }

    /// <summary>
    /// Counters are redrawn every frame. The shuriken total is recomputed each frame as well, so a
    /// purchase shows up at once.
    /// </summary>
    void Update()
    {
       
        if (_noOfPowerUp != null)
        {
       
            _noOfPowerUp.text = PlayerPrefs.GetInt("PowerUpCount").ToString();
        }
        if (_noOfShuriken != null)
        {
             Scoring.instance._noofShurikenAtThatTime = (Scoring.instance._noOfshurikenStartGameFixed + PlayerPrefs.GetInt("buyShuriken"));
            _noOfShuriken.text = Scoring.instance._noofShurikenAtThatTime.ToString();
        }

        // GetKey stays true for every frame the key is held. The quit latch lets only the first
        // frame of a press act, and it is cleared once the key is released. Active screens are
        // recognised by their instantiated "(Clone)" object names.
        if (Input.GetKey(KeyCode.Escape))
        {
            if (GameObject.Find("mainPage(Clone)") != null)
            {
                if (!quit)
                {
                    // Escape on the main page asks the external side to quit the application.
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit, string.Empty, null);
                }
                quit = true;
            }
            else if (GameObject.Find("GameOver due To Health(Clone)") != null || GameObject.Find("GameOver due To Over Shuriken(Clone)") != null || GameObject.Find("Out Of Shuriken(Clone)") != null || GameObject.Find("Shop Page(Clone)") != null || GameObject.Find("Shop Page From Main(Clone)") != null || GameObject.Find("Shop Page(Clone)") != null || GameObject.Find("Tutorials1(Clone)") != null || GameObject.Find("Tutorials2(Clone)") != null || GameObject.Find("Tutorials3(Clone)") != null || GameObject.Find("Tutorials4(Clone)") != null || GameObject.Find("Tutorials5(Clone)") != null)
            {
                // Escape on a game-over, shop or tutorial screen returns to the main page.
                if (!quit)
                {
                    mainPage();
                }
                quit = true;
            }

            else if (GameObject.Find("PlayModeNew(Clone)") != null)
            {
                if (!quit)
                {
                    // Escape during play opens the pause screen.
                    pauseGame();
                }
                quit = true;
            }
        }
        else
        {
            quit = false;
        }
    }


    void sound()
    {
        // A stored volume of 1 mutes the global listener and shows _audioOff. Any other value,
        // including 0 returned when the key is unset, sets full volume and shows _audioOn.
        if (PlayerPrefs.GetInt("volume") == 1)
        {
            AudioListener.volume = 0;
            _audioOn.gameObject.SetActive(false);
            _audioOff.gameObject.SetActive(true);

        }
        else
        {
            AudioListener.volume = 1;
            _audioOn.gameObject.SetActive(true);
            _audioOff.gameObject.SetActive(false);
        }

    }
    void tutorial()
    {

        // A stored value of 1 shows _tutorialsOff. An unset key reads as 0, so a fresh install
        // shows _tutorialsOn and Play goes through the tutorial pages.
        if (PlayerPrefs.GetInt("tutorials") == 1)
        {
            _tutorialsOn.gameObject.SetActive(false);
            _tutorialsOff.gameObject.SetActive(true);

        }
        else
        {
            _tutorialsOn.gameObject.SetActive(true);
            _tutorialsOff.gameObject.SetActive(false);
        }
    }



    /// <summary>
    /// Callback for purchase requests. Only the exact result string "true" grants anything, and
    /// request types other than the two in-app kinds are ignored.
    /// </summary>
    private void UpdateReceivedStatus(eEXTERNAL_REQ_TYPE requestType, string requestedID, string result)
    {
        if (result == "true")
        {
            switch (requestType)
            {
                // Any successful non-consumable purchase removes ads; the requested ID is not
                // checked here.
                case eEXTERNAL_REQ_TYPE.InAppNonConsumable:removeAdd();
                    break;
                case eEXTERNAL_REQ_TYPE.InAppConsumable:
                    switch (requestedID)
                    {
                        case "2": PowerUp.instance.IncresePowerUp();
                            break;
                        case "3": Scoring.instance.increseShuriken();
                            break;
                    }
                    break;

            }
        }
      
    }
    /// <summary>
    /// Persists the flag so that Start hides the button in later sessions, then hides it now.
    /// </summary>
    private void removeAdd()
    {
        PlayerPrefs.SetInt("removeAdd", 1);
        _removeAdd.SetActive(false);
    }


    /// <summary>
    /// Requests a full-screen ad, loads the PAUSE screen, sets the shared pause flag and swaps the
    /// gameplay music for the menu music.
    /// </summary>
    public void pauseGame()
    {
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, string.Empty, null);
        print("pause");
        _screenManager.LoadScreen("PAUSE");
        
        Scoring.instance.pause = true;
        if (GameObject.FindGameObjectWithTag("BG") != null)
        {
            Destroy(GameObject.FindGameObjectWithTag("BG"));
        }
        Instantiate(audioBG, Vector3.zero, Quaternion.identity);
    }
    /// <summary>
    /// Returns to the main menu and resets score, shots, health, timer, game-over state, kill
    /// counters and shiftShuriken positions. AI and shuriken objects are destroyed, but no new AI
    /// is spawned and the music is not swapped here.
    /// </summary>
    void mainPage()
    {
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty, null);
        Scoring.instance._totalScore = 0;
        Scoring.instance._noofShurikenAtThatTime = (Scoring.instance._noOfshurikenStartGameFixed + PlayerPrefs.GetInt("buyShuriken"));
        Health.instance._totalHealth = 100;
        _screenManager.LoadScreen("mainPage");

        GameObject aiControl = GameObject.FindGameObjectWithTag("AIControl");
        Destroy(aiControl);
        GameObject[] aiGroups = GameObject.FindGameObjectsWithTag("AIGROUP");
        foreach (GameObject target in aiGroups)
        {
            Destroy(target);
        }
        GameObject[] shurikens = GameObject.FindGameObjectsWithTag("skn");
        foreach (GameObject target in shurikens)
        {
            Destroy(target);
        }
        TimeManagement.instance.timeInPlayingMode = 0;
        Health.instance.gameOver = false;
        Health.instance._textureAfterBombeffect.enabled = false;

        Scoring.instance._totalNoofAIKilled = 0;
        Scoring.instance._totalNoOfGoodPersonKilled = 0;
       
        GameObject[] shiftShurikens = GameObject.FindGameObjectsWithTag("shiftShuriken");
        foreach (GameObject target in shiftShurikens)
        {

            target.transform.position = target.transform.parent.position;

        }

    }
    /// <summary>
    /// Goes back to play without resetting anything, clearing the pause flag and restoring the
    /// gameplay music.
    /// </summary>
    void resume()
    {

        
        Instantiate(_shurikenforResume, Vector3.zero, Quaternion.identity);
        _screenManager.LoadScreen("PlayModeNew");
        
        Scoring.instance.pause = false;
        if (GameObject.FindGameObjectWithTag("BG") != null)
        {
            Destroy(GameObject.FindGameObjectWithTag("BG"));
        }
        Instantiate(audioBgAtGamePlay, Vector3.zero, Quaternion.identity);
    }


}
