/*
 * Tests the end-of-level screens, the pause screen and the scenery scripts. LevelEndTests seeds
 * Level, LevelScore and TotalScore, then clicks each screen's buttons. PauseTests builds the HUD
 * objects the pause script looks up by name, then checks Time.timeScale and which objects can
 * still be found. SceneryTests steps boats, a blockade and two texture animators. Clicks go to the
 * centre of a GUITexture's screen rect, so each button is placed on screen first.
 */
using UnityEngine;
using Xunit;

// The level complete, level fail and pause screens.
public class LevelEndTests : World
{
	static LevelComplete Complete()
	{
		// Level 2 finished with 300 scored on a 1000 total. The screen adds a bonus, so the new
		// total is 1380 or 1400.
		PlayerPrefs.SetInt("Level", 2);
		PlayerPrefs.SetInt("LevelScore", 300);
		PlayerPrefs.SetInt("TotalScore", 1000);
		LevelComplete screen = Make<LevelComplete>();
		Host.Run(0.6f);
		return screen;
	}

	[Fact]
	public void LevelCompleteShowsTotalsAndNextGoesOn()
	{
		LevelComplete screen = Complete();
		int total = PlayerPrefs.GetInt("TotalScore");
		Assert.Contains(total, new[] { 1380, 1400 });
		Assert.Equal("Level Score  : 300", screen.ScoreText.text);
		Assert.Equal("Total Score   : " + total, screen.TotalScore.text);
		// The bonus is the total minus 1000 + 300, so 1380 shows 80 and 1400 shows 100.
		Assert.Equal("Bonus           : " + (total - 1300), screen.BonusScore.text);
		Click(screen.NextButton);
		Assert.Equal("Loading", Application.loadedLevelName);
		// Next from level 2 goes through the Loading scene with Level3 as its target.
		Assert.Equal("Level3", Loading.LevelToGo);
	}

	[Fact]
	public void LevelCompleteHomeGoesToTheMenu()
	{
		Click(Complete().Home);
		Assert.Equal("SharkMenu", Application.loadedLevelName);
	}

	[Fact]
	public void LevelFailRetriesTheLevelOrAsksForMoreGames()
	{
		PlayerPrefs.SetInt("Level", 4);
		LevelFail screen = Make<LevelFail>();
		Host.Run(0.6f);
		// More Games only logs an ad request, and Retry reloads the failed Level4 directly.
		Click(screen.Mgames);
		Assert.Contains("Ad asked for: more games page", Log);
		Click(screen.RetryButton);
		Assert.Equal("Level4", Application.loadedLevelName);
	}
}

public class PauseTests : World
{
	readonly PauseGame _pause;

	public PauseTests() : base("Level1")
	{
		// The pause script finds these HUD objects by name, so each must exist before Make runs
		// its start.
		GUITexture button = With<GUITexture>("Btn_PauseSurface");
		button.texture = new Texture2D(100, 100);
		Place(button, 0.9f, 0.8f);
		With<GUITexture>("Navigation");
		With<GUITexture>("AttackButn");
		new GameObject("HealthBarObjs");
		_pause = Make<PauseGame>();
		Place(_pause.Resume, 0.45f, 0.5f);
		Place(_pause.Restart, 0.3f, 0.3f);
		Place(_pause.HomePause, 0.6f, 0.3f);
		Place(_pause.Btn_MoreGames, 0.1f, 0.15f);
		// Gives the more-games button an 84 by 83 hit area around its placed position.
		_pause.Btn_MoreGames.pixelInset = new Rect(0, 0, 84, 83);
		Host.Step();
	}

