/*
 * Checks the tutorial hints against the textures recorded in Engine.drawn, plus the hand
 * billboard, the river texture and the spinning decoration. Shows tells whether any recorded draw
 * used a given texture, and some checks call OnGUI and Update directly with flags set by hand.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialTests
{
	static bool Shows(string texture) => Engine.drawn.Any(d => d.texture == texture);

	[Fact]
	public void ATurnAheadShowsTheTurnHintUntilItHasShownItsFrames()
	{
		Host host = Play.Running(2);
		TutorialScript tutorial = host.scene.tutorial;
		host.Until(() => Shows("turnTexture"));
		// The hint appears while the runner is still on the straight before the right turn.
		Assert.Equal("StraightPath2", host.scene.player.currentCollideObject);
		// The hint and its arrow follow the first two draws of the frame.
		Assert.Equal(new[] { "turnTexture", "rightArrow" }, Engine.drawn.Select(d => d.texture).Skip(2));
		int shown = 0;
		host.Until(() =>
		{
			if (Shows("rightArrow")) shown++;
			// Counts each frame the arrow is drawn until the right-swipe hint flag clears.
			return !tutorial.swipeRightTutorialFlag;
		});
		Assert.Equal(tutorial.showTextureLimit, shown);
		host.Run("frames 10");
		Assert.False(Shows("rightArrow"));
		Assert.True(tutorial.tutorialFlag);
		Assert.True(host.scene.player.currentCollideObject == "RightPath0" || host.scene.player.currentCollideObject == "StraightPath2");
	}

	[Fact]
	public void NoHintWhilePausedOrDeadAndTheTutorialEndsWhenAllFiveHaveShown()
	{
		Host host = Play.Running(2);
		PlayerScript runner = host.scene.player;
		TutorialScript tutorial = host.scene.tutorial;
		host.Until(() => Shows("turnTexture"));
		runner.pauseFlag = true;
		Engine.drawn.Clear();
		// OnGUI is called once while paused and once while dead, with the list cleared first, so
		// any draw from either call would show.
		tutorial.OnGUI();
		runner.pauseFlag = false;
		runner.deathFlag = true;
		tutorial.OnGUI();
		Assert.Empty(Engine.drawn);

		tutorial.tiltTutorialFlag = tutorial.jumpTutorialFlag = tutorial.slideTutorialFlag = tutorial.swipeLeftTutorialFlag = false;
		tutorial.Update();
		// Four cleared flags leave the tutorial running, and clearing the fifth ends it.
		Assert.True(tutorial.tutorialFlag);
		tutorial.swipeRightTutorialFlag = false;
		tutorial.Update();
		Assert.False(tutorial.tutorialFlag);
	}

	[Fact]
	public void TheBillboardTheRiverAndTheDecorationMove()
	{
		Host host = Play.Running(2);
		Transform hands = host.scene.player.hand.transform;
		host.Run("frames 5");
		// The hands turn with the camera about y.
		Assert.Equal(Camera.main.transform.rotation.y, hands.rotation.y, 5);

		GameObject water = GameObject.Find("RiverPath0").transform.Cast<Transform>().First(c => c.name == "water").gameObject;
		// The water's texture offset moves 0.5 a second on both axes.
		Assert.Equal(new Vector3(Time.time * 0.5f, Time.time * 0.5f, 0), water.renderer.material.mainTextureOffset);

		Transform decoration = GameObject.Find("decoration").transform;
		// The decoration spins 90 degrees a second about x, so its forward axis should match the
		// rotated forward vector.
		Vector3 expected = Quaternion.Euler(90 * Time.time, 0, 0) * new Vector3(0, 0, 1);
		Assert.True(Vector3.Distance(expected, decoration.TransformDirection(new Vector3(0, 0, 1))) < 1e-3f);
	}

	[Fact]
	public void TheBillboardHoldsItsRotationWhileSliding()
	{
		Host host = Play.Running(2);
		Transform hands = host.scene.player.hand.transform;
		host.Run("swipe down");
		Quaternion held = hands.rotation;
		host.Run("frames 3");
		// While the runner slides, the hands keep the rotation they had when the slide began and
		// no longer follow the camera.
		Assert.Equal(held, hands.rotation);
		Assert.NotEqual(Camera.main.transform.rotation.x, hands.rotation.x);
	}
}
