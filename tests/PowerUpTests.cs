/*
 * Covers collecting: coins and power-ups taken by the runner's touch, the shield's meter stepping
 * down as its timer grows, and the shield turning obstacles into explosions. Most tests use seed
 * 26 and call the scripts' trigger and update methods directly, with fields set by hand.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PowerUpTests
{
	[Fact]
	public void TheRunnerTakesCoinsAndAPowerUpThatRaisesTheShield()
	{
		Host host = Play.Start(26);
		Scene scene = host.scene;
		PlayerScript runner = scene.player;
		// As if the run had lasted the calls that a power-up waits for.
		scene.ai.powerUp_timer = scene.ai.powerUp_timerLimit;
		var clips = new List<string>();
		// Clips are moved out of Engine.played each frame so none is counted twice. The wait ends
		// when the shield goes up, by which time five coins have been taken.
		host.Until(() =>
		{
			clips.AddRange(Engine.played);
			Engine.played.Clear();
			return runner.invincibleFlag;
		});
		Assert.Equal(5, runner.coinCounter);
		Assert.Equal(5, clips.Count(c => c == "coin"));
		Assert.Contains("powerUp", clips);
		Assert.True(runner.powerShield.activeSelf);
		Assert.Same(scene.hud.level100Power, scene.hud.powerMeter.texture);
		Assert.Equal("5", scene.hud.coinText.text);
		// Sixty-two frames on, the meter drops to the 87 band.
		host.Run("frames 62");
		Assert.Same(scene.hud.level87Power, scene.hud.powerMeter.texture);
		Assert.True(runner.powerShield.activeSelf);
	}

	[Fact]
	public void NothingIsCollectedWhilePausedOrByAnotherObjectThanTheRunner()
	{
		Host host = Play.Running(26);
		Scene scene = host.scene;
		PlayerScript runner = scene.player;
		var coin = Engine.scene.First(o => o.name == "Coins").GetComponent<PowerUpScript>();
		Collider runnerBody = runner.charController;
		// A paused runner's touch and the spider's box are both ignored. Only the runner's
		// controller, unpaused, collects: it hides the coin and counts one.
		runner.pauseFlag = true;
		coin.OnTriggerEnter(runnerBody);
		runner.pauseFlag = false;
		coin.OnTriggerEnter(scene.spider.gameObject.GetComponent<BoxCollider>());
		Assert.True(coin.gameObject.activeSelf);
		Assert.Equal(0, runner.coinCounter);
		coin.OnTriggerEnter(runnerBody);
		Assert.False(coin.gameObject.activeSelf);
		Assert.Equal(1, runner.coinCounter);
		Assert.True(runner.playCoinSounds);
	}

	[Fact]
	public void TheMeterStepsDownThroughItsBandsAndTheShieldEndsAtItsLimit()
	{
		Host host = Play.Running(26);
		Scene scene = host.scene;
		PlayerScript runner = scene.player;
		runner.invincibleFlag = true;
		// Timer to texture: 0 to 61 shows full and 62 to 124 the 87 band. Each further step down
		// comes at 125, 187, 250, 312, 375 and 437, and 500 still shows the 12 band.
		var bands = new (int timer, Texture level)[]
		{
			(0, scene.hud.level100Power), (61, scene.hud.level100Power), (62, scene.hud.level87Power), (124, scene.hud.level87Power),
			(125, scene.hud.level75Power), (187, scene.hud.level62Power), (250, scene.hud.level50Power), (312, scene.hud.level37Power),
			(374, scene.hud.level37Power), (375, scene.hud.level25Power), (436, scene.hud.level25Power), (437, scene.hud.level12Power), (500, scene.hud.level12Power),
		};
		foreach (var (timer, level) in bands)
		{
			runner.powerUp_timer = timer;
			scene.hud.Update();
			Assert.Same(level, scene.hud.powerMeter.texture);
		}

		runner.powerUp_timer = 0;
		// The shield holds through powerUp_timerLimit calls and ends on the next one, after which
		// the meter shows empty.
		for (int i = 0; i < runner.powerUp_timerLimit; i++) runner.playerPowerShield();
		Assert.True(runner.invincibleFlag);
		Assert.True(runner.powerShield.activeSelf);
		runner.playerPowerShield();
		Assert.False(runner.invincibleFlag);
		Assert.False(runner.powerShield.activeSelf);
		scene.hud.Update();
		Assert.Same(scene.hud.levelZeroPower, scene.hud.powerMeter.texture);
	}

	[Fact]
	public void TheShieldSmashesTheFourObstaclesIntoExplosionsThatLastOneSecond()
	{
		Host host = Play.Running(26);
		PlayerScript runner = host.scene.player;
		runner.powerShield.SetActive(true);
		host.Frame();
		var shield = runner.powerShield.GetComponent<PowerShieldScript>();
		var gorilla = new GameObject("Gorilla_Howl");
		gorilla.transform.position = new Vector3(500, 0, 0);
		var smashed = new Dictionary<string, string>
		{
			["Gorilla_HowlColl"] = "gorillaExplosion(Clone)", ["treenew2"] = "brokenTreeExplosion(Clone)",
			["stones"] = "stoneExplosion(Clone)", ["Cube"] = "straightTreeExplosion(Clone)", ["ground"] = null,
		};
		// Each obstacle name maps to its explosion, and ground maps to null and stays active. A
		// Gorilla_HowlColl hides its parent, and each explosion appears at the hidden object's
		// position.
		foreach (var (name, explosion) in smashed)
		{
			var obstacle = new GameObject(name);
			if (name == "Gorilla_HowlColl") obstacle.transform.parent = gorilla.transform;
			else obstacle.transform.position = new Vector3(600, 0, 0);
			shield.OnTriggerEnter(obstacle.AddComponent<BoxCollider>());
			GameObject hidden = name == "Gorilla_HowlColl" ? gorilla : obstacle;
			Assert.Equal(explosion == null, hidden.activeSelf);
			if (explosion != null) Assert.Equal(hidden.transform.position, GameObject.Find(explosion).transform.position);
		}
		// Sixty frames later, every explosion is gone.
		host.Run("frames 60");
		Assert.All(smashed.Values.Where(e => e != null), e => Assert.Null(GameObject.Find(e)));
	}
}
