/*
 * Checks the ways a bee is launched and what follows. The queen is dragged from her plant and
 * dropped, the camera follows the bee, the next bee is brought up and the queen returns home. A
 * second queen type follows the mouse and comes back two seconds after a hit. A slingshot clamps
 * and pushes the bee, with mouse and touch input, and a trigger freezes only Player-tagged bodies.
 * Host presses, drags and collisions stand in for input and physics, so the expected positions and
 * timings are read from the scene state after each call.
 */
using UnityEngine;
using Xunit;

public class LaunchTests : Play {
	/// <summary>
	/// Straight-line distance from the object's position to a world point; the callers flatten z to
	/// 0 so only the plane counts.
	/// </summary>
	static float Distance(GameObject a, Vector3 b) { return (a.transform.position - b).magnitude; }

	[Fact]
	public void QueenDraggedOnHerPlantAndDroppedLaunchesTheBee() {
		CameraTests.Level();
		Host.Run(2);
		GameObject queen = Scenes.queen, bee = Scenes.bees[0], next = Scenes.bees[1];
		Bullet_v2 launcher = Camera.main.GetComponent<Cam_v2>().b;
		// While launcher.nextOn is set, pressing, dragging and releasing on the plant must not
		// start shooting. The queen is expected to stay at her home, (-10, 4, 0), with the
		// velocity set on her left untouched.
		launcher.nextOn = true;
		launcher.nextBullet = 0.5f;
		Host.Frame();
		Host.Send(Scenes.plant, "OnMouseDown");
		Assert.False(BeeQueen.startShooting);
		queen.rigidbody2D.velocity = new Vector2(3, 3);
		Host.Send(Scenes.plant, "OnMouseDrag");
		Host.Send(Scenes.plant, "OnMouseUp");
		Assert.Equal(new Vector3(-10, 4, 0), queen.transform.position);
		Assert.Equal(new Vector2(3, 3), queen.rigidbody2D.velocity);
		queen.rigidbody2D.velocity = Vector2.zero;
		launcher.nextOn = false;
		Host.Run(0.5f);

		Host.Press(200, 500);
		Host.Send(Scenes.plant, "OnMouseDown");
		Assert.True(queen.rigidbody2D.isKinematic);
		Assert.False(queen.collider2D.enabled);
		Host.Send(Scenes.plant, "OnMouseDrag");
		Assert.DoesNotContain(Debug.logs, l => l.StartsWith("Exception"));
		// World point under the held mouse, with z set to 0 to match the 2D positions it is
		// compared with.
		Vector3 point = Camera.main.ScreenToWorldPoint(new Vector3(200, 500, 0));
		point.z = 0;
		float before = Distance(queen, point);
		// Sixty frames of dragging must bring the queen within a tenth of her starting distance
		// from the mouse point.
		for (int i = 0; i < 60; i++) {
			Host.Frame();
			Host.Send(Scenes.plant, "OnMouseDrag");
		}
		Assert.InRange(Distance(queen, point), 0, before / 10);
		// This velocity is set just before release so the assertion can show that OnMouseUp clears
		// it to zero.
		queen.rigidbody2D.velocity = new Vector2(3, 3);
		Host.Release();
		Host.Send(Scenes.plant, "OnMouseUp");
		Assert.False(queen.rigidbody2D.isKinematic);
		Assert.True(queen.collider2D.enabled);
		Assert.Equal(0, queen.rigidbody2D.velocity.magnitude);

		// Two hits at speed 6 start the bee's death timer with a life time of 6. They also make
		// the camera follow this bee at position state pos3, with one bee counted in flight.
		Host.Collide(bee, queen, new Vector2(0, 6));
		Host.Collide(bee, queen, new Vector2(0, 6));
		BeeDestroy flying = bee.GetComponent<BeeDestroy>();
		Assert.True(flying._startDeath);
		Assert.Equal(6, flying._lifeTime);
		Assert.Same(bee, Cam_v2.Target);
		Assert.True(Cam_v2.followBee);
		Assert.Equal(Cam_v2.PosState.pos3, Cam_v2._posSt);
		Assert.Equal(1, Cam_v2.curBeeInFly);
		// The queen turns kinematic again between 1.7 and 2.3 s after the hit. The next bee
		// reaches the launcher between 2.3 and 2.5 s, with the launcher's bee index at 1.
		Host.Run(1.7f);
		Assert.False(queen.rigidbody2D.isKinematic);
		Host.Run(0.6f);
		Assert.True(queen.rigidbody2D.isKinematic);
		Assert.NotEqual(launcher.transform.position, next.transform.position);
		Host.Run(0.2f);
		Assert.Equal(launcher.transform.position, next.transform.position);
		Assert.Equal(1, launcher._bn);
		Host.Run(3);
		Assert.InRange(Distance(queen, new Vector3(-10, 4, 0)), 0, 0.1f);
	}

