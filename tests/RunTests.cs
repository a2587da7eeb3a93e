/*
 * Plays the runner through its intro, turns, jumps, slides and speed-ups, stepping the host frame
 * by frame and checking the player, spider, camera and HUD between steps. Play.Start begins before
 * the intro, while Play.Running begins with the run under way, and the integer picks the seed of
 * the track. host.Until keeps stepping frames until its condition holds, and host.Run drives
 * scripted input such as swipes or a count of frames.
 */
using UnityEngine;
using Xunit;

public class RunTests
{
	[Fact]
	public void IntroWalksDropsTheSpiderTurnsTheRunnerAndOpensTheShutters()
	{
		Host host = Play.Start(2);
		Scene scene = host.scene;
		PlayerScript runner = scene.player;
		// Reads the start values one frame after the cinematic begins, so that the next frame
		// shows a single step of the intro.
		host.Until(() => scene.ai.startCinematicsFlag);
		host.Frame();
		Vector3 position = runner.transform.position;
		float cameraY = runner.cameraObject.transform.position.y;
		float spiderY = runner.spider.transform.position.y;
		host.Frame();
		Assert.Equal(10, runner.speed);
		// At speed 10 and 60 frames a second, one frame moves the runner 10/60, about 0.167, back
		// along z during the intro.
		Assert.Equal(position.z - 10 / 60f, runner.transform.position.z, 3);
		Assert.Equal(0.05f, System.Math.Abs(runner.cameraObject.transform.position.y - cameraY), 3);
		Assert.True(runner.spider.activeSelf);
		Assert.Equal(spiderY - 2, runner.spider.transform.position.y);

		host.Until(() => !scene.ai.introPlayerFlag);
		Assert.Equal(0, runner.spider.transform.position.y);
		Assert.False(runner.gameFlag);
		// Counts frames from the spider's landing to the start of play.
		int landed = Engine.frame;
		float upper = 0, lower = 0;
		host.Until(() =>
		{
			// Keeps the shutter values from the last frame before play begins, when they still
			// stand at their closing positions.
			if (!runner.gameFlag) (upper, lower) = (scene.hud.upper_shutter, scene.hud.lower_shutter);
			return runner.gameFlag;
		});
		// 0.75 s of stun, then 18 frames of turning 10 degrees.
		Assert.InRange(Engine.frame - landed, 45 + 18 - 1, 45 + 18 + 1);
		// 18 steps of 10 degrees make a half turn, which brings the heading from 180 back to 0.
		Assert.Equal(0, runner.transform.eulerAngles.y % 360, 2);
		Assert.False(runner.spiderPath.activeSelf);
		Assert.True(runner.hand.activeSelf);
		Assert.Equal(80, upper);
		// The lower shutter mirrors the upper one: 640 - 80 = 560.
		Assert.Equal(640 - 80, lower);
		host.Run("frames 20");
		// Twenty frames later both shutters are fully open, at 0 and 640.
		Assert.Equal(0, scene.hud.upper_shutter);
		Assert.Equal(640, scene.hud.lower_shutter);
	}

	[Fact]
	public void ARightSwipeOnARightTurnPieceTurnsTheRunnerAndASwipeUpJumps()
	{
		Host host = Play.Running(2);
		PlayerScript runner = host.scene.player;
		host.Until(() => runner.transform.position.z > 142);
		// Past z 142 the runner stands on the first right-turn piece, so a right swipe counts as a
		// turn.
		Assert.Equal("RightPath0", runner.currentCollideObject);
		host.Run("swipe right");
		host.Run("frames 8");
		Assert.Equal(90, runner.transform.eulerAngles.y, 2);
		// A camRotateDir of 0 shows that the turn has finished.
		Assert.Equal(0, runner.camRotateDir);
		host.Until(() => runner.currentCollideObject == "StraightPath3");

		host.Run("swipe up");
		float top = 0;
		host.Until(() =>
		{
			top = System.Math.Max(top, runner.transform.position.y);
			return runner.charController.isGrounded;
		});
		// From a standing y of 2.5 the peak of the jump lies between 5 and 5.6, and the runner
		// lands back at 2.5 without dying.
		Assert.InRange(top, 5, 5.6f);
		Assert.Equal(2.5f, runner.transform.position.y, 2);
		Assert.False(runner.deathFlag);
	}

	[Fact]
	public void TurnSwipesOffATurnPieceAndShortOrSlowSwipesDoNothing()
	{
		Host host = Play.Running(2);
		PlayerScript runner = host.scene.player;
		host.Run("swipe right");
		host.Run("swipe left");
		// On a straight piece neither swipe turns the runner.
		Assert.Equal(0, runner.camRotateDir);
		Assert.Equal(0, runner.transform.eulerAngles.y % 360, 2);

		Swipe(host, 0, 8, 6);
		// Eight pixels is too short to be a swipe, so no jump starts and Ymover stays negative.
		Assert.True(runner.Ymover < 0);
		Swipe(host, 0, 200, 60);
		// 200 pixels spread over 60 frames is too slow, so again no jump.
		Assert.True(runner.Ymover < 0);
		// A diagonal swipe goes by its larger axis: up, so a jump and not a turn.
		Swipe(host, 100, 200, 6);
		Assert.True(runner.Ymover > 10);
		Assert.Equal(0, runner.camRotateDir);
	}

