/*
 * Main menu: plays menu music, shows the saved cash and routes menu buttons to level selection,
 * the settings and exit panels, or quitting.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class MainMenuController : MonoBehaviour
{

    public GameObject settingsPanel;
    public GameObject exitPanel;
    public Text rewardText; 
    private SoundController soundController;
    void Start()
    {
        Monotization.LoadAds();
        soundController = FindObjectOfType<SoundController>();

        if (soundController != null)
        {
            soundController.MenuMusicPlay();
        }
        rewardText.text = PlayerPrefs.GetInt("TotalCash").ToString(); 
    }

    void Update()
    {
        // Re-read every frame so the label follows any change to TotalCash while the menu is open.
        rewardText.text = PlayerPrefs.GetInt("TotalCash").ToString();
        
    }

    public void menuController(int choice)
    {

        // The click sound plays for every choice, including cases 6 to 8, which do nothing else.
        if (soundController != null)
        {
            soundController.ButtonClickPlay();
        }
        switch (choice)
        {
            case 0:
                SceneManager.LoadScene("Level_Selection");
                break;
            case 1:
                settingsPanel.SetActive(true);
                break;
            case 2:
                settingsPanel.SetActive(false);
                break;
            case 3:
                exitPanel.SetActive(true);
                break;
            case 4:
                exitPanel.SetActive(false);
                break;
            case 5:
                // Ends the player build; Unity ignores this call in the editor.
                Application.Quit();
                break;
            case 6:
                break;
            case 7:
                break;
            case 8:
                break;
        }



    }
}
