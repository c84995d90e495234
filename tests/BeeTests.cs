/*
 * xUnit tests that drive level 1's bees through the host. Each test starts the game, loads level 1
 * and adjusts the first bee's kind, ammo and child objects. It then lets the queen launch the bee
 * by a collision and feeds clicks, touches, keys and frames. It checks velocities, ammo, spawned
 * shots, the health of nearby objects and when bees vanish. Part and Prefab build the inactive
 * animated child and the projectile prototypes that Launch plugs into the bee. Tests with several
 * cases call Restart before each further Launch.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BeeTests : Play {
	BeeDestroy bee;

	static GameObject Part(string name, Transform parent) {
		GameObject go = Make(name);
		go.transform.parent = parent;
		go.AddComponent<Animation>();
		go.SetActive(false);
		return go;
	}

	static GameObject Prefab(string name) {
		GameObject go = Make(name, 0, -50);
		go.AddComponent<Rigidbody2D>();
		go.AddComponent<TrailRenderer>();
		go.AddComponent<Spawned>();
		return go;
	}

	/// <summary>Level 1 whose first bee is of this kind at this upgrade level, dropped on by the queen.</summary>
	void Launch(BeeDestroy.BeeState kind, int upgrade, int level, int ammo = 0) {
		Host.Start(0);
		Host.Frame();
		// The upgrade level is written after the menu frame and before level 1 is loaded. The ammo
		// passed below does not survive the launch: UpgradeLevelsSetTheAmmo passes 5 and still
		// reads the upgrade-based count.
		Game.BeeLevels[upgrade] = level;
		Application.LoadLevel(1);
		Host.Frame();
		bee = Scenes.bees[0].GetComponent<BeeDestroy>();
		bee.bs = kind;
		bee.CurAmmo = ammo;
		bee.sprL3.AddComponent<Animation>();
		bee.additionAfter = Part("weapon", bee.transform);
		bee._weaponAnim = new AnimationClip("swing", 0.5f);
		// Index 0 is the plain sting and index 1 the old bee's shot, which the oldBee case finds
		// as "old sting(Clone)".
		bee._sting = new[] { Prefab("sting").transform, Prefab("old sting").transform };
		Host.Run(2);
		Host.Collide(bee.gameObject, Scenes.queen, Vector2.zero);
	}

	/// <summary>
	/// A click spans two frames, press then release. The default point 512,384 is the centre of the
	/// stub's default 1024x768 screen.
	/// </summary>
	static void Click(float x = 512, float y = 384) {
		Host.Press(x, y);
		Host.Frame();
		Host.Release();
		Host.Frame();
	}

	[Fact]
	public void StandardBeeHopsOnEachClickWhileItsAmmoLasts() {
		Launch(BeeDestroy.BeeState.standart, 0, 2);
		Assert.Equal(2, bee.CurAmmo);
		Assert.True(bee.sprL2.activeSelf && bee.sprL3.activeSelf);
		Rigidbody2D body = bee.rigidbody2D;
		body.velocity = new Vector2(5, -3);
		Click();
		// The first hop leaves x alone and takes vertical speed from -3 to 15. The second takes it
		// from 2 to 30 and uses the last ammo, and the camera has reached pos3 by then.
		Assert.Equal(new Vector2(5, 15), body.velocity);
		body.velocity = new Vector2(5, 2);
		Click();
		Assert.Equal(30, body.velocity.y, 3);
		Assert.Equal(0, bee.CurAmmo);
		Assert.Equal(Cam_v2.PosState.pos3, Cam_v2._posSt);
		body.velocity = new Vector2(5, -3);
		Click();
		// With no ammo left, a click no longer changes the velocity.
		Assert.Equal(-3, body.velocity.y);
	}

	[Fact]
	public void UpgradeLevelsSetTheAmmo() {
		// Expected ammo per kind and upgrade level: standard level 0 gives 0; big gives 0 at level
		// 2 and 1 at level 3; sting gives 2 at level 1; old bee gives 4 at level 3.
		var cases = new[] {
			new { kind = BeeDestroy.BeeState.standart, upgrade = 0, level = 0, ammo = 0 },
			new { kind = BeeDestroy.BeeState.big, upgrade = 1, level = 2, ammo = 0 },
			new { kind = BeeDestroy.BeeState.big, upgrade = 1, level = 3, ammo = 1 },
			new { kind = BeeDestroy.BeeState.sting, upgrade = 2, level = 1, ammo = 2 },
			new { kind = BeeDestroy.BeeState.oldBee, upgrade = 3, level = 3, ammo = 4 },
		};
		foreach (var c in cases) {
			Restart();
			Launch(c.kind, c.upgrade, c.level, 5);
			Assert.Equal(c.ammo, bee.CurAmmo);
		}
		// This mass belongs to the bee of the last case, the old bee.
		Assert.Equal(1.3f, bee.rigidbody2D.mass, 3);
	}

	[Fact]
	public void WrenchStingAndOldBeeShotsFireFromTheFlyingBee() {
		Launch(BeeDestroy.BeeState.big, 1, 3);
		Click();
		// For the big bee the click plays "swing" at once. After 1.1 s sprL2 is hidden and the
		// weapon is shown and detached from the bee.
		Assert.Contains("swing", bee.sprL3.animation.played);
		Host.Run(1.1f);
		Assert.False(bee.sprL2.activeSelf);
		Assert.True(bee.additionAfter.activeSelf);
		Assert.Null(bee.additionAfter.transform.parent);
		Host.Run(2);
		// This compares with == rather than Assert.Null. Assert.Null checks the reference itself,
		// while Unity's overloaded equality makes a destroyed object equal null.
		Assert.True(bee.additionAfter == null);

		Restart();
		Launch(BeeDestroy.BeeState.sting, 2, 0);
		Vector3 at = bee.transform.position;
		Click();
		// The sting spawns 2 units below the bee and falls at 32, while the bee's own velocity
		// becomes (12, 10).
		Assert.Equal(at - Vector3.up * 2, Spawned.last.transform.position);
		Assert.Equal(-32, Spawned.last.rigidbody2D.velocity.y, 3);
		Assert.Equal(new Vector2(12, 10), bee.rigidbody2D.velocity);

		Restart();
		Launch(BeeDestroy.BeeState.oldBee, 3, 1);
		Click(900, 384);
		GameObject shot = Spawned.last;
		Assert.Equal("old sting(Clone)", shot.name);
		// A click at x 900, right of centre, fires the old sting at speed 1400, almost all along
		// +x.
		Assert.Equal(1400, shot.rigidbody2D.velocity.magnitude, 2);
		Assert.True(shot.rigidbody2D.velocity.x > 1390);
		Assert.Equal(1, bee.CurAmmo);
	}

	[Fact]
	public void SpeederDashesTowardTheClickAndPushesForASecond() {
		Launch(BeeDestroy.BeeState.speeder, 4, 1, 1);
		bee._bumAu = new AudioClip("bump");
		Click(900, 384);
		Assert.Equal(2.5f, bee.damage);
		Vector2 v = bee.rigidbody2D.velocity;
		// The speeds read as a base of 18 plus 29.4 (1470 × 0.02) per pushed frame. That gives
		// 47.4 right after the click and about 1517.4 after 51 pushes.
		Assert.Equal(18 + 1470 * 0.02f, v.magnitude, 2);
		Host.Run(2);
		Assert.Equal(18 + 1470 * 0.02f * 51, bee.rigidbody2D.velocity.magnitude, 0);
		Host.Collide(bee.gameObject, Scenes.block, Vector2.zero);
		Host.Run(0.8f);
		// Damage is 2.5 during the dash and falls back to 1 within 0.8 s of hitting the block.
		Assert.Equal(1, bee.damage);
		GameObject weapon = Make("weapon");
		weapon.tag = "Weapon";
		weapon.AddComponent<Collider2D>();
		Host.Collide(bee.gameObject, weapon, Vector2.zero);
		// Touching a collider tagged Weapon plays the bump clip and sets gravity scale 8. The bee
		// is gone within 1.9 s.
		Assert.Equal("bump", bee.audio.played.Last().name);
		Assert.Equal(8, bee.rigidbody2D.gravityScale);
		Host.Run(1.9f);
		Assert.False(bee.gameObject.activeSelf);
	}

	[Fact]
	public void SworderIndeecAndMaximumWorkOnWhatIsAround() {
		Launch(BeeDestroy.BeeState.sworder, 5, 1, 3);
		Destroyd block = Scenes.block.GetComponent<Destroyd>(), bear = Scenes.bear.GetComponent<Destroyd>();
		block.Health = bear.Health = 1000;
		bee.transform.position = new Vector3(10, 0, 0);
		Click();
		// With the bee at x 10, one strike takes the block from 1000 to 783 (-217) and the bear to
		// 350 (-650).
		Assert.Equal(new[] { 783f, 350 }, new[] { block.Health, bear.Health });
		Assert.True(bee._sting[0].GetComponent<TrailRenderer>().enabled);
		Host.Run(0.5f);
		Assert.False(bee._sting[0].GetComponent<TrailRenderer>().enabled);
		// This Touch has no phase, so it has TouchPhase.Began, the enum's first value. The next
		// frame holds it Stationary, and that touch counts as a second strike: ammo 3 to 1 and
		// block 783 to 566.
		Host.Touches(new Touch { position = new Vector2(512, 384) });
		Host.Frame();
		Host.Touches(new Touch { position = new Vector2(512, 384), phase = TouchPhase.Stationary });
		Host.Frame();
		Assert.Equal(1, bee.CurAmmo);
		Assert.Equal(566, block.Health);

		Restart();
		Launch(BeeDestroy.BeeState.indeetc, 6, 2, 1);
		block = Scenes.block.GetComponent<Destroyd>();
		bear = Scenes.bear.GetComponent<Destroyd>();
		block.Health = bear.Health = 1000;
		bee.transform.position = new Vector3(10, 0, 0);
		// Marking this as the last bee makes the fail panel appear between 6.9 and 7.1 s after the
		// strike.
		Complite.curBee = 1;
		Click();
		Assert.Equal(new[] { 900f, 800 }, new[] { block.Health, bear.Health });
		// The block takes -100 and the bear -200. The block is pushed left at -2090 / 4 × 0.02 =
		// -10.45.
		Assert.Equal(-2090 / 4f * 0.02f, block.rigidbody2D.velocity.x, 3);
		Assert.False(bee.gameObject.activeSelf);
		Host.Run(6.9f);
		Assert.False(Scenes.failPanel.activeSelf);
		Host.Run(0.2f);
		Assert.True(Scenes.failPanel.activeSelf);

		Restart();
		Launch(BeeDestroy.BeeState.maximum, 7, 1, 1);
		bee.MaxAttack = Enumerable.Range(0, 9).Select(i => Make("split" + i)).ToArray();
		foreach (GameObject split in bee.MaxAttack) {
			split.AddComponent<Rigidbody2D>();
			split.AddComponent<BeeDestroy>();
			split.SetActive(false);
		}
		Click();
		// Of the nine prepared splits, the click turns on indices 0 to 3 and 8. The camera targets
		// split 1, with 4 bees in flight.
		Assert.Equal(new[] { true, true, true, true, false, false, false, false, true }, bee.MaxAttack.Select(m => m.activeSelf));
		Assert.Equal(5, Complite.curBee);
		Assert.Equal(4, Cam_v2.curBeeInFly);
		Assert.Same(bee.MaxAttack[1], Cam_v2.Target);
		Assert.False(bee.gameObject.activeSelf);
	}

	[Fact]
	public void BeesDieAfterTheirLifetimeOrAsleepAndTheLastOneChecksForFailure() {
		Launch(BeeDestroy.BeeState.standart, 0, 0);
		Host.Run(5.9f);
		Assert.True(bee.gameObject.activeSelf);
		Host.Run(0.2f);
		// An untouched standard bee disappears between 5.9 and 6.1 s after launch. No fail panel
		// follows, because a second bee remains.
		Assert.False(bee.gameObject.activeSelf);
		Assert.Equal(0, Cam_v2.curBeeInFly);
		Assert.Equal(1, Complite.curBee);
		Host.Run(4);
		Assert.False(Scenes.failPanel.activeSelf);

		GameObject last = Scenes.bees[1];
		Host.Collide(last, Scenes.queen, Vector2.zero);
		Host.Frame();
		last.rigidbody2D.Sleep();
		// A sleeping body removes the bee within a frame. Since it was the last bee, the fail
		// panel, the disabled plant collider and the disabled camera script follow between 2.9 and
		// 3.1 s later.
		Host.Frame();
		Assert.False(last.activeSelf);
		Assert.Equal(0, Complite.curBee);
		Host.Run(2.9f);
		Assert.False(Scenes.failPanel.activeSelf);
		Host.Run(0.2f);
		Assert.True(Scenes.failPanel.activeSelf);
		Assert.False(Scenes.plant.collider.enabled);
		Assert.False(Camera.main.GetComponent<Cam_v2>().enabled);
	}

	[Fact]
	public void OlderBeeStingsDashesAndDiesSlowly() {
		Host.Start(0);
		Bee old = Make("old bee").AddComponent<Bee>();
		old.gameObject.AddComponent<Rigidbody2D>().velocity = new Vector2(5, 0);
		old._sting = Prefab("sting").transform;
		old.bk = Bee.beeKind.sting;
		old.CurAmmo = 1;
		old._start = true;
		Host.Frame();
		Host.Key("space", true);
		Host.Frame();
		Assert.Equal(0, old.CurAmmo);
		Assert.Equal(new Vector3(0, -2, 0), Spawned.last.transform.position);
		Assert.Equal(-32, Spawned.last.rigidbody2D.velocity.y, 3);
		Assert.Equal(new Vector2(17, 10), old.rigidbody2D.velocity);

		old.bk = Bee.beeKind.speeder;
		old.CurAmmo = 1;
		Host.Press(512, 384 + 384);
		Host.Frame();
		// A press at y 768, the top edge of the stub's screen, sets the vertical speed to 30. The
		// push then keeps it between 510 and 530 after 1.1 s, and it stays fixed once the push
		// ends.
		Assert.Equal(20 + 10, old.rigidbody2D.velocity.y, 3);
		Host.Run(1.1f);
		float pushed = old.rigidbody2D.velocity.y;
		Assert.InRange(pushed, 20 + 10 * 49, 20 + 10 * 51);
		Host.Frame();
		Assert.Equal(pushed, old.rigidbody2D.velocity.y);

		old.rigidbody2D.velocity = new Vector2(0.5f, 0);
		Host.Run(1.9f);
		Assert.True(old.gameObject.activeSelf);
		Host.Run(0.2f);
		// At speed 0.5 the bee disappears between 1.9 and 2.1 s.
		Assert.False(old.gameObject.activeSelf);
	}
}
