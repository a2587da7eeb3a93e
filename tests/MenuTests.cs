/*
 * Drives the menus from the first frame: the splash fade with its single asset load, the start
 * screen's buttons and the input they ignore, and the loading screen that steps through the logo
 * textures before the run. Taps go through Host.Run at screen points: 480, 360 is Play, 480, 280
 * About and 480, 120 Exit.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SplashFadesOutLoadsTheAssetsOnceAndFadesBackToTheStartScreen()
	{
		var host = new Host();
		Scene scene = host.scene;
		host.Frame();
		Assert.Equal("SplashScreen", scene.screenManager.screenPhase);
		Assert.True(scene.menu.splashScreen.enabled);
		// The first frame draws only the black overlay, at alpha 1 − 1/90, compared within 1e-4.
		Assert.Equal(("black", 1 - 1 / 90f), Engine.drawn.Single(), new AlphaNear());

		var alphas = new List<float> { Engine.drawn.Single().alpha };
		GameObject[] pool = null;
		AudioSource breathing = null;
		int loaded = 0;
		while (scene.screenManager.screenPhase != "StartScreen")
		{
			Assert.True(Engine.frame < 400, "the splash did not end");
			host.Frame();
			if (Engine.drawn.Count > 0) alphas.Add(Engine.drawn.Single().alpha);
			// The pool is first non-null on the load frame, and that frame's index in the alpha
			// list marks where the fade turns.
			if (pool == null && scene.pathManager.straightPathObject != null)
			{
				// The assets load on the frame the overlay passes 0.
				pool = scene.pathManager.straightPathObject;
				breathing = scene.player.heavyBreathingSource;
				loaded = alphas.Count - 1;
				Assert.True(alphas[^2] < 0.02f);
				Assert.False(scene.menu.loadingLogo.enabled);
			}
		}
		// The overlay falls 1/90 a frame to the load, then climbs back 1/90 a frame to 1.
		for (int i = 1; i < alphas.Count; i++)
			if (i != loaded) Assert.Equal(i < loaded ? -1 / 90f : 1 / 90f, alphas[i] - alphas[i - 1], 4);
		Assert.Equal(1, alphas[^1], 4);
		host.Frame();
		// Getting the same array and audio source after another frame shows the assets are not
		// loaded again.
		Assert.Same(pool, scene.pathManager.straightPathObject);
		Assert.Same(breathing, scene.player.heavyBreathingSource);
		Assert.NotNull(scene.ai.totalObjcetArray);
		Assert.True(scene.menu.startScreen.enabled && scene.menu.playButton.enabled && scene.menu.aboutButton.enabled && scene.menu.creditButton.enabled && scene.menu.exitButton.enabled);
	}

	[Fact]
	public void AboutAndBackThenPlayShowsTheLoadingLogosAndStartsTheRun()
	{
		var host = new Host();
		Scene scene = host.scene;
		host.Run("frames 180");
		host.Run("tap 480 280");
		Assert.Equal("aboutScreen", scene.screenManager.screenPhase);
		Assert.True(scene.menu.aboutScreen.enabled);
		Assert.False(scene.menu.playButton.enabled);
		// Escape leaves the about screen on the next frame.
		host.Run("key Escape");
		host.Run("frames 1");
		Assert.Equal("StartScreen", scene.screenManager.screenPhase);
		Assert.True(scene.menu.playButton.enabled);

		host.Run("tap 480 360");
		Assert.Equal("loadingScreen1", scene.screenManager.screenPhase);
		Assert.False(scene.menu.playButton.enabled);
		Assert.True(scene.menu.loadingScreen.enabled && scene.menu.loadingLogo.enabled && scene.menu.loadingText.enabled);
		var logos = new List<Texture> { scene.menu.loadingLogo.texture };
		host.Until(() =>
		{
			if (logos[^1] != scene.menu.loadingLogo.texture) logos.Add(scene.menu.loadingLogo.texture);
			return scene.screenManager.screenPhase == "EscapeTheJungle";
		});
		// Every logo texture must have shown, in the order of the logo array with none skipped,
		// before the run starts, and the counter is back at 0.
		Assert.Equal(scene.menu.logo, logos);
		Assert.Equal(0, scene.menu.logoCounter);
		Assert.DoesNotContain(scene.guiTextures, g => g.enabled);
		Assert.False(scene.menu.loadingText.enabled);
		// The path, the AI, the spider, the runner and the HUD were set up for a run.
		Assert.All(scene.pathManager.straightPathObject, p => Assert.False(p.activeSelf));
		// Empty strings are mapped to null, so this checks that all ten slots are empty.
		Assert.Equal(new string[10], scene.ai.totalObjcetArray.Select(n => n == "" ? null : n));
		Assert.False(scene.spider.gameObject.activeSelf);
		Assert.Equal(new Vector3(0, 30, 2), scene.spider.transform.position);
		Assert.Equal(new Vector3(0, 2.5f, 57), scene.player.transform.position);
		Assert.Equal(320, scene.hud.upper_shutter);
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void StartMenuIgnoresTapsBesideTheButtonsAndTouchesThatDoNotBegin()
	{
		var host = new Host();
		host.Run("frames 180");
		// Neither 100, 600 nor 480, 320 hits a button, and touches in the Moved or Ended phase do
		// nothing even on Play and About.
		host.Run("tap 100 600");
		host.Run("tap 480 320");
		host.Frame(Play.Touch(480, 360, TouchPhase.Moved));
		host.Frame(Play.Touch(480, 280, TouchPhase.Ended));
		Assert.Equal("StartScreen", host.scene.screenManager.screenPhase);
		Assert.True(host.scene.menu.playButton.enabled);
		Assert.False(Engine.quit);
	}

	[Fact]
	public void ExitAsksTheGameToQuit()
	{
		var host = new Host();
		host.Run("frames 180");
		Assert.Equal("quit", host.Run("tap 480 120"));
	}

	[Fact]
	public void LoadingStartsTheRunOnlyWhenTheLogoIndexReachesEighteen()
	{
		var host = new Host();
		StartMenuScript menu = host.scene.menu;
		host.Run("frames 180");
		host.Run("tap 480 360");
		// The counter rises by one a frame: at 89 logo 17 shows and at 90 logo 18. The run begins
		// on the following frame, with the counter reset to 0.
		menu.logoCounter = 88;
		host.Frame();
		Assert.Equal(menu.logo[17], menu.loadingLogo.texture);
		host.Frame();
		Assert.Equal(90, menu.logoCounter);
		Assert.Equal(menu.logo[18], menu.loadingLogo.texture);
		Assert.Equal("loadingScreen1", host.scene.screenManager.screenPhase);
		host.Frame();
		Assert.Equal("EscapeTheJungle", host.scene.screenManager.screenPhase);
		Assert.Equal(0, menu.logoCounter);
	}

	class AlphaNear : IEqualityComparer<(string, float)>
	{
		/// <summary>
		/// Compares the name exactly and the alpha within 1e-4; the constant hash sends every pair
		/// to Equals.
		/// </summary>
		public bool Equals((string, float) a, (string, float) b) => a.Item1 == b.Item1 && System.Math.Abs(a.Item2 - b.Item2) < 1e-4;
		public int GetHashCode((string, float) a) => 0;
	}
}
