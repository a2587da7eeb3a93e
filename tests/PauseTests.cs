/*
 * Pauses and resumes a run with Escape and the pause overlay's buttons. While paused, positions,
 * the coin's rotation, the distance and the AI's counters must stay fixed, sound is muted and
 * animations stop. On the overlay, 480, 360 is Resume, 480, 280 Menu and 480, 200 Exit.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PauseTests
{
	[Fact]
	public void PauseFreezesTheRunAndResumeGoesOn()
	{
		Host host = Play.Running(1);
		Scene scene = host.scene;
		PlayerScript runner = scene.player;
		host.Until(() => runner.currentCollideObject == "StraightPath2");
		host.Run("frames 10");
		host.Run("key Escape");
		Assert.True(runner.pauseFlag);
		Transform gorilla = GameObject.Find("Gorilla_Howl").transform;
		Transform coin = GameObject.Find("Coins").transform;
		// This snapshot is compared after 30 paused frames; the AI array is joined into one string
		// so it compares by content.
		var still = new object[] { runner.transform.position, scene.spider.transform.position, gorilla.position, coin.rotation.z, runner.distanceTravelled, scene.ai.totalObjectCounter, string.Join(",", scene.ai.totalObjcetArray) };
		host.Run("frames 30");
		Assert.Equal(still, new object[] { runner.transform.position, scene.spider.transform.position, gorilla.position, coin.rotation.z, runner.distanceTravelled, scene.ai.totalObjectCounter, string.Join(",", scene.ai.totalObjcetArray) });
		Assert.Equal(0, AudioListener.volume);
		Assert.False(runner.hand.animation.isPlaying);
		Assert.False(scene.spider.animation.isPlaying);
		Assert.True(scene.hud.transparentBG.enabled && scene.hud.resumeButton.enabled && scene.hud.menuButton.enabled && scene.hud.exitButton.enabled);

		// A tap beside the buttons leaves the game paused.
		host.Run("tap 100 600");
		Assert.True(runner.pauseFlag);
		host.Run("tap 480 360");
		Assert.False(runner.pauseFlag);
		Assert.False(scene.hud.transparentBG.enabled || scene.hud.resumeButton.enabled || scene.hud.menuButton.enabled || scene.hud.exitButton.enabled);
		host.Run("frames 10");
		// Ten frames after resuming, the runner has gained more than 3 in z and the gorilla has
		// dropped.
		Assert.True(runner.transform.position.z > ((Vector3)still[0]).z + 3);
		Assert.True(gorilla.position.y < ((Vector3)still[2]).y);
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void MenuFromThePauseHidesTheHudAndPlayStartsAFreshRun()
	{
		Host host = Play.Running(2);
		Scene scene = host.scene;
		host.Run("frames 60");
		host.Run("key Escape");
		// Menu hides every HUD element and shows the start screen, whose Play then starts a new
		// run from distance 0.
		host.Run("tap 480 280");
		Assert.Equal("StartScreen", scene.screenManager.screenPhase);
		ScoreGUIScript hud = scene.hud;
		Assert.DoesNotContain(new Behaviour[] { hud.resumeButton, hud.menuButton, hud.exitButton, hud.transparentBG, hud.scoreText, hud.coinText, hud.guiTexture, hud.spider, hud.powerMeter, hud.coin }, g => g.enabled);
		Assert.True(scene.menu.playButton.enabled);

		host.Run("tap 480 360");
		host.Until(() => scene.screenManager.screenPhase == "EscapeTheJungle", 100);
		host.Frame();
		Assert.False(scene.player.pauseFlag);
		Assert.Equal(0, scene.player.distanceTravelled);
		Assert.Equal("StraightPath0", scene.ai.totalObjcetArray[0]);
		Assert.Equal(30, scene.spider.speed);
	}

	[Fact]
	public void ExitFromThePauseQuitsAndEscapeInTheIntroDoesNotPause()
	{
		Host host = Play.Start(2);
		// Escape during the intro, before gameFlag is set, does not pause.
		host.Run("key Escape");
		Assert.False(host.scene.player.pauseFlag);
		host.Until(() => host.scene.player.gameFlag);
		host.Run("key Escape");
		Assert.True(host.scene.player.pauseFlag);
		Assert.Equal("quit", host.Run("tap 480 200"));
	}
}