	[Fact]
	public void PauseButtonStopsTimeAndResumeLetsItRun()
	{
		// Until the pause button is clicked, the board's Resume button is inactive.
		Assert.False(_pause.Resume.gameObject.activeSelf);
		Click(_pause.PauseHUD);
		Assert.True(_pause.Resume.gameObject.activeSelf);
		Assert.False(_pause.JoyStic.enabled);
		// Pausing hides the health bar objects, so GameObject.Find no longer returns them, and it
		// freezes time at scale 0.
		Assert.Null(GameObject.Find("HealthBarObjs"));
		Assert.Equal(0, Time.timeScale);
		Click(_pause.Resume);
		Assert.False(_pause.PauseBoard.gameObject.activeSelf);
		Assert.True(_pause.JoyStic.enabled);
		Assert.NotNull(GameObject.Find("HealthBarObjs"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PauseScreenButtonsAskForMoreGamesRestartAndGoHome()
	{
		// A Restart click before pausing has no effect, and Navigation is still found.
		Click(_pause.Restart);
		Assert.NotNull(GameObject.Find("Navigation"));
		Click(_pause.PauseHUD);
		Click(_pause.Btn_MoreGames);
		Assert.Contains("more games page", Log);
		Click(_pause.Restart);
		Assert.Equal("Level1", Application.loadedLevelName);
		// Restart from the pause board reloads Level1 and sets time back to 1, so the new level
		// does not start frozen.
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("Navigation"));
	}

	[Fact]
	public void PauseScreenHomeGoesToTheMenu()
	{
		Click(_pause.PauseHUD);
		Click(_pause.HomePause);
		Assert.Equal("SharkMenu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}
}

// Scenery: boats, blockades and texture animations.
public class SceneryTests : World
{
	[Fact]
	public void BoatsSailAndBobAndBlockadesBob()
	{
		BoatMove boat = Make<BoatMove>();
		boat._speed = 5;
		Place(boat._pointA, 10, 0);
		BlockadeScript blockade = Make<BlockadeScript>();
		float highest = 0;
		// Two hundred single steps. The blockade is at y 0.5 by step 50 and back at 0 by step 100.
		// The boat's highest local y is kept to show it bobbed above 0.25.
		for (int frame = 1; frame <= 200; frame++)
		{
			Host.Step();
			highest = System.Math.Max(highest, boat.transform.localPosition.y);
			if (frame == 50) Assert.Equal(0.5, blockade.transform.position.y, 2);
			if (frame == 100) Assert.Equal(0, blockade.transform.position.y, 2);
		}
		// At speed 5, the floating part reaches _pointA at x 10 within the 200 steps.
		Assert.Equal(10, boat._boatFloat.transform.position.x, 3);
		Assert.True(highest > 0.25f);
	}

	[Fact]
	public void ASideWavingBoatKeepsTheTurnItWasGiven()
	{
		BoatMove boat = Make<BoatMove>();
		boat._speed = 5;
		// A side-waving boat bound from _pointA at z 20 to _pointB at z -6, looking at z -50.
		// After 15 its float lies between the points and it still faces -z.
		boat._sideWave = true;
		boat._goToPntB = true;
		Place(boat._pointA, 0, 0, 20);
		Place(boat._lookAt, 0, 0, -50);
		Place(boat._pointB, 0, 0, -6);
		Host.Run(15);
		Assert.InRange(boat._boatFloat.transform.position.z, -6, 19);
		Assert.Equal(-1, (boat.transform.rotation * new Vector3(0, 0, 1)).z, 3);
	}

	[Fact]
	public void TextureAnimationsStepThroughTheirTextures()
	{
		GuiTextureAnimation splash = Make<GuiTextureAnimation>();
		splash.loopAnim = true;
		splash._target.AddComponent<GUITexture>();
		splash._loading = Textures(3);
		ParticleTexture particle = Make<ParticleTexture>();
		particle._target.AddComponent<Renderer>();
		particle._texture = Textures(2);
		particle._delay = 0.2f;
		Host.Step();
		Assert.Same(splash._loading[0], splash._target.guiTexture.texture);
		Assert.Same(particle._texture[0], particle._target.renderer.material.mainTexture);
		// Three looping textures show the first, then the second by 0.12, then the first again by
		// 0.32. The particle, with a 0.2 delay, has moved to its second texture by then.
		Host.Run(0.12f);
		Assert.Same(splash._loading[1], splash._target.guiTexture.texture);
		Host.Run(0.2f);
		Assert.Same(splash._loading[0], splash._target.guiTexture.texture);
		Assert.Same(particle._texture[1], particle._target.renderer.material.mainTexture);
	}
}
