/*
 * Runs seeded tracks through Play's helpers and checks the hazards: the spider that follows the
 * runner's waypoints, the gorilla that drops onto the path, the fall that kills, and death through
 * the end screen to a replay. Tests either step frames with Host.Until, which fails after 2000
 * frames by default, or call the scripts' methods directly with fields set by hand.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HazardTests
{
	[Fact]
	public void TheSpiderFollowsFromTheThirdStraightAndATurnNotTakenEndsInAFall()
	{
		Host host = Play.Running(2);
		Scene scene = host.scene;
		PlayerScript runner = scene.player;
		host.Until(() => runner.currentCollideObject == "StraightPath2");
		Assert.True(runner.followFlag);
		Vector3 spider = scene.spider.transform.position;
		Vector3 newest = runner.wayPoints[0];
		// Over these 60 frames the spider must gain more than 25 in z and play its run clip. The
		// waypoint list must shift by exactly one, so the newest point moves to index 1.
		host.Run("frames 60");
		Assert.True(scene.spider.transform.position.z > spider.z + 25);
		Assert.Equal("run", scene.spider.animation.clip);
		Assert.True(scene.spider.animation.isPlaying);
		Assert.Equal(newest, runner.wayPoints[1]);
		// Each new waypoint lies 2.5 below the runner, whom the replay test finds at y 2.5 on a
		// piece at y 0.
		Assert.Equal(runner.transform.position.y - 2.5f, runner.wayPoints[0].y, 3);

		// Nothing steers the runner, so on seed 2 it dies on RightPath0, more than 2.5 below its
		// ground level.
		host.Until(() => runner.deathFlag);
		Assert.Equal("RightPath0", runner.currentCollideObject);
		Assert.True(runner.transform.position.y + 2.5f < runner.currentGroundLevel);
	}

	[Fact]
	public void AGorillaDropsAheadAndKillsOnTouchButNotAShieldedRunner()
	{
		Host host = Play.Running(1);
		PlayerScript runner = host.scene.player;
		GameObject piece = host.scene.pathManager.rightGorillaPathObject[0];
		GameObject gorilla = piece.transform.Cast<Transform>().First(c => c.name == "Gorilla_Howl").gameObject;
		Assert.False(gorilla.activeSelf);
		host.Until(() => runner.currentCollideObject == "StraightPath2");
		host.Frame();
		Assert.True(gorilla.activeSelf);

		// A touch on the gorilla's collider is sent by hand while the shield flag is set and must
		// not kill. The flag is cleared again so that the later real touch does kill.
		var touch = new ControllerColliderHit { collider = gorilla.transform.Cast<Transform>().First(c => c.name == "Gorilla_HowlColl").gameObject.GetComponent<BoxCollider>() };
		runner.invincibleFlag = true;
		runner.OnControllerColliderHit(touch);
		runner.invincibleFlag = false;
		Assert.False(runner.deathFlag);

		host.Until(() => gorilla.GetComponent<CharacterController>().isGrounded);
		Assert.Equal(2, gorilla.transform.position.y, 3);
		host.Until(() => runner.deathFlag);
		Assert.Equal("Gorilla_Howl", runner.currentCollideObject);
		// It faces the runner.
		Vector3 toRunner = runner.transform.position - gorilla.transform.position;
		Vector3 facing = gorilla.transform.TransformDirection(new Vector3(0, 0, 1));
		// This is the dot product of the gorilla's forward direction with the way to the runner.
		// Dividing by the full distance, height included, only lowers it, so above 0.9 means a
		// horizontal angle under about 26 degrees.
		Assert.True((facing.x * toRunner.x + facing.z * toRunner.z) / toRunner.magnitude > 0.9f);
	}

	[Fact]
	public void ARunnerDiesOnlyMoreThanTwoAndAHalfBelowTheGround()
	{
		Host host = Play.Running(2);
		PlayerScript runner = host.scene.player;
		runner.currentGroundLevel = 10;
		// With ground at 10, y 7.7 is 2.3 below and the runner lives; y 7.4 is 2.6 below and it
		// dies, since death needs more than 2.5.
		runner.transform.position = new Vector3(1000, 7.7f, 0);
		runner.Ymover = 0;
		runner.playerMovement();
		Assert.False(runner.deathFlag);
		runner.transform.position = new Vector3(1000, 7.4f, 0);
		runner.playerMovement();
		Assert.True(runner.deathFlag);
	}

	[Fact]
	public void TheSpiderStepsToThePreviousWaypointAndTheRunnerRecordsOneEachSecond()
	{
		Host host = Play.Running(2);
		PlayerScript runner = host.scene.player;
		SpiderScript spider = host.scene.spider;
		// Waypoints run from z 200 at index 0, the newest, down to z 110 at index 9.
		for (int i = 0; i < 10; i++) runner.wayPoints[i] = new Vector3(0, 0, 200 - 10 * i);
		spider.nextDest = runner.wayPoints[5];
		spider.transform.position = runner.wayPoints[5] + new Vector3(1, 0, 0);
		// Starting 1 off in x, one call puts the spider on waypoint 5 (z 150) and aims it at
		// waypoint 4 (z 160), the next newer one.
		spider.trackPlayer();
		Assert.Equal(runner.wayPoints[5], spider.transform.position);
		Assert.Equal(runner.wayPoints[4], spider.nextDest);
		spider.nextDest = spider.transform.position = runner.wayPoints[0];
		spider.trackPlayer();
		Assert.Equal(runner.wayPoints[0], spider.nextDest);

		Vector3 newest = runner.wayPoints[0];
		// A timer of 0.99 makes this call record: the runner's point, 2.5 lower, goes into index 0
		// and the rest shift by one, so index 9 now holds the old index 8 at z 120.
		runner.trackTimer = 0.99f;
		runner.locationTracker();
		Assert.Equal(runner.transform.position - new Vector3(0, 2.5f, 0), runner.wayPoints[0]);
		Assert.Equal(newest, runner.wayPoints[1]);
		Assert.Equal(new Vector3(0, 0, 120), runner.wayPoints[9]);
		runner.locationTracker();
		Assert.Equal(newest, runner.wayPoints[1]);
	}

	[Fact]
	public void DeathFadesToTheEndScreenWithTheSavedFiguresAndReplayStartsAFreshRun()
	{
		Host host = Play.Running(2);
		Scene scene = host.scene;
		PlayerScript runner = scene.player;
		host.Until(() => runner.deathFlag);
		float distance = runner.distanceTravelled;
		// The count is set only after death, yet 7 is what gets saved, so the figures are saved on
		// a later frame.
		runner.coinCounter = 7;
		host.Frame();
		Assert.DoesNotContain(scene.guiTextures, g => g.enabled);
		Assert.False(scene.hud.scoreText.enabled);
		Assert.Null(Camera.main.transform.parent);
		float tilt = Camera.main.transform.eulerAngles.x;
		float fade = Engine.drawn.Last().alpha;
		host.Frame();
		// Each frame the camera's x angle falls by 5 degrees, wrapping at 360, so 2 becomes 357.
		// Meanwhile the black overlay gains 1/90 of alpha.
		Assert.Equal((tilt + 355) % 360, Camera.main.transform.eulerAngles.x, 2);
		Assert.Equal(fade + 1 / 90f, Engine.drawn.Last().alpha, 4);
		host.Until(() => scene.screenManager.screenPhase == "EndScreen", 30);
		Assert.Equal(distance, PlayerPrefs.GetFloat("distanceTravelled"));
		Assert.Equal(7, PlayerPrefs.GetFloat("coinCounter"));
		Assert.Equal(0, AudioListener.volume);
		Assert.False(runner.runningSource.isPlaying);

		host.Frame();
		Assert.True(scene.endScreen.endScreen.enabled && scene.endScreen.replayButton.enabled);
		Assert.Equal(distance + "M", scene.endScreen.distance.text);
		Assert.Equal("7", scene.endScreen.coins.text);
		// The total is the distance plus twice the coins: here distance plus 14 for 7 coins.
		Assert.Equal(distance + 14 + "", scene.endScreen.totalScoreText.text);

		host.Run("tap 260 90");
		Assert.Equal("loadingScreen2", scene.screenManager.screenPhase);
		Assert.False(scene.endScreen.endScreen.enabled);
		Assert.True(scene.endScreen.loadingLogo.enabled);
		host.Until(() => scene.screenManager.screenPhase == "EscapeTheJungle", 100);
		host.Frame();
		Assert.Equal(0, runner.distanceTravelled);
		Assert.Equal(0, runner.coinCounter);
		Assert.False(runner.deathFlag);
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(new[] { "StraightPath0", "" }, scene.ai.totalObjcetArray.Take(2));
		Assert.Equal(new Vector3(0, 0, 57), scene.pathManager.straightPathObject[0].transform.position);
		Assert.Equal(new Vector3(0, 2.5f, 57), runner.transform.position);
		Assert.Equal(30, scene.spider.speed);
	}

	[Fact]
	public void TheEndScreenTotalsTheSavedFiguresAndItsMenuAndExitWork()
	{
		var host = new Host();
		Scene scene = host.scene;
		host.Run("frames 1");
		PlayerPrefs.SetFloat("distanceTravelled", 120);
		PlayerPrefs.SetFloat("coinCounter", 15);
		scene.screenManager.screenPhase = "EndScreen";
		// The prefs are set by hand, and a tap beside the buttons keeps the end screen up, which
		// shows 120 + 2 × 15 = 150.
		host.Run("tap 100 600");
		Assert.Equal("EndScreen", scene.screenManager.screenPhase);
		Assert.Equal("120M", scene.endScreen.distance.text);
		Assert.Equal("15", scene.endScreen.coins.text);
		Assert.Equal("150", scene.endScreen.totalScoreText.text);

		host.Run("tap 480 90");
		Assert.Equal("StartScreen", scene.screenManager.screenPhase);
		Assert.False(scene.endScreen.endScreen.enabled || scene.endScreen.replayButton.enabled || scene.endScreen.distance.enabled);
		scene.screenManager.screenPhase = "EndScreen";
		Assert.Equal("quit", host.Run("tap 700 90"));
	}
}
