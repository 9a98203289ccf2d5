/*
 * Reacts to the player's trigger contacts: checkpoints play a sound, and a finish or stunt-fail
 * zone ends the level through GamePlayController and freezes the player.
 */
using UnityEngine;

public class PlayerCollisionDetection : MonoBehaviour {

    private SoundController soundController;
    private GamePlayController gamePlayController;

    private int selectedPlayer;

    void Start () {
        soundController = FindObjectOfType<SoundController>();
        gamePlayController = FindObjectOfType<GamePlayController>();
        selectedPlayer = PlayerPrefs.GetInt("SelectedPlayer");
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("CheckPoint"))
        {
            if(soundController != null)
            {
                soundController.CheckPointSound(); 
            }
        }


        if (other.gameObject.CompareTag("LevelComplete"))
        {
            // Disabling the trigger keeps it from firing again, so each zone completes the level
            // only once.
            other.gameObject.SetActive(false);
            gamePlayController.levelComplete();
            playerFreezePosition();
        }

        if (other.gameObject.CompareTag("stuntfail"))
        {
            other.gameObject.SetActive(false);
            
            gamePlayController.levelFailed();
            playerFreezePosition();
        }


    }

    public void playerFreezePosition()
    {
        // A kinematic Rigidbody is no longer moved by physics. This acts on the first object
        // tagged Player that is found, which may not be this one.
        GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic = true;
    }
}
