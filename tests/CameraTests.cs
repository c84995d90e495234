/*
 * xUnit tests of the camera scripts: level 1's Cam_v2 and Cam_zoom, the start pan, the tutorial
 * lock, and the older rigs Cam, CameraMovement, Cam_old and Cam_v2_v2. Those rigs follow a Bullet
 * or Bullet_v2 launcher. Level loads level 1 from the menu scene, while Swipe and Pinch turn a
 * drag or a two-finger gesture into host input frames. Each test then runs frames and checks
 * camera position, stop state, follow flags and zoom depth.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CameraTests : Play {
	/// <summary>Level 1 loaded from the menu, before its first frame.</summary>
	internal static void Level() {
		Host.Start(0);
		Host.Frame();
		Application.LoadLevel(1);
		Host.Frame();
	}

	static Transform Cam { get { return Camera.main.transform; } }

	/// <summary>
	/// Press, move and release each take one frame. A negative dx drags left, and the SwipesStep
	/// test shows that this steps the camera toward higher stops.
	/// </summary>
	static void Swipe(float dx) {
		Host.Press(500, 384);
		Host.Frame();
		Host.MouseAt(500 + dx, 384);
		Host.Frame();
		Host.Release();
		Host.Frame();
	}

	/// <summary>
	/// The first finger goes down at 300 and moves to 400. A second finger then lands `from` pixels
	/// further right and is held `to` pixels right for `frames` frames, so the spread changes from
	/// `from` to `to`.
	/// </summary>
	static void Pinch(float from, float to, int frames) {
		Host.Touches(new Touch { position = new Vector2(300, 384), phase = TouchPhase.Began });
		Host.Frame();
		Host.Touches(new Touch { position = new Vector2(400, 384), phase = TouchPhase.Moved });
		Host.Frame();
		// A Touch with no phase set has TouchPhase.Began, the enum's first value.
		Host.Touches(new Touch { position = new Vector2(400, 384) }, new Touch { fingerId = 1, position = new Vector2(400 + from, 384), phase = TouchPhase.Began });
		Host.Frame();
		for (int i = 0; i < frames; i++) {
			Host.Touches(new Touch { position = new Vector2(400, 384) }, new Touch { fingerId = 1, position = new Vector2(400 + to, 384), phase = TouchPhase.Moved });
			Host.Frame();
		}
	}

	[Fact]
	public void LevelCameraRestsAtMaxXThenGoesToMinXAndPansWithADrag() {
		Level();
		Cam_v2 cam = Camera.main.GetComponent<Cam_v2>();
		Cam_zoom zoom = cam.GetComponent<Cam_zoom>();
		Assert.Equal(new[] { -45f, -2 }, new[] { zoom.minZ, zoom.maxZ });
		Host.Run(1.9f);
		Assert.Equal(20, cam.maxX);
		Assert.Equal(1, Complite._curBear);
		Assert.Equal(2, Complite.curBee);
		// At 1.9 s the camera still rests near maxX 20. Two seconds later it is near 0, at stop
		// pos1.
		Assert.InRange(Cam.position.x, 19, 20);
		Host.Run(2);
		Assert.Equal(Cam_v2.PosState.pos1, Cam_v2._posSt);
		Assert.InRange(Cam.position.x, 0, 1);

		float x = Cam.position.x;
		Host.Press(600, 384);
		for (int i = 0; i < 60; i++) {
			Host.MouseAt(600 - 5 * System.Math.Min(i, 20), 384);
			Host.Frame();
		}
		// The pointer moves 5 pixels a frame for 20 frames, 100 pixels in all, then holds. The
		// camera follows by 100 × 10 / 768 ≈ 1.30 units.
		Assert.Equal(x + 100 * 10f / 768, Cam.position.x, 2);
	}

	[Fact]
	public void SwipesStepTheCameraStopsAndStopAtTheEnds() {
		Level();
		Host.Run(2.5f);
		Cam_v2.PosState[] seen = new Cam_v2.PosState[6];
		for (int i = 0; i < 6; i++) {
			Swipe(i < 3 ? -40 : 40);
			seen[i] = Cam_v2._posSt;
		}
		// Three left swipes give pos2, pos3, pos3, so the camera stays at the last stop. Three
		// right swipes give pos2, pos1, pos1.
		Assert.Equal(new[] { Cam_v2.PosState.pos2, Cam_v2.PosState.pos3, Cam_v2.PosState.pos3, Cam_v2.PosState.pos2, Cam_v2.PosState.pos1, Cam_v2.PosState.pos1 }, seen);
		Host.Run(2);
		Assert.InRange(Cam.position.x, 0, 0.5f);
	}

	[Fact]
	public void CameraFollowsTheFlyingBeeAndLetsItGoFarAway() {
		Level();
		Host.Run(2);
		GameObject bee = Scenes.bees[0];
		Host.Collide(bee, Scenes.queen, Vector2.zero);
		bee.transform.position = new Vector3(10, 0, 0);
		Host.Run(1);
		// The camera settles 0.7 to the right of the bee at x 10.
		Assert.Equal(10.7f, Cam.position.x, 1);
		bee.transform.position = new Vector3(40, 0, 0);
		Host.Run(1.7f);
		Assert.True(Cam_v2.followBee);
		Host.Run(0.2f);
		// With the bee at x 40, following lasts between 1.7 and 1.9 s and then returns the camera
		// to pos1.
		Assert.False(Cam_v2.followBee);
		Assert.Equal(Cam_v2.PosState.pos1, Cam_v2._posSt);
		bee.transform.position = new Vector3(10, 0, 0);
		Cam_v2.followBee = true;
		Host.Run(1.8f);
		Assert.True(Cam_v2.followBee);
	}

	[Fact]
	public void PinchZoomsWithinTheLimits() {
		Level();
		Host.Frame();
		Host.Press(400, 384);
		Pinch(100, 200, 60);
		Assert.True(Settings.Mobile);
		// A spread from 100 to 200 gives z -2.5. Spreads to 400 and to 10 stop at the zoom limits
		// -2 and -45.
		Assert.Equal(-2.5f, Cam.position.z, 2);
		Pinch(100, 400, 60);
		Assert.Equal(-2f, Cam.position.z, 2);
		Pinch(100, 10, 60);
		Assert.Equal(-45f, Cam.position.z, 2);
	}

	[Fact]
	public void StartPanWaitsThreeSecondsAndAClickStopsIt() {
		Host.Start(0);
		NewStartLevel pan = Make("pan").AddComponent<NewStartLevel>();
		pan.endPos = 10;
		Host.Run(2.9f);
		Assert.Equal(0, Cam.position.x);
		Host.Run(3);
		Assert.False(pan.enabled);
		float x = Cam.position.x;
		// The pan holds still for at least 2.9 s. By 5.9 s it has reached near endPos 10 and
		// disabled itself, and the camera then stays put.
		Assert.InRange(x, 9, 10);
		Host.Run(1);
		Assert.Equal(x, Cam.position.x);

		Restart();
		Host.Start(0);
		pan = Make("pan").AddComponent<NewStartLevel>();
		pan.endPos = 10;
		Host.Frame();
		Host.Click(pan.gameObject);
		Host.Run(5);
		// Clicking the pan object in its first frame keeps the camera at 0.
		Assert.Equal(0, Cam.position.x);
	}

	[Fact]
	public void TutorialLocksTheCameraUntilTapped() {
		Level();
		GameObject tutorial = Make("tutorial");
		tutorial.AddComponent<Animation>();
		tutorial.AddComponent<Tutorial>();
		Cam_v2 cam = Camera.main.GetComponent<Cam_v2>();
		// The tutorial disables Cam_v2 as soon as it exists. Clicking it re-enables the camera at
		// pos1 and hides the tutorial within 0.7 s.
		Assert.False(cam.enabled);
		Host.Run(1);
		Assert.Equal(0, Cam.position.x);
		Host.Click(tutorial);
		Assert.True(cam.enabled);
		Assert.Equal(Cam_v2.PosState.pos1, Cam_v2._posSt);
		Host.Run(0.7f);
		Assert.False(tutorial.activeSelf);
	}

	[Fact]
	public void BulletRigsFollowTheCurrentBeeAndEaseToMinXWhileAttacking() {
		Host.Start(0);
		Bullet bullets = null;
		Transform[] rigs = new Transform[2];
		GameObject bee = Make("bee", 10);
		Host.Build(() => {
			bullets = Make("bullets").AddComponent<Bullet>();
			bullets.bullet = new[] { bee };
			Cam cam = Make("cam", 5).AddComponent<Cam>();
			CameraMovement movement = Make("movement", 5).AddComponent<CameraMovement>();
			cam.b = movement.b = bullets;
			cam.maxX = movement.maxX = 20;
			rigs[0] = cam.transform;
			rigs[1] = movement.transform;
		});
		Host.Run(2);
		Assert.All(rigs, r => Assert.Equal(10, r.position.x, 1));
		bee.transform.position = new Vector3(-5, 0, 0);
		Host.Run(2);
		// Both rigs track the bee's x and stop at 0 when it goes to -5. While attack is set they
		// stay at 0 even with the bee back at 10.
		Assert.All(rigs, r => Assert.Equal(0, r.position.x, 1));
		bee.transform.position = new Vector3(10, 0, 0);
		bullets.attack = true;
		Host.Run(2);
		Assert.All(rigs, r => Assert.Equal(0, r.position.x, 1));
	}

	[Fact]
	public void OldRigsRestAtAnEdgeSwitchOnASwipeFollowAndZoom() {
		Host.Start(0);
		Transform[] rigs = new Transform[2];
		GameObject bee = Make("bee");
		Host.Build(() => {
			bee.AddComponent<Rigidbody2D>();
			Bullet_v2 launcher = Make("launcher").AddComponent<Bullet_v2>();
			launcher._bullet = new[] { bee };
			Cam_old old = Make("old", 0).AddComponent<Cam_old>();
			Cam_v2_v2 v2 = Make("v2", 0).AddComponent<Cam_v2_v2>();
			old.b = v2.b = launcher;
			old.maxX = v2.maxX = 20;
			rigs[0] = old.transform;
			rigs[1] = v2.transform;
			foreach (Transform rig in rigs) { rig.position = new Vector3(0, 0, -10); }
		});
		Host.Run(1.5f);
		Assert.All(rigs, r => Assert.InRange(r.position.x, 19, 20));
		Swipe(40);
		// A rightward swipe shows the single box "Left" and moves the rigs from near 20 to near 0.
		// A leftward swipe shows "Right".
		Assert.Equal("Left", GUI.boxes.Single());
		Host.Run(3);
		Assert.All(rigs, r => Assert.InRange(r.position.x, 0, 0.5f));
		Swipe(-40);
		Assert.Equal("Right", GUI.boxes.Single());
		Cam_old.followBee = Cam_v2_v2.followBee = true;
		bee.transform.position = new Vector3(8, 0, 0);
		Host.Run(2);
		Assert.All(rigs, r => Assert.Equal(8.7f, r.position.x, 1));
		Settings.Mobile = true;
		Touch[][] tapThenTouchElsewhere = {
			new[] { new Touch { position = new Vector2(100, 384) } }, new[] { new Touch { position = new Vector2(100, 384), phase = TouchPhase.Ended } }, new Touch[0],
			new[] { new Touch { position = new Vector2(600, 384) } }, new[] { new Touch { position = new Vector2(602, 384), phase = TouchPhase.Moved } } };
		foreach (Touch[] touches in tapThenTouchElsewhere) {
			Host.Touches(touches);
			Host.Frame();
		}
		// A tap near the left edge, a frame with no touches, then a touch moving near the middle
		// turns on followTarget for both rigs.
		Assert.True(Cam_old.followTarget && Cam_v2_v2.followTarget);
		Pinch(100, 200, 60);
		Assert.All(rigs, r => Assert.Equal(-2.5f, r.position.z, 1));
	}
}
