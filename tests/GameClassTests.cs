using UnityEngine;
using Xunit;

public class AdsTests : EngineTest
{
	[Fact]
	public void ShowAdsGoesDownAdsConfigOrderAndShowsNothingOnceNoneIsLoaded()
	{
		Monotization.LoadAds();
		string shown = Output(() =>
		{
			// One call more than the six expected lines: once every loaded ad is used up, a call
			// prints nothing.
			for (int i = 0; i < 7; i++)
				Monotization.ShowAds(true);
		});
		// This is the order Monotization tries them in, and each shows only once the ones before
		// it are used up.
		Assert.Equal("N_FacebookAds ad shown|N_AppLovin ad shown|N_UnityAds ad shown|N_IronSorce ad shown|N_ChartBoost ad shown|N_StartApp ad shown|", shown);
	}
}

public class SoundTests : EngineTest
{
	SoundController sound;

	public SoundTests()
	{
		// Builds the Splash scene, whose SoundController gets an AudioSource child for each field.
		Program.Load("Splash");
		sound = Object.FindObjectOfType<SoundController>();
	}

	[Fact]
	public void WithMusicOffNoMusicPlays()
	{
		PlayerPrefs.SetInt("IsMusicOn", 1);
		sound.MenuMusicPlay();
		sound.InGamePlay();
		sound.ButtonClickPlay();
		Assert.False(sound.menuMusic.isPlaying || sound.inGameMusic.isPlaying);
		Assert.True(sound.buttonClick.isPlaying);
	}

	[Fact]
	public void WithSoundOffNoOtherSoundPlays()
	{
		PlayerPrefs.SetInt("IsSoundOn", 1);
		sound.ButtonClickPlay();
		sound.CheckPointSound();
		sound.GameComplete();
		sound.fireWorkSoundPlay();
		sound.GameOverSound();
		sound.MenuMusicPlay();
		Assert.False(sound.buttonClick.isPlaying || sound.checkPoint.isPlaying || sound.gameComplete.isPlaying || sound.fireWork.isPlaying || sound.gameOver.isPlaying);
		Assert.True(sound.menuMusic.isPlaying);
	}

	[Fact]
	public void InGameMusicStopsTheMenuMusicAndBack()
	{
		sound.MenuMusicPlay();
		sound.InGamePlay();
		Assert.False(sound.menuMusic.isPlaying);
		Assert.True(sound.inGameMusic.isPlaying);
		sound.MenuMusicPlay();
		Assert.False(sound.inGameMusic.isPlaying);
		Assert.True(sound.menuMusic.isPlaying);
	}
}

public class ConstantTests : EngineTest
{
	[Fact]
	public void UnlockCountStartsAt1AndStopsAt20()
	{
		Assert.Equal(1, Constant.GetTotalLevelsUnlock());
		// Five calls past the cap show that the count holds at 20.
		for (int i = 0; i < 25; i++)
			Constant.SetTotalLevelsUnlock();
		Assert.Equal(20, Constant.GetTotalLevelsUnlock());
	}

	[Fact]
	public void StarsAddUp()
	{
		Constant.SetTotalStars(3);
		Constant.SetTotalStars(4);
		Assert.Equal(7, Constant.GetTotalStars());
	}
}

public class CameraTests : EngineTest
{
	[Fact]
	public void CameraShakeShakesWhileShakeDurationLastsThenReturns()
	{
		GameObject camera = new GameObject("Camera");
		camera.transform.localPosition = new Vector3(1, 2, 3);
		CameraShake shake = camera.AddComponent<CameraShake>();
		shake.shakeDuration = 0.5f;
		// One frame of Update moves the camera off its place.
		Host.Step(1 / 30f);
		Assert.NotEqual(new Vector3(1, 2, 3), camera.transform.localPosition);
		// "wait 0.6" is 18 frames of 1/30 s, past the 0.5 s shake; after it the camera is back
		// exactly where it started.
		Program.Run("wait 0.6");
		Assert.Equal(new Vector3(1, 2, 3), camera.transform.localPosition);
	}

	[Fact]
	public void OrbitKeepsItsDistanceAndTurns20TimesSpeedModDegreesASecondAboutItsTarget()
	{
		GameObject target = new GameObject("Target");
		target.transform.position = new Vector3(2, 0, 1);
		GameObject camera = new GameObject("Camera");
		camera.transform.position = new Vector3(2, 5, -9);
		orbit orbit = camera.AddComponent<orbit>();
		orbit.target = target.transform;
		orbit.speedMod = 1.5f;
		// 90 frames of 1/30 s at 20 × 1.5 = 30 degrees a second make a quarter turn: the offset
		// (0, 5, -10) from the target becomes (-10, 5, 0), so the camera ends at (-8, 5, 1).
		Program.Run("wait 3");
		// The tolerance absorbs float error from 90 small turns.
		Assert.True((camera.transform.position - new Vector3(-8, 5, 1)).magnitude < 0.001f);
	}
}
