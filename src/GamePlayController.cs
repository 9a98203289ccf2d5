/*
 * Runs one level of play. On start it reads the chosen level, player and saved cash from
 * PlayerPrefs, spawns the player model at that level's start point, activates the level and opens
 * the objective panel. Closing that panel starts a countdown taken from levelsTimerList, and
 * reaching zero opens the failed panel once. UI buttons route through gameController, while
 * PlayerCollisionDetection calls levelComplete or levelFailed, which stop the timer and show the
 * result panel; on success they also save unlock progress, the next level index and the cash
 * reward. Pausing scales time almost to zero, which also slows the countdown.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GamePlayController : MonoBehaviour {

    public GameObject objectivePanel;
    public GameObject levelCompletePanel;
    public GameObject levelFailedPanel;
    public GameObject rateUsPanel;
    public GameObject gamePausePanel;

    /// <summary>
    /// playersList is indexed by selectedPlayer, while levelsList, playerPositions and
    /// levelsTimerList are indexed by selectedLevel, so each needs an entry for every index that
    /// can be stored.
    /// </summary>
    public GameObject[] playersList;
    public GameObject[] levelsList;
    public GameObject[] playerPositions;

    /// <summary>
    /// Also indexed by level; levelComplete reads the entry for the level just finished.
    /// </summary>
    public int[] levelCompleteReward;
    /// <summary>
    /// Seconds allowed per level, copied into timerVar at start.
    /// </summary>
    public float[] levelsTimerList; 

    public Text objectiveText;
    public Text rewardText;
    public Text minutesText;
    public Text secondsText;


    private SoundController soundController;

    /// <summary>
    /// The countdown runs only while this is true: it is false at start, set by objectivePanel_Off
    /// and cleared by completion, failure or the completion panel.
    /// </summary>
    private bool timer;
    /// <summary>
    /// Latches the time-out so the failed panel and its sound are triggered once, not on every
    /// later frame.
    /// </summary>
    private bool timeUp;
    private float timerVar;

    private int selectedLevel;
    private int selectedPlayer;
    /// <summary>
    /// Saved unlockLevels value; levelComplete raises it by one only when the level beaten is at or
    /// beyond it.
    /// </summary>
    private int levelsCounter;
    /// <summary>
    /// Cash total loaded at start; levelComplete adds the level reward to it and writes it back.
    /// </summary>
    private int totalRewardCash;




    void Start () {
        Monotization.LoadAds();
        soundController = FindObjectOfType<SoundController>();
      
        // Missing keys read as 0, so with nothing saved the first level, the first player and zero
        // cash are used.
        selectedLevel = PlayerPrefs.GetInt("SelectedLevel");
        selectedPlayer = PlayerPrefs.GetInt("SelectedPlayer");
        levelsCounter = PlayerPrefs.GetInt("unlockLevels");

        totalRewardCash = PlayerPrefs.GetInt("TotalCash"); 
        rewardText.text = totalRewardCash.ToString("0"); 

        // Spawns a new copy of the chosen player at the start point of the chosen level.
        Instantiate(playersList[selectedPlayer],playerPositions[selectedLevel].transform.position,playerPositions[selectedLevel].transform.rotation);
        levelsList[selectedLevel].SetActive(true);

        // timerVar holds the seconds left and is only decremented once the objective panel is
        // closed.
        timerVar = levelsTimerList[selectedLevel];
        // Opens the objective panel, which must be dismissed before the timer starts.
        levelObjectives();

        if (soundController != null)
        {
            soundController.StopMusicPlay();
            soundController.InGamePlay();
        }
    }

    void Update () {
		if (timer == true)
        {
            // Decrements by scaled frame time, so while paused the countdown barely moves.
            timerVar -= Time.deltaTime;
            // Example: 125.4 s left shows 02 and 05, and 119.6 s shows 01 and 59: whole seconds.
            string minutes = Mathf.Floor(timerVar / 60f).ToString("00"); 
            string seconds = Mathf.Floor(timerVar % 60).ToString("00");

            minutesText.text = minutes;
            secondsText.text = seconds; 
        }

        // Checked every frame even while the timer is stopped, so a level whose time entry is 0 or
        // less fails on its first frame.
        if(timerVar <= 0f && timeUp == false)
        {       
            // Opens only the panel and plays the sound; unlike levelFailed, this path does not
            // call Monotization.ShowAds.
            levelFailedPanel_On();
            timer = false;
            timeUp = true; 
        }
	}

    public void gameController(int choice)
    {
        // Button router: 0 and 1 show and hide the objective panel, 2 goes to the main menu, 3
        // loads Game_Play, 4 reloads the current scene, 5 hides the rate panel, and 6 and 7 pause
        // and resume. Any other value does nothing.
        switch (choice)
        {
            case 0:
                objectivePanel_On();   
                break;
            case 1:
                objectivePanel_Off();      
                break; 
            case 2:
                SceneManager.LoadScene("Main_Menu"); 
                // timeScale is global and survives scene loads, so it is reset to 1 in case the
                // game was paused.
                Time.timeScale = 1f; 
                break;
            case 3:
                // Start reads SelectedLevel again, so after levelComplete this load, like the
                // reload in case 4, plays the next level.
                SceneManager.LoadScene("Game_Play");
                break;
            case 4:
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
                Time.timeScale = 1f; 
                break;
            case 5:
                rateUsPanel_off(); 
                break;
            case 6:
                gamePausePanel_On();      
                break;
            case 7:
                gamePausePanel_Off();    
                break; 
        }

    }

    public void levelComplete()
    {
        timer = false; 
        Monotization.ShowAds(true);
        levelCompletePanel.SetActive(true);

        if (soundController != null)
        {
            soundController.GameComplete(); 
            soundController.fireWorkSoundPlay(); 
        }

        // Example: with unlockLevels at 3, finishing level 3 raises it to 4, while replaying level
        // 1 leaves it at 3.
        if(selectedLevel >= levelsCounter)
        {
            levelsCounter = levelsCounter + 1;
            PlayerPrefs.SetInt("unlockLevels",levelsCounter); 
        }

        else
        {
            Debug.Log("you are select already completed level"); 
        }

        // Stored so that a later Game_Play load or scene reload starts the following level.
        selectedLevel = selectedLevel + 1;
        PlayerPrefs.SetInt("SelectedLevel",selectedLevel);

        // The beaten level's reward: selectedLevel was advanced above.
        totalRewardCash = totalRewardCash + levelCompleteReward[selectedLevel - 1];
        PlayerPrefs.SetInt("TotalCash", totalRewardCash);

        Debug.Log("total reward on complete = " + totalRewardCash);

        // After completion the reward label shows this level's reward, not the running total it
        // showed at start.
        rewardText.text = levelCompleteReward[selectedLevel - 1].ToString("0");

        Debug.Log("unlock levels " + levelsCounter);
    }

    /// <summary>
    /// Failure reported by collision: stops the timer, calls Monotization.ShowAds, opens the failed
    /// panel and plays the game-over sound.
    /// </summary>
    public void levelFailed()
    {
        timer = false;
        Monotization.ShowAds(true);
        levelFailedPanel.SetActive(true);
        if (soundController != null)
        {
            soundController.GameOverSound();
        }
    }




    /// <summary>
    /// Opens the panel and stops the countdown, without any of the saving done in levelComplete.
    /// </summary>
    public void levelCompletePanel_On()
    {
        levelCompletePanel.SetActive(true);
        timer = false;
    }

    public void levelCompletePanel_Off()
    {
        levelCompletePanel.SetActive(false); 
    }

    public void levelFailedPanel_On()
    {
        levelFailedPanel.SetActive(true);
        if (soundController != null)
        {
            soundController.GameOverSound(); 
        }
        
    }

    public void levelFailedPanel_Off()
    {
        levelFailedPanel.SetActive(false);
    }

    public void objectivePanel_On()
    {
        objectivePanel.SetActive(true); 
    }
    /// <summary>
    /// Dismissing the objective panel is what starts the countdown; reopening it with choice 0 does
    /// not stop it.
    /// </summary>
    public void objectivePanel_Off()
    {
        objectivePanel.SetActive(false);
        timer = true; 
    }

    public void rateUsPanel_on()
    {
        rateUsPanel.SetActive(true); 
    }
    public void rateUsPanel_off()
    {
        rateUsPanel.SetActive(false); 
    }

    public void gamePausePanel_On()
    {
        Monotization.ShowAds(true);
        gamePausePanel.SetActive(true);
        // Near zero rather than zero, so scaled time, and everything driven by it, advances
        // 0.0000001 seconds per real second.
        Time.timeScale = 0.0000001f;
    }

    public void gamePausePanel_Off()
    {
        Monotization.LoadAds(); 
        gamePausePanel.SetActive(false);
        // Restores normal speed, and the countdown resumes from where it stood.
        Time.timeScale = 1f;
    }



    private void levelObjectives()
    {
        // Every level from 0 to 20 gets the same text. Any other index leaves the objective panel
        // closed, so the timer only starts if something else calls objectivePanel_Off.
        if(selectedLevel == 0)
        {
            objectivePanel_On();
            objectiveText.text = "Complete This Level Within Given Time & Get Cash Reward";   
        }


        if (selectedLevel == 1)
        {
            objectivePanel_On();
            objectiveText.text = "Complete This Level Within Given Time & Get Cash Reward";
        }

        if (selectedLevel == 2)
        {
            objectivePanel_On();
            objectiveText.text = "Complete This Level Within Given Time & Get Cash Reward";
        }

        if (selectedLevel == 3)
        {
            objectivePanel_On();
            objectiveText.text = "Complete This Level Within Given Time & Get Cash Reward";
        }

        if (selectedLevel == 4)
        {
            objectivePanel_On();
            objectiveText.text = "Complete This Level Within Given Time & Get Cash Reward";
        }

        if (selectedLevel == 5)
        {
            objectivePanel_On();
            objectiveText.text = "Complete This Level Within Given Time & Get Cash Reward";
        }

        if (selectedLevel == 6)
        {
            objectivePanel_On();
            objectiveText.text = "Complete This Level Within Given Time & Get Cash Reward";
        }

        if (selectedLevel == 7)
        {
            objectivePanel_On();
            objectiveText.text = "Complete This Level Within Given Time & Get Cash Reward";
        }

        if (selectedLevel == 8)
        {
            objectivePanel_On();
            objectiveText.text = "Complete This Level Within Given Time & Get Cash Reward";
        }

        if (selectedLevel == 9)
        {
            objectivePanel_On();
            objectiveText.text = "Complete This Level Within Given Time & Get Cash Reward";
        }

        if (selectedLevel == 10)
        {
            objectivePanel_On();
            objectiveText.text = "Complete This Level Within Given Time & Get Cash Reward";
        }

        if (selectedLevel == 11)
        {
            objectivePanel_On();
            objectiveText.text = "Complete This Level Within Given Time & Get Cash Reward";
        }

        if (selectedLevel == 12)
        {
            objectivePanel_On();
            objectiveText.text = "Complete This Level Within Given Time & Get Cash Reward";
        }

        if (selectedLevel == 13)
        {
            objectivePanel_On();
            objectiveText.text = "Complete This Level Within Given Time & Get Cash Reward";
        }

        if (selectedLevel == 14)
        {
            objectivePanel_On();
            objectiveText.text = "Complete This Level Within Given Time & Get Cash Reward";
        }

        if (selectedLevel == 15)
        {
            objectivePanel_On();
            objectiveText.text = "Complete This Level Within Given Time & Get Cash Reward";
        }

        if (selectedLevel == 16)
        {
            objectivePanel_On();
            objectiveText.text = "Complete This Level Within Given Time & Get Cash Reward";
        }

        if (selectedLevel == 17)
        {
            objectivePanel_On();
            objectiveText.text = "Complete This Level Within Given Time & Get Cash Reward";
        }

        if (selectedLevel == 18)
        {
            objectivePanel_On();
            objectiveText.text = "Complete This Level Within Given Time & Get Cash Reward";
        }

        if (selectedLevel == 19)
        {
            objectivePanel_On();
            objectiveText.text = "Complete This Level Within Given Time & Get Cash Reward";
        }

        if (selectedLevel == 20)
        {
            objectivePanel_On();
            objectiveText.text = "Complete This Level Within Given Time & Get Cash Reward";
        }

    }


}
