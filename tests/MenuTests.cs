/*
 * Tests the 3D menu's pages, shark choice and shop. The constructor gives each of five slots a
 * shark root, body and teeth, and fills the manager's other references. It parks the four pages at
 * an out position of x -1 and seeds 6000 cash. AssertShown then takes x 0 as the one visible page.
 * Buying and the lock are checked through the PlayerPrefs keys held in SharkGameEnum.
 */
using UnityEngine;
using Xunit;

// The 3D main menu (MenuManager, menuAdd): pages, shark selection and the shop.
public class MenuTests : World
{
	readonly MenuManager _menu;
	readonly UIparent[] _pages;

	public MenuTests() : base("SharkMenu")
	{
		_menu = new GameObject("MenuManager").AddComponent<MenuManager>();
		_menu.gameObject.AddComponent<menuAdd>();
		_menu._skarkPlayer = Sharks("Shark");
		_menu._sharkVisible = Sharks("SharkBody");
		_menu._sharkTeeth = Sharks("SharkTeeth");
		// Bodies get renderers so the manager can show or hide each shark; Host.Fill then gives
		// the remaining references new objects.
		foreach (GameObject body in _menu._sharkVisible) body.AddComponent<Renderer>();
		Host.Fill(_menu);
		_menu._bubblePanel.AddComponent<Renderer>();
		_pages = new[] { _menu._menuPage, _menu._playGame, _menu._settingsPage, _menu._storePage };
		foreach (UIparent page in _pages)
		{
			// Every page starts at its own out position, so a page found at x 0 was moved there by
			// the manager.
			page._outPosition = new Vector3(-1, 0, 0);
			page.transform.position = page._outPosition;
		}
		PlayerPrefs.SetInt(SharkGameEnum._inGameCash, 6000);
	}

	static GameObject[] Sharks(string name)
	{
		// Five objects named name1 to name5, one per shark slot.
		GameObject[] sharks = new GameObject[5];
		for (int i = 0; i < 5; i++) sharks[i] = new GameObject(name + (i + 1));
		return sharks;
	}

	void AssertShown(UIparent shown)
	{
		// Exactly one page may sit at x 0, and each other page must still be at -1.
		foreach (UIparent page in _pages) Assert.Equal(page == shown ? 0 : -1, page.transform.position.x, 3);
	}

	[Fact]
	public void MenuOpensWithCashAndButtonsBringTheirPages()
	{
		Host.Run(1.1f);
		Assert.Equal("6000", _menu._cashText.text);
		AssertShown(_menu._menuPage);
		_menu.PlayButton();
		Host.Run(1.1f);
		AssertShown(_menu._playGame);
		_menu.SettingsButton();
		Host.Run(1.1f);
		AssertShown(_menu._settingsPage);
		_menu.StoreButton();
		Host.Run(1.1f);
		AssertShown(_menu._storePage);
	}

	[Fact]
	public void ChosenSharkComesToCentreLockedUntilBought()
	{
		Host.Step();
		_menu._shark2Price.text = "5000";
		_menu.SharkSelection();
		Host.Run(1.1f);
		// SharkSelection brings the first shark to the centre mark at x -4.425316. It is owned, so
		// no lock shows.
		Assert.Equal(-4.425316, _menu._skarkPlayer[0].transform.position.x, 3);
		Assert.False(_menu._lock.enabled);
		MenuManager._sharkNumber = 2;
		// With _sharkNumber at 2, ChangeShark(1) brings the second shark to the same centre. It
		// shows locked because nothing has been bought.
		_menu.ChangeShark(1);
		Host.Run(1.1f);
		Assert.Equal(-4.425316, _menu._skarkPlayer[1].transform.position.x, 3);
		Assert.True(_menu._lock.enabled);
		// _sharkBought[0] is the second shark's flag. Once it is set, SharkCheck and CheckLockUI
		// drop the lock, blank the price text and turn off buy1.
		PlayerPrefs.SetInt(SharkGameEnum._sharkBought[0], 1);
		_menu.SharkCheck();
		_menu.CheckLockUI();
		Assert.False(_menu._lock.enabled);
		Assert.Equal("", _menu._shark2Price.text);
		Assert.False(_menu.buy1.enabled);
	}

	[Fact]
	public void BuyingTakesThePriceAndSavesTheShark()
	{
		Host.Run(1);
		_menu._lock.enabled = true;
		// Shark 2 costs 5000 here: 6000 cash drops to 1000 and _sharkBought[0] is saved. The
		// bought notice is bright after 0.3 and faded below 0.1 alpha after 1.5 more.
		_menu.BuyShark(2);
		Host.Run(0.3f);
		Assert.Equal(1000, PlayerPrefs.GetInt(SharkGameEnum._inGameCash));
		Assert.Equal(1, PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0]));
		Assert.True(_menu._sharkBougt.color.a > 0.5f);
		Assert.False(_menu._lock.enabled);
		Host.Run(1.5f);
		Assert.True(_menu._sharkBougt.color.a < 0.1f);
	}

	[Fact]
	public void BuyingWithoutEnoughCashOnlySaysSo()
	{
		Host.Run(1);
		// 6000 is not enough for shark 3. Cash and _sharkBought[1] stay unchanged, and only the
		// not-enough notice shows.
		_menu.BuyShark(3);
		Host.Run(0.3f);
		Assert.Equal(6000, PlayerPrefs.GetInt(SharkGameEnum._inGameCash));
		Assert.Equal(0, PlayerPrefs.GetInt(SharkGameEnum._sharkBought[1]));
		Assert.True(_menu._notEnoughMoney.color.a > 0.5f);
		Assert.True(_menu._sharkBougt.color.a < 0.1f);
	}

	[Fact]
	public void MenuAsksForTheMenuAd()
	{
		Host.Step();
		Assert.Contains("Ad asked for: MENU", Log);
	}
}
