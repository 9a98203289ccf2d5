/*
 * Static helpers over PlayerPrefs for the sound and music flags, a capped level-unlock count and
 * an accumulated star total.
 */
using UnityEngine;

public class Constant : MonoBehaviour {

	public static int SelectedLevel = 1;

	public static bool IsSoundOn() {
		// A missing key reads as 0, so sound counts as on until a nonzero value is stored.
		if (PlayerPrefs.GetInt ("IsSoundOn", 0) == 0) {
			return true;
		} else {
			return false;
		}
	}

	public static bool IsMusicOn() {
		if (PlayerPrefs.GetInt ("IsMusicOn", 0) == 0) {
			return true;
		} else {
			return false;
		}
	}

	private static void Initialize() {
		if (!PlayerPrefs.HasKey ("TotalLevelsUnlock")) {
			PlayerPrefs.SetInt ("TotalLevelsUnlock", 1);
		}

	}

	public static int GetTotalLevelsUnlock() {
		Initialize ();
		return PlayerPrefs.GetInt ("TotalLevelsUnlock", 1);
	}

	public static void SetTotalLevelsUnlock() {
		int newCount = GetTotalLevelsUnlock () + 1;
		// The count stops at 20: from 20 the next value would be 21, which is not stored.
		if (newCount <= 20) {
			
			PlayerPrefs.SetInt ("TotalLevelsUnlock", newCount);
		}

	}

	public static int GetTotalStars() {
		return PlayerPrefs.GetInt ("TotalStars");
	}

	public static void SetTotalStars(int newCount) {
		int oldCount = GetTotalStars ();
		// Adds to the stored total rather than replacing it, and a missing key starts from 0.
		int newTotalCount = oldCount + newCount;
		PlayerPrefs.SetInt ("TotalStars", newTotalCount);
		PlayerPrefs.Save ();
	}

}