	static void Swipe(Host host, float dx, float dy, int frames)
	{
		// The touch begins at (480, 320), is held for frames - 1 stationary frames, and ends
		// offset by (dx, dy), which makes frames + 1 frames in all.
		host.Frame(Play.Touch(480, 320, TouchPhase.Began));
		for (int i = 1; i < frames; i++) host.Frame(Play.Touch(480, 320, TouchPhase.Stationary));
		host.Frame(Play.Touch(480 + dx, 320 + dy, TouchPhase.Ended));
	}

	[Fact]
	public void TheSlideShrinksTheRunnerToTwoThenStandsItBackAtFive()
	{
		Host host = Play.Running(2);
		PlayerScript runner = host.scene.player;
		host.Run("swipe down");
		Assert.True(runner.slideDown_flag);
		Assert.True(runner.legSlide.activeSelf);
		float lowest = 5;
		host.Until(() =>
		{
			lowest = System.Math.Min(lowest, runner.charController.height);
			return runner.slideUp_flag;
		});
		// The controller shrinks from a height of 5 down to 2 while the runner slides.
		Assert.Equal(2, lowest, 3);
		// The camera stays tilted until the slide starts to rise, and it is level again once the
		// runner stands.
		Assert.NotEqual(Quaternion.identity.w, Camera.main.transform.localRotation.w);
		host.Until(() => !runner.slideUp_flag);
		Assert.Equal(5, runner.charController.height);
		Assert.Equal(Quaternion.identity.w, Camera.main.transform.localRotation.w);
		Assert.False(runner.legSlide.activeSelf);
		Assert.True(runner.hand.activeSelf);
	}

	[Fact]
	public void ASlideEndingUnderATrunkStaysLowUntilPastIt()
	{
		Host host = Play.Running(9);
		PlayerScript runner = host.scene.player;
		// The broken tree's trunk: underside 3 above the ground, from z 150 to 153.
		Transform trunk = GameObject.Find("treenew2").transform;
		// The slide starts 11 units before the trunk, so its normal length would end underneath
		// it.
		host.Until(() => runner.transform.position.z > trunk.position.z - 11);
		host.Run("swipe down");
		float highest = 0;
		host.Until(() =>
		{
			// Only frames within the trunk's 1.5 half-length plus the controller radius count, and
			// the head top there is y plus half the height.
			if (System.Math.Abs(runner.transform.position.z - trunk.position.z) < 1.5f + runner.charController.radius)
				highest = System.Math.Max(highest, runner.transform.position.y + runner.charController.height / 2);
			return !runner.slideDown_flag && !runner.slideUp_flag;
		});
		// Staying under 3 keeps the head below the trunk's underside until the runner is past it.
		Assert.True(highest < 3);
		Assert.True(runner.transform.position.z > trunk.position.z + 1.5f);
	}

	[Fact]
	public void DistanceAndTheHudFollowTheRun()
	{
		Host host = Play.Running(2);
		Scene scene = host.scene;
		float start = scene.player.distanceTravelled;
		host.Run("frames 100");
		// Distance grows by 0.1 a frame, 10 over 100 frames, whatever the speed.
		Assert.Equal(start + 10, scene.player.distanceTravelled, 3);
		Assert.Equal(scene.player.distanceTravelled + "M", scene.hud.scoreText.text);
		Assert.Equal("0", scene.hud.coinText.text);
		Assert.Same(scene.hud.levelZeroPower, scene.hud.powerMeter.texture);
		Assert.True(scene.player.GUIMeterTexture.enabled && scene.hud.powerMeter.enabled && scene.hud.spider.enabled && scene.hud.coin.enabled);
		Assert.True(scene.hud.scoreText.enabled && scene.hud.coinText.enabled);
	}

	[Fact]
	public void SpeedGrowsAtEachHundredAndTheSpiderIconKeepsToItsBounds()
	{
		Host host = Play.Running(2);
		Scene scene = host.scene;
		PlayerScript runner = scene.player;
		runner.distanceTravelled = 99.9f;
		host.Frame();
		// A distance of 99.9 plus 0.1 crosses the hundred mark, which raises the runner to 26 and
		// the spider to 31.
		Assert.Equal(100, runner.distanceTravelled);
		Assert.Equal(26, runner.speed);
		Assert.Equal(31, scene.spider.speed);
		// The gain outlasts the next grounded frame.
		host.Frame();
		Assert.Equal(26, runner.speed);

		// Far off the icon rests at minimumPoint; near it climbs by scale for each unit closer.
		Assert.Equal(24, scene.hud.spider.transform.position.y);
		scene.spider.transform.position = runner.transform.position - new Vector3(0, 0, 10);
		host.Frame();
		float distance = Vector3.Distance(runner.transform.position, scene.spider.transform.position);
		// With the spider 10 behind, the icon stands at 100 - 2 × (10 - 5) = 90.
		Assert.Equal(100 - 2 * (distance - 5), scene.hud.spider.transform.position.y, 3);
	}
}
