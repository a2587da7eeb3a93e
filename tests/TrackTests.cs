/*
 * Checks how the track is laid from pooled pieces: the first straights, spacing and reuse of
 * pieces over a whole run, the spot check in pathChecker, culling of pieces left behind, and the
 * choice each pathAI call makes for the next piece. Track builds a scene with pools but no running
 * game, so AIScript and path manager methods can be called on their own, and Lay adds a fixed
 * random seed to make one draw repeatable.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class TrackTests
{
	[Fact]
	public void TheTrackIsLaidCulledAndRelaidFromThePools()
	{
		Host host = Play.Start(26);
		Scene scene = host.scene;
		host.Run("frames 3");
		for (int i = 0; i < 3; i++)
		{
			// The first three pieces are straights, 30 apart at z 57, 87 and 117.
			Assert.Equal("StraightPath" + i, scene.ai.totalObjcetArray[i]);
			Assert.Equal(new Vector3(0, 0, 57 + 30 * i), scene.pathManager.straightPathObject[i].transform.position);
		}
		var placed = new HashSet<(string, Vector3)>();
		host.Until(() =>
		{
			var pieces = Engine.scene.Where(o => o.transform.parent == null && o.name.Contains("Path")).ToList();
			// No two root pieces ever share a position.
			Assert.Equal(pieces.Count, pieces.Select(p => p.transform.position).Distinct().Count());
			foreach (GameObject piece in pieces) placed.Add((piece.name, piece.transform.position));
			return scene.player.deathFlag;
		});
		// More pieces were laid than a pool holds, and pieces left behind came back further on.
		Assert.True(placed.Count > 10);
		// A name seen at more than one position shows that the piece was taken back from its pool
		// and laid again.
		Assert.Contains(placed.GroupBy(p => p.Item1), laid => laid.Count() > 1);
	}

	static Scene Track(int hillPieces = 10)
	{
		var scene = new Scene();
		// Sets the hill pool sizes before the assets are loaded.
		scene.pathManager.uphillPathObjectCount = scene.pathManager.downhillPathObjectCount = hillPieces;
		scene.pathManager.loadAssets();
		scene.ai.loadAssets();
		scene.ai.init();
		scene.pathManager.pathObjectReseter();
		return scene;
	}

	[Fact]
	public void PathCheckerRefusesOnlyASpotHeldByAnActivePiece()
	{
		Scene scene = Track();
		var spot = new Vector3(0, 0, 87);
		Assert.True(scene.ai.pathChecker(spot));
		GameObject piece = scene.pathManager.stonePathObject[4];
		piece.transform.position = spot;
		// A piece at the spot that is not active does not block it.
		Assert.True(scene.ai.pathChecker(spot));
		piece.SetActive(true);
		Assert.False(scene.ai.pathChecker(spot));
		// The next spot along, 87 + 30 = 117, is still free.
		Assert.True(scene.ai.pathChecker(new Vector3(0, 0, 117)));

		// With no hill pieces in the pools the track is still laid, piece after piece.
		scene = Track(0);
		scene.ai.pathAI();
		scene.ai.pathAI();
		Assert.Equal(2, scene.ai.totalObjectCounter);
	}

	[Fact]
	public void ObjectArrayManagerHidesThePieceLeftBehindAndShiftsTheList()
	{
		var scene = new Scene();
		scene.player.loadAssets();
		scene.player.backCulling = 3;
		GameObject[] pieces = "abcdef".Select(c => new GameObject(c.ToString())).ToArray();
		scene.ai.totalObjcetArray = new[] { "a", "b", "c", "d", "e", "f" };
		// "b" sits at index 1, below backCulling 3, so nothing changes.
		scene.player.objectArrayManager("b");
		Assert.Equal(new[] { "a", "b", "c", "d", "e", "f" }, scene.ai.totalObjcetArray);
		Assert.All(pieces, p => Assert.True(p.activeSelf));

		// "e" sits at index 4, so "a" is hidden, the list shifts left with "" at its end, and the
		// counter drops to 5.
		scene.player.objectArrayManager("e");
		Assert.Equal(new[] { "b", "c", "d", "e", "f", "" }, scene.ai.totalObjcetArray);
		Assert.Equal(5, scene.ai.totalObjectCounter);
		Assert.False(pieces[0].activeSelf);
		Assert.All(pieces.Skip(1), p => Assert.True(p.activeSelf));
	}

	// One call of pathAI past the intro, after a piece of kind lastPath, on the given heading.
	static Scene Lay(int seed, int direction, int lastPath)
	{
		Scene scene = Track();
		scene.ai.firstRunFlag = 1;
		scene.ai.currentDirection = direction;
		scene.ai.lastPath = lastPath;
		// A fixed seed makes each call to Lay draw the same piece every time.
		Random.seed = seed;
		scene.ai.pathAI();
		return scene;
	}

	[Fact]
	public void PathAIRecordsANameOnceTurnsWrapTheHeadingAndAnObstacleIsFollowedByAStraight()
	{
		Scene scene = Track();
		MethodInfo record = typeof(AIScript).GetMethod("recordObjectName", BindingFlags.NonPublic | BindingFlags.Instance);
		// recordObjectName is private, so reflection reaches it, and a repeated name counts only
		// once.
		record.Invoke(scene.ai, new object[] { "StraightPath0" });
		record.Invoke(scene.ai, new object[] { "StraightPath0" });
		Assert.Equal(1, scene.ai.totalObjectCounter);

		// Draws that lay a left turn (seed 11) and a right turn (seed 1) after a straight.
		scene = Lay(11, 0, 0);
		Assert.Equal("LeftPath0", scene.ai.totalObjcetArray[0]);
		// A left turn from heading 0 wraps round to 3.
		Assert.Equal(3, scene.ai.currentDirection);
		scene = Lay(1, 3, 0);
		Assert.Equal("RightPath0", scene.ai.totalObjcetArray[0]);
		// A right turn from heading 3 wraps round to 0.
		Assert.Equal(0, scene.ai.currentDirection);
		// The same draw after a broken tree gives a straight.
		scene = Lay(11, 0, 3);
		Assert.Equal("StraightPath0", scene.ai.totalObjcetArray[0]);
		// After a straight, lastPath goes back to 0.
		Assert.Equal(0, scene.ai.lastPath);
	}
}
