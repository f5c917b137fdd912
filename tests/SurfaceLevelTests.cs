/*
 * Tests a timed surface level in the Level2 scene. The constructor makes the tagged audio sources
 * and named HUD objects the managers look up. It sets a 30-unit level time, a kill task of 3, no
 * retry, and a saved level score of 700. The win tests mark targets done through
 * GameManager.TargetsFinished, and the fail test shortens the clock to 1.
 */
using UnityEngine;
using Xunit;

// A surface level (GameManager, TimeManager): take the targets before the time runs out.
public class SurfaceLevelTests : World
{
	readonly GameManager _game;
	readonly TimeManager _clock;

	public SurfaceLevelTests() : base("Level2")
	{
		foreach (string tag in new[] { "PeopleScream", "LevelFailMusic", "WinMusic" }) With<AudioSource>(tag, tag);
		With<GUIText>("CounterText");
		With<GUIText>("ScoreHUD");
		new GameObject("HealthBarObjs");
		new GameObject("Controlls");
		_game = Make<GameManager>();
		Place(_game._LevelWinPage, -1, 0);
		_clock = Make<TimeManager>();
		_clock._levelTime = 30;
		StaticVariables._retryMission = false;
		StaticVariables._presentKillTask = 3;
		StaticVariables._limitInc = 5;
		PlayerPrefs.SetInt("LevelScore", 700);
	}

	[Fact]
	public void ReachingTheTargetWinsTheLevel()
	{
		Host.Step();
		// With task 3 and _limitInc 5, the first frame sets a target of 3 or 4. The counter starts
		// at 0 of it.
		Assert.InRange(_game.LevelTarget, 3, 4);
		Assert.Equal("0/" + _game.LevelTarget, _game.CounterText.text);
		GameManager.TargetsFinished = _game.LevelTarget;
		Host.Run(2.2f);
		// Winning level 2 unlocks level 3 and adds the bonus to the 700 level score for the total.
		// It also gives 300 cash, since none was saved.
		Assert.Equal(3, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.Equal(0, _game._LevelWinPage.transform.position.x, 3);
		Assert.Equal(700 + _game.Bonus, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal(300, PlayerPrefs.GetInt(SharkGameEnum._inGameCash));
		Assert.Contains("Ad asked for: LEVEL_COMPLETE", Log);
	}

	[Fact]
	public void RunningOutOfTimeFailsTheLevel()
	{
		_clock._levelTime = 1;
		Host.Run(1.2f);
		Assert.True(TimeManager.LevelFailed);
		Assert.True(_game._levelFailMusic.isPlaying);
		Assert.False(_game.gameHUD.activeSelf);
		Assert.Contains("Ad asked for: LEVEL_FAIL", Log);
	}

	[Fact]
	public void RetryKeepsTheTargetAndTheClockStopsOnceWon()
	{
		// On a retry the target is _presentKillTask as it stands, 7 here. With all 7 done, running
		// 31 past the 30 limit counts no failure.
		StaticVariables._retryMission = true;
		StaticVariables._presentKillTask = 7;
		Host.Step();
		Assert.Equal(7, _game.LevelTarget);
		GameManager.TargetsFinished = 7;
		Host.Run(31);
		Assert.False(TimeManager.LevelFailed);
		Assert.DoesNotContain("LEVEL_FAIL", Log);
	}
}
