/*
 * Tests the underwater dive, where health drains unless fish are eaten, along with the fish school
 * and the ground scripts. The constructor builds the tagged sounds and the camera, and gives the
 * shark five textures and a 100-high health bar. It also attaches a SharkController with filled
 * references. Health reads the bar height, so 100 is full. Score moves through
 * StaticVariables._levelScore, and cash is checked in PlayerPrefs.
 */
using UnityEngine;
using Xunit;

// The underwater mode (GameManagerUW, EatFishEffect, SharkController): eat fish to stay alive.
public class UnderwaterTests : World
{
	readonly GameManagerUW _game;
	readonly SharkController _shark;

	public UnderwaterTests() : base("UnderWater")
	{
		new GameObject("AdFREE") { tag = "AdFREE" };
		foreach (string tag in new[] { "WinMusic", "Eating", "UnderWaterMine" }) With<AudioSource>(tag, tag);
		With<Camera>("Main Camera", "MainCamera");
		_game = Make<GameManagerUW>();
		_game._sharkBody.AddComponent<Renderer>();
		_game._sharkTextures = Textures(5);
		_game._healthBar.pixelInset = new Rect(0, 0, 20, 100);
		Place(_game._levelEndUI, -1, 0);
		_shark = _game._sharkPlayer.AddComponent<SharkController>();
		Host.Fill(_shark);
		_shark._bloodEffect.SetActive(false);
	}

	float Health { get { return _game._healthBar.pixelInset.height; } }

	[Fact]
	public void FishInTheMouthRestoresHealthAndScores()
	{
		// The mouth is a trigger wired to the shark controller. The fish starts 10 away, so at
		// first only the drain shows.
		EatFishEffect mouth = With<EatFishEffect>("Mouth");
		mouth._sharkCall = _shark;
		mouth.gameObject.AddComponent<Collider>().isTrigger = true;
		SkinnedMeshRenderer fish = With<SkinnedMeshRenderer>("Fish", "SmallFish");
		fish.gameObject.AddComponent<Collider>();
		Place(fish, 10, 0);
		Host.Run(2);
		// Two seconds without food take the bar from 100 to between 94 and 96.
		Assert.InRange(Health, 94, 96);
		// On the mouth, one step refills the bar, hides the fish, scores 100 and shows blood. The
		// blood clears within 2.1 once the fish is away.
		Place(fish, 0, 0);
		Host.Step();
		Assert.InRange(Health, 99.9f, 100);
		Assert.False(fish.enabled);
		Assert.Equal(100, StaticVariables._levelScore);
		Assert.True(_shark._bloodEffect.activeSelf);
		Place(fish, 10, 0);
		Host.Run(2.1f);
		Assert.False(_shark._bloodEffect.activeSelf);
	}

	[Fact]
	public void WaterMineTakesHealthAndPushesTheShark()
	{
		Host.Step();
		_game.WaterMineDamage(20);
		Host.Run(0.6f);
		// Twenty damage, plus the drain over 0.6, leaves health between 78 and 79. The shark is
		// pushed back to z -5 and the bomb sound plays.
		Assert.InRange(Health, 78, 79);
		Assert.Equal(-5, _shark.transform.position.z, 3);
		Assert.True(_game._BombSound.isPlaying);
	}

	[Theory]
	[InlineData(1200, 500)]
	[InlineData(6000, 3000)]
	public void StarvingEndsTheDiveWithCashForTheScore(int score, int cash)
	{
		Host.Step();
		StaticVariables._levelScore = score;
		Host.Step();
		Assert.Equal(cash.ToString(), _game._inCashDisplay.text);
		Host.Run(44, 0.1f);
		Assert.Equal(cash.ToString(), _game._cashDisplay.text);
		Assert.Equal(cash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash));
		Assert.False(_game._playArea.activeSelf);
		Assert.Equal(0, _game._levelEndUI.transform.position.x, 3);
		Assert.Contains("Ad asked for: LEVEL_FAIL", Log);
	}

	[Fact]
	public void PausePageSwapsWithThePlayArea()
	{
		Host.Step();
		Assert.False(_game._pausePage.activeSelf);
		_game.PausePage();
		Assert.True(_game._pausePage.activeSelf);
		Assert.False(_game._playArea.activeSelf);
		_game.BackToGame();
		Assert.False(_game._pausePage.activeSelf);
		Assert.True(_game._playArea.activeSelf);
	}
}

// A school of fish (FishGroupMovement), and the ground under the shark (GroundDetection).
public class FishAndGroundTests : World
{
	[Fact]
	public void SchoolSwimsScattersAndComesBackWhenTheSharkIsFar()
	{
		// The school watches this PlayerBody object's distance. At the origin it counts as near.
		GameObject shark = new GameObject("Shark") { tag = "PlayerBody" };
		FishGroupMovement school = Make<FishGroupMovement>();
		school._speed = 2;
		Place(school._endPosi, 10, 0);
		school.gameObject.AddComponent<Collider>().isTrigger = true;
		SkinnedMeshRenderer[] fish = new SkinnedMeshRenderer[3];
		for (int i = 0; i < 3; i++)
		{
			fish[i] = With<SkinnedMeshRenderer>("Fish" + i);
			fish[i].transform.parent = school.transform;
		}
		Host.Run(1);
		Assert.True(school.transform.position.x > 0.5f);
		Vector3 before = fish[0].transform.localPosition;
		// A Player collider entering the school's trigger moves the fish and doubles its speed
		// from 2 to 4.
		Collider player = With<Collider>("Player", "Player");
		Place(player, school.transform.position.x, 0);
		Host.Run(1);
		Assert.NotEqual(before, fish[0].transform.localPosition);
		Assert.Equal(4, school._speed);
		foreach (SkinnedMeshRenderer one in fish) one.enabled = false;
		Host.Step();
		Assert.False(fish[0].enabled);
		// Fish switched off stay off while the shark is near. Moved to z 100, the shark is far
		// enough that one step turns them back on.
		Place(shark.transform, 0, 0, 100);
		Host.Step();
		Assert.True(fish[0].enabled && fish[2].enabled);
	}

	[Fact]
	public void GroundLiftsTheSharkUntilItLeaves()
	{
		SharkController shark = Make<SharkController>();
		GroundDetection feet = With<GroundDetection>("Feet");
		feet._sharkScript = shark;
		feet.gameObject.AddComponent<Collider>().isTrigger = true;
		feet.transform.parent = shark.transform;
		Collider ground = With<Collider>("Ground", "Ground");
		// A ground box 2 high at y -1.2 has its top at -0.2. The feet trigger touching it lifts
		// the shark to y 0.3 within a second.
		ground.size = new Vector3(10, 2, 10);
		Place(ground, 0, -1.2f);
		Host.Run(1);
		Assert.Equal(0.3, shark.transform.position.y, 3);
	}
}
