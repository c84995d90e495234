/*
 * Drives the level scene through Host to check how things take damage and break. A bee and a
 * "Weapon"-tagged body hit a staged block, and logs and a bee hit a bear that has a damage factor.
 * A hammer's hits count only inside its collision window, and a sticker parents itself to what it
 * hits. The last fact covers the small helpers that time out, detach, count bears and show the
 * score. Host calls stand in for frames, elapsed time and collisions, so each assertion reads
 * state right after the call that should change it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DestructionTests : Play {
	/// <summary>
	/// Gives a GameObject the Rigidbody2D and Collider2D pair that Host.Collide and Host.Trigger
	/// act on; the tag lets a body count as "Weapon" or "Player".
	/// </summary>
	static GameObject Body(string name, string tag = "Untagged") {
		GameObject go = Make(name);
		go.tag = tag;
		go.AddComponent<Rigidbody2D>();
		go.AddComponent<Collider2D>();
		return go;
	}

	[Fact]
	public void HitsDamageByReducedMassAndBreakingScores() {
		CameraTests.Level();
		Host.Frame();
		GameObject bee = Scenes.bees[0];
		Destroyd block = Scenes.block.GetComponent<Destroyd>(), bear = Scenes.bear.GetComponent<Destroyd>();
		// Three stage objects with only the first active; the block is expected to switch between
		// them as its health falls.
		block.GO = new[] { Make("whole"), Make("cracked"), Make("broken") };
		block.GO[1].SetActive(false);
		block.GO[2].SetActive(false);
		// The same speed-4 hit is expected to take 10 points the first time (to 90) and 40 the
		// second time, 1.5 s later (to 50). The second hit also shows the cracked stage and plays
		// the "wood" clip.
		Host.Collide(bee, block.gameObject, new Vector2(4, 0));
		Assert.Equal(90, block.Health);
		Host.Run(1.5f);
		Host.Collide(bee, block.gameObject, new Vector2(4, 0));
		Assert.Equal(50, block.Health);
		Assert.Equal(new[] { false, true, false }, block.GO.Select(g => g.activeSelf));
		Assert.Equal("wood", block.audio.played[0].name);
		// The "Weapon"-tagged body takes health past zero to -10 and shows the broken stage. One
		// frame later the block is inactive and the score stands at 100.
		Host.Collide(Body("hammer", "Weapon"), block.gameObject, new Vector2(4, 0));
		Assert.Equal(-10, block.Health);
		Assert.Equal(new[] { false, false, true }, block.GO.Select(g => g.activeSelf));
		Host.Frame();
		Assert.False(block.gameObject.activeSelf);
		Assert.Equal(100, All_world.curScore);

		// With koefDestroy 0.5 the speed-4 log takes 20 points and the speed-0.8 log takes 4. The
		// expected damage here scales with relative speed: 4 / 0.8 = 20 / 4 = 5.
		bear.koefDestroy = 0.5f;
		Host.Collide(Body("log"), bear.gameObject, new Vector2(4, 0));
		Assert.Equal(80, bear.Health);
		Host.Collide(Body("log"), bear.gameObject, new Vector2(0.8f, 0));
		Assert.Equal(76, bear.Health);
		// Breaking the bear adds 1000 (100 to 1100), leaves no bears and turns off the plant's
		// collider. The complete flag is set between 1.6 and 1.7 s later.
		Host.Collide(bee, bear.gameObject, new Vector2(12, 0));
		Host.Frame();
		Assert.Equal(1100, All_world.curScore);
		Assert.Equal(0, Complite._curBear);
		Assert.False(Scenes.plant.collider.enabled);
		Host.Run(1.6f);
		Assert.False(Complite._complite);
		Host.Run(0.1f);
		Assert.True(Complite._complite);
	}

	[Fact]
	public void HammerHitsOnlyBetweenCollOnAndCollOff() {
		Host.Start(0);
		GameObject hammer = Body("hammer");
		hammer.AddComponent<Hammer>();
		hammer.collider2D.isTrigger = true;
		Destroyd target = Body("block").AddComponent<Destroyd>();
		target.Health = 1200;
		// Of the three triggers, only the one between CollOn and CollOff counts: 1200 - 700 = 500
		// damage from a single hammer hit.
		Host.Trigger(hammer, target.gameObject);
		hammer.SendMessage("CollOn");
		Host.Trigger(hammer, target.gameObject);
		hammer.SendMessage("CollOff");
		Host.Trigger(hammer, target.gameObject);
		Assert.Equal(700, target.Health);
		// CollOff disables the collider, and the next CollOn is expected to leave it a trigger
		// again.
		Assert.False(hammer.collider2D.enabled);
		hammer.SendMessage("CollOn");
		Assert.True(hammer.collider2D.isTrigger);
	}

	[Fact]
	public void StickerStaysOnTheFirstNonPlayerHitAndHidesFourSecondsLater() {
		Host.Start(0);
		GameObject sticker = Body("sticker"), log = Body("log");
		sticker.AddComponent<AddParant>();
		// The "Player"-tagged body is ignored, so the sticker attaches to the log, the first
		// non-player it touches.
		Host.Collide(sticker, Body("bee", "Player"), Vector2.zero);
		Host.Frame();
		Host.Collide(sticker, log, Vector2.zero);
		Host.Run(0.1f);
		Assert.Same(log.transform, sticker.transform.parent);
		Assert.True(sticker.rigidbody2D.isKinematic);
		Assert.False(sticker.collider2D.enabled);
		// Moving the log to x = 3 carries the sticker along, since it is now a child of the log's
		// transform.
		log.transform.position = new Vector3(3, 0, 0);
		Assert.Equal(3, sticker.transform.position.x);
		// At 0.1 + 3.8 = 3.9 s after attaching, the sticker is still active; at 4.1 s it is
		// hidden.
		Host.Run(3.8f);
		Assert.True(sticker.activeSelf);
		Host.Run(0.2f);
		Assert.False(sticker.activeSelf);
	}

	[Fact]
	public void SmallPartsTimeOutDetachCountBearsAndShowTheScore() {
		Host.Start(0);
		DestroyTimer timer = Make("timer").AddComponent<DestroyTimer>();
		DestroyAnim anim = Make("anim").AddComponent<DestroyAnim>();
		anim._anim = new AnimationClip("fall", 2);
		anim._animd = 0.5f;
		GameObject child = Make("child", 2, 2);
		child.transform.parent = Make("parent", 1, 1).transform;
		child.AddComponent<DelParant>();
		CurBearAction action = Make("action").AddComponent<CurBearAction>();
		action.rigidKinemOffGo = new[] { Make("falls") };
		action.rigidKinemOffGo[0].SetActive(false);
		UILabel label = Make("score").AddComponent<UILabel>();
		label.gameObject.AddComponent<NGUI_text>();
		GameObject text = Make("text"), sprite = Make("sprite");
		text.AddComponent<TextMesh>();
		Renderer textRenderer = text.AddComponent<Renderer>(), spriteRenderer = sprite.AddComponent<SpriteRenderer>();
		text.AddComponent<LayerCorrect>();
		sprite.AddComponent<LayerCorrect>();
		All_world.curScore = 1100;
		Host.Frame();
		// After one frame the DelParant child has left its parent and kept its world position, x =
		// 2.
		Assert.Null(child.transform.parent);
		Assert.Equal(2, child.transform.position.x);
		Assert.Equal("Score: 1100", label.text);
		Assert.Equal(new[] { 7, 12, 5 }, new[] { textRenderer.sortingLayerID, textRenderer.sortingOrder, spriteRenderer.sortingLayerID });
		// At 0.9 s the timer and the bear action are still active. By 1.1 s both are off, and the
		// object listed in rigidKinemOffGo has been switched on.
		Host.Run(0.9f);
		Assert.True(timer.gameObject.activeSelf);
		Assert.True(action.gameObject.activeSelf);
		Host.Run(0.2f);
		Assert.False(timer.gameObject.activeSelf);
		Assert.False(action.gameObject.activeSelf);
		Assert.True(action.rigidKinemOffGo[0].activeSelf);
		// Compared with == rather than Assert.Null, because a destroyed Unity object equals null
		// only through Unity's overloaded operator.
		Assert.True(anim != null);
		Host.Run(0.5f);
		Assert.True(anim == null);
	}
}
