using UnityEngine;

/// <summary>
/// Plays the game's music while Constant.IsMusicOn() and its other sounds while Constant.IsSoundOn(); menu music and
/// in-game music never play at once. Kept across scene loads.
/// </summary>
public class SoundController : MonoBehaviour {

	public AudioSource menuMusic;
	public AudioSource inGameMusic;
	public AudioSource buttonClick;
	public AudioSource checkPoint;
	public AudioSource gameComplete;
	public AudioSource fireWork;
	public AudioSource gameOver;

	void Awake() {
		DontDestroyOnLoad(gameObject);
	}

	public void MenuMusicPlay() {
		inGameMusic.Stop();
		// Coming back to the menu leaves music that is already playing running.
		if (Constant.IsMusicOn() && !menuMusic.isPlaying) {
			menuMusic.Play();
		}
	}

	public void StopMusicPlay() {
		menuMusic.Stop();
		inGameMusic.Stop();
	}

	public void InGamePlay() {
		menuMusic.Stop();
		if (Constant.IsMusicOn()) {
			inGameMusic.Play();
		}
	}

	public void ButtonClickPlay() {
		SoundPlay(buttonClick);
	}

	public void CheckPointSound() {
		SoundPlay(checkPoint);
	}

	public void GameComplete() {
		SoundPlay(gameComplete);
	}

	public void fireWorkSoundPlay() {
		SoundPlay(fireWork);
	}

	public void GameOverSound() {
		SoundPlay(gameOver);
	}

	private void SoundPlay(AudioSource sound) {
		if (Constant.IsSoundOn()) {
			sound.Play();
		}
	}
}
