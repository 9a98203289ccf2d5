/*
 * Level select screen: enables the buttons for every unlocked level, stores the clicked level
 * index in PlayerPrefs, and moves on to player selection or back to the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelectionController : MonoBehaviour {

    public Button[] levelButtons;

    int unlockLevels;
    private SoundController soundController;

	void Start () {
        soundController = FindObjectOfType<SoundController>();
        // A missing key reads as 0. Adding one also opens the next unplayed level, so a saved 2
        // enables buttons 0 through 2.
        unlockLevels = PlayerPrefs.GetInt("unlockLevels");

        unlockLevels = unlockLevels + 1; 

        // Bounded by the array, so a count larger than the button list does not overrun it;
        // buttons past the count keep their state from the scene.
        for (int i = 0; i < unlockLevels && i < levelButtons.Length; i++)
        {
           levelButtons[i].interactable = true;
           Debug.Log("number = "+ i); 
        }


    }

    public void levelsController(int choice)
    {
        if (soundController != null)
        {
            soundController.ButtonClickPlay();
        }
        // Choices 0 to 9 store that level index, while 10 and any other value keep the previous
        // choice. GamePlayController reads the stored index when Game_Play starts.
        switch (choice)
        {
            case 0:
                PlayerPrefs.SetInt("SelectedLevel", 0);
                break;

            case 1:
                PlayerPrefs.SetInt("SelectedLevel", 1);
                break;

            case 2:
                PlayerPrefs.SetInt("SelectedLevel", 2);
                break;

            case 3:
                PlayerPrefs.SetInt("SelectedLevel", 3);
                break;

            case 4:
                PlayerPrefs.SetInt("SelectedLevel", 4);
                break;

            case 5:
                PlayerPrefs.SetInt("SelectedLevel", 5);
                break;

            case 6:
                PlayerPrefs.SetInt("SelectedLevel", 6);
                break;

            case 7:
                PlayerPrefs.SetInt("SelectedLevel", 7);
                break;

            case 8:
                PlayerPrefs.SetInt("SelectedLevel", 8);
                break;

            case 9:
                PlayerPrefs.SetInt("SelectedLevel", 9);
                break;

            case 10:
                break;


        }
    }

    public void menuScene()
    {
        if (soundController != null)
        {
            soundController.ButtonClickPlay();
        }
        SceneManager.LoadScene("Main_Menu");
    }

    public void gamePlayScene()
    {
        if (soundController != null)
        {
            soundController.ButtonClickPlay();
        }
        // The level choice leads to player selection, which then loads Game_Play.
        SceneManager.LoadScene("Player_Selection");
    }
}