	[Fact]
	public void OtherQueenFollowsTheMouseAndReturnsTwoSecondsAfterAHit() {
		Host.Start(0);
		GameObject body = Make("queen", 2, 2);
		body.AddComponent<Rigidbody2D>();
		body.AddComponent<Collider2D>();
		QueenCollDetect detect = body.AddComponent<QueenCollDetect>();
		Queen queen = Make("handle").AddComponent<Queen>();
		queen._Queen = body.transform;
		queen._q = detect;
		Host.Frame();
		// The press is 384 pixels right of 512; after a second the body sits at (5, 0, 0), so that
		// offset maps to x = 5 in this camera.
		Host.Press(512 + 384, 384);
		Host.Send(queen.gameObject, "OnMouseDown");
		Assert.True(detect.shoot);
		Host.Run(1);
		Assert.InRange(Distance(body, new Vector3(5, 0, 0)), 0, 0.1f);
		Host.Release();
		Host.Frame();
		Assert.False(body.rigidbody2D.isKinematic);
		// A hit starts the return: _goBack is still false at 1.9 s and true at 2.1 s. The collider
		// is off while the body heads back to (2, 2, 0), where it was made.
		Host.Collide(body, Make("ground"), Vector2.zero);
		Host.Run(1.9f);
		Assert.False(detect._goBack);
		Host.Run(0.2f);
		Assert.True(detect._goBack);
		Assert.False(body.collider2D.enabled);
		Host.Run(3);
		Assert.InRange(Distance(body, new Vector3(2, 2, 0)), 0, 0.1f);
	}

	[Fact]
	public void SlingshotClampsTheBeeWithinItsRadiusAndPushesItBack() {
		Host.Start(0);
		GameObject bee = Make("bee");
		bee.AddComponent<Rigidbody2D>();
		Shooting sling = null;
		Host.Build(() => {
			sling = Make("sling").AddComponent<Shooting>();
			sling.Bee = bee;
			sling.myCam = Camera.main;
			sling.Radius = 2;
		});
		// A press far right of centre is clamped to the radius, leaving the kinematic bee at (2,
		// 0, 0).
		Host.Press(512 + 384, 384);
		Host.Frame();
		Assert.True(bee.rigidbody2D.isKinematic);
		Assert.Equal(new Vector3(2, 0, 0), bee.transform.position);
		Host.Release();
		Host.Frame();
		// Release from x = 2 is expected to give x velocity -10, pushing the bee back past the
		// sling.
		Assert.Equal(-10, bee.rigidbody2D.velocity.x, 3);

		bee.rigidbody2D.velocity = Vector2.zero;
		sling.isMobile = true;
		Vector2 inside = new Vector2(512 + 77, 384);
		Host.Touches(new Touch { position = inside, phase = TouchPhase.Began });
		Host.Frame();
		Assert.True(bee.rigidbody2D.isKinematic);
		Host.Touches(new Touch { position = inside, phase = TouchPhase.Moved });
		Host.Frame();
		Host.Touches(new Touch { position = inside, phase = TouchPhase.Ended });
		Host.Frame();
		// d is read back from the bee, so the check holds for any pixel scale. At d = 2 the
		// formula gives -250 * 4 / 2 * 0.02 = -10, matching the mouse case.
		float d = bee.transform.position.x;
		Assert.Equal(-250 * d * d / 2 * 0.02f, bee.rigidbody2D.velocity.x, 3);
	}

	[Fact]
	public void TriggerFreezesOnlyABee() {
		Host.Start(0);
		GameObject trigger = Make("trigger"), bee = Make("bee"), block = Make("block");
		trigger.AddComponent<Collider2D>();
		trigger.AddComponent<DisActiveTrig>();
		bee.tag = "Player";
		foreach (GameObject go in new[] { bee, block }) {
			go.AddComponent<Rigidbody2D>();
			go.AddComponent<Collider2D>();
			// Both bodies enter the trigger, but only the "Player"-tagged bee becomes kinematic.
			Host.Trigger(go, trigger);
		}
		Assert.True(bee.rigidbody2D.isKinematic);
		Assert.False(block.rigidbody2D.isKinematic);
	}
}
