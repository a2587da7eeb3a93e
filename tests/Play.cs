using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the example's host as a player would.
static class Play
{
	// From the first frame through the splash and the start menu's Play into the run, on a given track.
	public static Host Start(int seed)
	{
		var host = new Host();
		host.Run("frames 180");
		host.Run("seed " + seed);
		host.Run("tap 480 360");
		host.Run("frames 91");
		return host;
	}

	// Into the run, past the intro.
	public static Host Running(int seed)
	{
		Host host = Start(seed);
		host.Until(() => host.scene.player.gameFlag);
		return host;
	}

	public static void Until(this Host host, Func<bool> done, int limit = 2000)
	{
		for (int i = 0; !done(); i++)
		{
			Assert.True(i < limit, "the game did not get there");
			host.Frame();
		}
	}

	public static Touch Touch(float x, float y, TouchPhase phase) => new Touch { position = new Vector2(x, y), phase = phase };
}
