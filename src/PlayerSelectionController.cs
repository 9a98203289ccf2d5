/*
 * Player shop and picker: it shows one model at a time and steps through indices 0 to 2 with the
 * next and previous buttons, keeping SelectedPlayer in PlayerPrefs in step. It also sells two
 * locked players for cash. A purchase deducts from the saved TotalCash and sets Player1 or Player2
 * to 1, which keeps the matching lock button hidden on later visits. Result panels hide the models
 * while they are open and restore them when closed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerSelectionController : MonoBehaviour
{

    public GameObject purchaseSuccessfullyPanel;
    public GameObject notEnoughtCashPanel;
    public GameObject playerModels;

   

    public GameObject[] playersList;
    /// <summary>
    /// lockButtons[0] pairs with the Player1 key and a price of 5000, and lockButtons[1] with
    /// Player2 and 10000.
    /// </summary>
    public GameObject[] lockButtons;
    public Button nextButton;
    public Button preButton;

    public Text totalCashText;

    private int selectedPlayer;

    /// <summary>
    /// Local copy of TotalCash, written back after each purchase.
    /// </summary>
    private int totalCash;

    private SoundController soundController;

    AsyncOperation async;
    void Start()
    {
        soundController = FindObjectOfType<SoundController>();

        // The stored choice is replaced by 0: browsing always starts at the first model, and
        // PlayerPrefs is set to match the model shown.
        selectedPlayer = PlayerPrefs.GetInt("SelectedPlayer");
        // At index 0 there is no previous model.
        preButton.interactable = false;
        selectedPlayer = 0;
        PlayerPrefs.SetInt("SelectedPlayer", selectedPlayer);

        // Players bought on an earlier visit stay unlocked.
        lockButtons[0].SetActive(PlayerPrefs.GetInt("Player1") == 0);
        lockButtons[1].SetActive(PlayerPrefs.GetInt("Player2") == 0);

        totalCash = PlayerPrefs.GetInt("TotalCash");
        totalCashText.text = totalCash.ToString("0");



    }

    public void playerSelection(int choice)
    {
        if (soundController != null)
        {
            soundController.ButtonClickPlay();
        }

        switch (choice)
        {
            case 0:
                // GamePlayController reads SelectedPlayer to choose which model to spawn.
                SceneManager.LoadScene("Game_Play");
                break;

            case 1:
                SceneManager.LoadScene("Main_Menu");
                break;

            case 2:
                selectedPlayer = selectedPlayer + 1;
                Debug.Log("player number " + selectedPlayer);
                PlayerPrefs.SetInt("SelectedPlayer", selectedPlayer);

                // Index 2 is the last model, so next is disabled there; for example, pressing next
                // from 1 lands on 2 and disables it.
                if (selectedPlayer >= 2)
                {
                    nextButton.interactable = false;
                }
                // Hides the model just left before showing the new one, so only the current model
                // stays visible.
                playersList[selectedPlayer - 1].SetActive(false);
                playersList[selectedPlayer].SetActive(true);

                Debug.Log("selected player " + PlayerPrefs.GetInt("SelectedPlayer"));
                preButton.interactable = true;

                break;

            case 3:

                selectedPlayer = selectedPlayer - 1;
                playersList[selectedPlayer + 1].SetActive(false);
                PlayerPrefs.SetInt("SelectedPlayer", selectedPlayer);

                // Mirrors the next case: index 0 disables previous, and any step back re-enables
                // next.
                if (selectedPlayer <= 0)
                {
                    preButton.interactable = false;
                }

                playersList[selectedPlayer].SetActive(true);

                nextButton.interactable = true;
                break;

            case 4:
                purchaseSuccessfullyPanel_Off();
                break;

            case 5:
                notEnoughCashPanel_Off();
                break;
        }
    }

    public void unLockButtons(int unLock)
    {
        switch (unLock)
        {
            case 0:
                // Example: with 7000 cash, this purchase leaves 2000 saved; with 4000, only the
                // not-enough panel opens and nothing changes.
                if (totalCash >= 5000)
                {
                    lockButtons[0].SetActive(false);
                    purchaseSuccessfullyPanel_On();

                    totalCash = totalCash - 5000;
                    PlayerPrefs.SetInt("TotalCash", totalCash);
                    totalCashText.text = totalCash.ToString("0");

                    // This saved flag is read by Start on the next visit to keep this lock button
                    // hidden.
                    PlayerPrefs.SetInt("Player1", 1);

                    purchaseSuccessfullyPanel_On();
                }

                else
                {
                    notEnoughCashPanel_On();
                }

                break;
            case 1:
                if (totalCash >= 10000)
                {
                    lockButtons[1].SetActive(false);
                    purchaseSuccessfullyPanel_On();

                    totalCash = totalCash - 10000;
                    PlayerPrefs.SetInt("TotalCash", totalCash);
                    totalCashText.text = totalCash.ToString("0");

                    PlayerPrefs.SetInt("Player2", 1);

                    purchaseSuccessfullyPanel_On();
                }

                else
                {
                    notEnoughCashPanel_On();
                }

                break;
            case 2:
                break;

            case 3:
                break;
        }
    }

    /// <summary>
    /// The models are hidden while a result panel is open and shown again by the matching Off
    /// method, which playerSelection reaches through choices 4 and 5.
    /// </summary>
    public void purchaseSuccessfullyPanel_On()
    {
        purchaseSuccessfullyPanel.SetActive(true);
        playerModels.SetActive(false);
    }
    public void purchaseSuccessfullyPanel_Off()
    {
        purchaseSuccessfullyPanel.SetActive(false);
        playerModels.SetActive(true);
    }

    public void notEnoughCashPanel_On()
    {
        notEnoughtCashPanel.SetActive(true);
        playerModels.SetActive(false);
    }

    public void notEnoughCashPanel_Off()
    {
        notEnoughtCashPanel.SetActive(false);
        playerModels.SetActive(true);
    }
}
