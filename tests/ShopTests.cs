/*
 * Builds a three-level shop for bee 0 on the menu scene and checks buying, scrolling, menus and
 * exchanges. Levels must be bought in order, they cost honeycombs and a barrel, and each purchase
 * is saved. The shop camera is dragged within its bounds and item menus open on a tap, not a drag.
 * Exit buttons keep bought levels locked, the labels and ticks follow the bee level, and barrels
 * are exchanged for combs. Unlocked reads each item's collider as its clickable state, and Buy
 * runs a full click and confirm with waits for the 0.1 s press clips.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : Play {
	/// <summary>
	/// One shared 0.1 s clip for every press animation, so the 0.25 s waits always outlast it.
	/// </summary>
	static readonly AnimationClip press = new AnimationClip("press", 0.1f);
	ShopCam shopCam;
	ShopBuyMenu[] items;
	Shop shop;
	CurSotsWrite combs;
	GameObject menu, description;

	/// <summary>
	/// A shop object with the Animation, AudioSource and UILabel any of its scripts may use;
	/// inactive ones start hidden.
	/// </summary>
	static GameObject Part(string name, Transform parent = null, bool active = true) {
		GameObject go = Make(name);
		go.transform.parent = parent;
		go.AddComponent<Animation>();
		go.AddComponent<AudioSource>();
		go.AddComponent<UILabel>();
		go.SetActive(active);
		return go;
	}

	/// <summary>The menu scene with a shop of three levels for bee 0, as its scene holds them.</summary>
	void OpenShop(int honeycombs, int barrels) {
		Host.Start(0);
		Host.Frame();
		// The balance is set after the menu's first frame, so the values loaded from prefs do not
		// overwrite it.
		CurSots.curSotaAndBoch[0] = honeycombs;
		CurSots.curSotaAndBoch[1] = barrels;
		Host.Build(() => {
			GameObject cam = Camera.main.gameObject;
			Achivment_ctrl_2 achievements = cam.AddComponent<Achivment_ctrl_2>();
			achievements._achiv = new[] { Part("achievement") };
			cam.AddComponent<AudioSource>();
			shopCam = cam.AddComponent<ShopCam>();
			shopCam.minY = -10;
			shopCam.maxY = 10;
			shopCam._uiCurSot = Part("price").GetComponent<UILabel>();
			shopCam._uiCurBoch = Part("barrel price").GetComponent<UILabel>();
			menu = Part("buy menu", null, false);
			description = Part("description", null, false);
			shop = Part("buy", menu.transform).AddComponent<Shop>();
			shop._animUp = shop._animDown = press;
			combs = Part("combs").AddComponent<CurSotsWrite>();
			shop.curSotObj = combs.gameObject;
			shop.curBochUI = Part("barrels").GetComponent<UILabel>();
			shop._levelUI = Part("level").GetComponent<UILabel>();
			shop.exit = Part("exit").AddComponent<ShopExit>();
			shop.exit._animUp = shop.exit._animDown = press;
			shop.exit.old = menu;
			items = new ShopBuyMenu[3];
			GameObject[][] ticks = new GameObject[3][];
			for (int i = 0; i < 3; i++) {
				items[i] = Part("item" + (i + 1)).AddComponent<ShopBuyMenu>();
				items[i].gameObject.AddComponent<Collider2D>();
				items[i].BuyLevelNumber = i + 1;
				items[i]._shop = shop;
				items[i].buyMenu = menu;
				items[i].writeName = Part("name").GetComponent<UILabel>();
				items[i]._name = "Standard " + (i + 1);
				items[i]._upAnim = items[i]._downAnim = press;
				items[i].opisanie = description;
				ticks[i] = new[] { Part("tick", items[i].transform, false) };
			}
			combs.tickL1 = ticks[0];
			combs.tickL2 = ticks[1];
			combs.tickL3 = ticks[2];
			combs.blackBee = new[] { Part("black1") };
			combs.blackBee2 = new[] { Part("black2") };
			combs.blackBee3 = new[] { Part("black3") };
			shopCam.buttons = items.Select(b => b.gameObject).ToArray();
		});
		// 0.3 s lets the built objects start and the shop fill its labels, ticks and collider
		// states.
		Host.Run(0.3f);
	}

	bool[] Unlocked() { return items.Select(b => b.collider2D.enabled).ToArray(); }

	void Buy(int level) {
		Host.Click(items[level - 1].gameObject);
		Host.Run(0.25f);
		shop.SendMessage("Mass");
		Host.Run(0.25f);
	}

	[Fact]
	public void ShopSellsTheLevelsInOrderForHoneycombsAndABarrel() {
		OpenShop(14, 1);
		Host.Click(items[0].gameObject);
		Host.Run(0.25f);
		Assert.True(menu.activeSelf);
		Assert.Equal("Standard 1", items[0].writeName.text);
		// Level 1 is shown as costing 10 combs and no barrels. While the buy menu is open every
		// item is locked and the camera cannot move.
		Assert.Equal(new[] { "10", "0" }, new[] { shopCam._uiCurSot.text, shopCam._uiCurBoch.text });
		Assert.Equal(new[] { false, false, false }, Unlocked());
		Assert.False(ShopCam._allowMove);
		shop.SendMessage("Mass");
		Host.Run(0.25f);
		Assert.Equal(1, Game.BeeLevels[0]);
		// 14 - 10 = 4 combs remain, and the barrel count stays 1. Both level 1 and the "4:1"
		// balance are saved to PlayerPrefs.
		Assert.Equal("4", combs.GetComponent<UILabel>().text);
		Assert.True(combs.tickL1[0].activeSelf);
		Assert.Equal(new[] { true, true, true }, Unlocked());
		Assert.False(menu.activeSelf);
		Assert.True(ShopCam._allowMove);
		Assert.Equal("Level 1", shop._levelUI.text);
		Assert.Equal("1:0:0:0:0:0:0:0:0", PlayerPrefs.GetString("upgrades"));
		Assert.Equal("4:1", PlayerPrefs.GetString("balance"));

		// With 4 combs level 2 cannot be bought, and the menu still closes. With 40 combs level 3
		// is refused because level 2 is not yet owned.
		Buy(2);
		Assert.Equal(1, Game.BeeLevels[0]);
		Assert.False(menu.activeSelf);
		CurSots.curSotaAndBoch[0] = 40;
		Buy(3);
		Assert.Equal(1, Game.BeeLevels[0]);
		Buy(2);
		Buy(3);
		Assert.Equal(3, Game.BeeLevels[0]);
		// Levels 2 and 3 together take 35 of the 40 combs and the one barrel, leaving 5 and 0. The
		// achievement animation plays once.
		Assert.Equal(new[] { 5, 0 }, CurSots.curSotaAndBoch);
		Assert.Equal("0", shop.curBochUI.text);
		Assert.Single(GameObject.FindWithTag("MainCamera").GetComponent<Achivment_ctrl_2>()._achiv[0].animation.played);
		Assert.Contains("upgrades\t3:0", File.ReadAllText(prefs));
	}

	[Fact]
	public void ShopCameraScrollsByDragWithinItsBoundsAndNotWhileAMenuIsOpen() {
		OpenShop(0, 0);
		Transform cam = shopCam.transform;
		// Dragging the mouse down moves the camera down, below -0.5 after 50 frames.
		Host.Press(500, 300);
		for (int i = 0; i < 50; i++) {
			Host.MouseAt(500, 300 + 2 * i);
			Host.Frame();
		}
		Assert.True(cam.position.y < -0.5f);
		Host.Release();
		// Many repeated drags must stop at minY: the camera ends between -11 and -10.
		for (int i = 0; i < 300; i++) {
			Host.Press(500, 300);
			Host.Frame();
			Host.MouseAt(500, 700);
			Host.Frame();
			Host.Release();
			Host.Frame();
		}
		Assert.InRange(cam.position.y, -11, -10);
		// With _allowMove false, a further drag leaves the camera where it is.
		ShopCam._allowMove = false;
		float y = cam.position.y;
		Host.Press(500, 300);
		Host.Frame();
		Host.MouseAt(500, 100);
		Host.Run(1);
		Assert.Equal(y, cam.position.y);
	}

	[Fact]
	public void ItemsOpenOnATapNotADragAndBoughtOnesStayLockedOnExit() {
		Game.BeeLevels[0] = 1;
		OpenShop(0, 0);
		// Bee level 1 keeps item 1 locked as already bought, while the other two items stay
		// clickable.
		Assert.Equal(new[] { false, true, true }, Unlocked());
		Host.Press(500, 300);
		Host.Send(items[1].gameObject, "OnMouseDown");
		// A 40-pixel move between press and release counts as a drag, so the menu does not open. A
		// clean click then opens both the menu and the description.
		Host.MouseAt(500, 340);
		Host.Run(0.25f);
		Assert.False(menu.activeSelf);
		Host.Release();
		Host.Click(items[1].gameObject);
		Host.Run(0.25f);
		Assert.True(menu.activeSelf && description.activeSelf);
		shop.exit.SendMessage("Mass");
		Host.Run(0.25f);
		Assert.False(menu.activeSelf || description.activeSelf);
		Assert.Equal(new[] { false, true, true }, Unlocked());
		Assert.True(ShopCam._allowMove);

		// The second exit type is also expected to close the menu while the bought item stays
		// locked.
		ShopExit2 exit2 = Part("exit2").AddComponent<ShopExit2>();
		exit2._animUp = exit2._animDown = press;
		exit2.old = menu;
		Host.Click(items[2].gameObject);
		Host.Run(0.25f);
		Host.Click(exit2.gameObject);
		Host.Run(0.25f);
		Assert.False(menu.activeSelf);
		Assert.Equal(new[] { false, true, true }, Unlocked());
	}

	[Fact]
	public void CombLabelsTicksMenuButtonsAndTheBarrelExchange() {
		Game.BeeLevels[0] = 2;
		OpenShop(7, 2);
		Assert.Equal("7", combs.GetComponent<UILabel>().text);
		// At bee level 2 the ticks for levels 1 and 2 are on, and only the third black bee shows.
		Assert.Equal(new[] { true, true, false }, new[] { combs.tickL1[0], combs.tickL2[0], combs.tickL3[0] }.Select(t => t.activeSelf));
		Assert.Equal(new[] { false, false, true }, new[] { combs.blackBee[0], combs.blackBee2[0], combs.blackBee3[0] }.Select(t => t.activeSelf));

		ShopButton open = Part("open shop").AddComponent<ShopButton>();
		open._animUp = open._animDown = press;
		open._new = Part("shop page", null, false);
		DonatButton donate = Part("donate").AddComponent<DonatButton>();
		donate._animUp = donate._animDown = press;
		donate.DonMenu = Part("donate menu", null, false);
		donate.messGo = open.gameObject;
		Host.Frame();
		// Mass on the donate button shows the donate menu. 0.25 s later the message to the shop
		// button has opened the shop page, with all items locked.
		donate.SendMessage("Mass");
		Host.Run(0.25f);
		Assert.True(donate.DonMenu.activeSelf);
		Host.Run(0.25f);
		Assert.True(open._new.activeSelf);
		Assert.Equal(new[] { false, false, false }, Unlocked());

		Exchange exchange = Part("exchange").AddComponent<Exchange>();
		exchange.curSotUI = exchange.curBochUI = exchange.GetComponent<UILabel>();
		exchange._animUp = exchange._animDown = press;
		// Each click trades one barrel for 10 combs: 7 + 2 * 10 = 27. The third click finds no
		// barrel and changes nothing, and "27:0" is saved.
		for (int i = 0; i < 3; i++) {
			Host.Click(exchange.gameObject);
			Host.Run(0.25f);
		}
		Assert.Equal(new[] { 27, 0 }, CurSots.curSotaAndBoch);
		Assert.Equal("27:0", PlayerPrefs.GetString("balance"));
		Assert.Equal("0", exchange.curBochUI.text);
	}
}
