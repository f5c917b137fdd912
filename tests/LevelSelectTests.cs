/*
 * Drives the level-choosing scene and the loading screens. IslandTests aims a camera at one island
 * collider and clicks it. LevelListTests pages through a 15-entry list with GUI-texture buttons,
 * and LoadingTests steps each loading script until it moves on. Each test sets PlayerPrefs and
 * static fields before Host.Step or Host.Run, so the scripts read them on their first frames. It
 * then checks the loaded scene name and the level name handed to the next scene.
 */
using UnityEngine;
using Xunit;

// Island selection (CamLevelSelection) and the level list (LevelSelection).
public class IslandTests : World
{
	readonly CamLevelSelection _view;

	public IslandTests() : base("LevelSelection")
	{
		_view = Make<CamLevelSelection>("Main Camera");
		_view.tag = "MainCamera";
		_view.gameObject.AddComponent<Camera>();
	}

	/// <summary>
	/// Puts a 4-unit cube collider, named for its level, 20 units along z from the origin, which is
	/// the spot each island test clicks at (640, 400).
	/// </summary>
	static void Island(string name)
	{
		Collider island = With<Collider>(name);
		island.size = new Vector3(4, 4, 4);
		Place(island, 0, 0, 20);
	}

	[Fact]
	public void ClickOnFirstIslandLoadsItsLevel()
	{
		Island("Level_1");
		Host.Step();
		Host.Click(640, 400);
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		Assert.Equal("Level1", StaticVariables._loadScene);
	}

	[Fact]
	public void LockedIslandStaysShutAndShowsItsLock()
	{
		Island("Level_2");
		// With the unlock count at 1, the Level_2 island stays locked. The click leaves the scene
		// unchanged, and once view 2 is chosen the lock shows until the count is raised to 2.
		PlayerPrefs.SetInt(SharkGameEnum._islandUnlocked, 1);
		Host.Step();
		Host.Click(640, 400);
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		_view._cameraNumber = 2;
		_view.ChangeLevelView();
		Host.Run(1.1f);
		Assert.Equal(73, _view.transform.eulerAngles.y, 1);
		Assert.True(_view._lock.enabled);
		PlayerPrefs.SetInt(SharkGameEnum._islandUnlocked, 2);
		_view.ChangeLevelView();
		Host.Run(1.1f);
		Assert.False(_view._lock.enabled);
	}
}

public class LevelListTests : World
{
	readonly LevelSelection _list;

	public LevelListTests() : base("LevelSelection")
	{
		_list = Make<LevelSelection>();
		// Gives each of the 15 level slots its own object, named L1 to L15.
		for (int i = 0; i < 15; i++) _list.L[i] = new GameObject("L" + (i + 1)).transform;
		Place(_list.PrevButton, 0.1f, 0.5f);
		Place(_list.NextButton, 0.9f, 0.5f);
		Place(_list.Back, 0.05f, 0.85f);
		Place(_list.HiddenSelector, 0.2f, 0.2f);
		// One step lets the list set up its first page before any test clicks.
		Host.Step();
	}

	[Fact]
	public void ContinueOnUnlockedLevelGoesToLoadingWithIt()
	{
		PlayerPrefs.SetInt("LevelsUnlocked", 2);
		// With two levels unlocked, one Next moves to level 2. The hidden selector then sends the
		// Loading scene to "level2" and saves 2 as the current Level.
		Click(_list.NextButton);
		Click(_list.HiddenSelector);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("level2", Loading.LevelToGo);
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void ListStaysWithinItsLevelsAndLocksPastTheUnlocked()
	{
		Click(_list.PrevButton);
		Assert.False(_list.PrevButton.enabled);
		// On the first level the lock is hidden, and Prev is off because there is nothing before
		// it.
		Assert.False(_list.LevelLock.enabled);
		Click(_list.NextButton);
		Assert.True(_list.LevelLock.enabled);
		Click(_list.HiddenSelector);
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		// Sixteen clicks push past the 15th level, so Next must be off at the end, and a single
		// Prev turns it back on.
		for (int i = 0; i < 16; i++) Click(_list.NextButton);
		Assert.False(_list.NextButton.enabled);
		Click(_list.PrevButton);
		Assert.True(_list.NextButton.enabled);
	}
}

// The loading screens: Loading, LoadingScript and SplashLoading.
public class LoadingTests : World
{
	[Fact]
	public void LoadingScreensCycleAndGoOnToTheirLevels()
	{
		Loading loading = Make<Loading>();
		loading.LoaderImg = Textures(4);
		// With four textures, the second shows by 0.1, the third by 0.5, and by 1.1 the screen has
		// loaded its target, Level4.
		Loading.LevelToGo = "Level4";
		Host.Run(0.1f);
		Assert.Same(loading.LoaderImg[1], loading.Loader.texture);
		Host.Run(0.4f);
		Assert.Same(loading.LoaderImg[2], loading.Loader.texture);
		Host.Run(0.6f);
		Assert.Equal("Level4", Application.loadedLevelName);

		StaticVariables._loadScene = "Level3";
		Make<LoadingScript>();
		Host.Run(0.6f);
		Assert.Equal("Level3", Application.loadedLevelName);

		// The dots read two after 1.2, then three after 0.5 more, then wrap back to one after
		// another 0.5.
		SplashLoading dots = Make<SplashLoading>();
		Host.Run(1.2f);
		Assert.Equal("Loading..", dots.loadingTxt.text);
		Host.Run(0.5f);
		Assert.Equal("Loading...", dots.loadingTxt.text);
		Host.Run(0.5f);
		Assert.Equal("Loading.", dots.loadingTxt.text);
	}
}
