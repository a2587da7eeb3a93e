/*
 * Checks that loading the path assets builds each pool from its count: ten for the straight pool,
 * and three for the broken pool once its count is set to 3. Each piece is named by its pool and
 * index, scaled to 15, inactive, and not found by GameObject.Find.
 */
using UnityEngine;
using Xunit;

public class BuildTests
{
	[Fact]
	public void LoadAssetsBuildsEachPoolFromItsCountNamedScaledAndInactive()
	{
		var scene = new Scene();
		scene.pathManager.brokenPathObjectCount = 3;
		scene.pathManager.loadAssets();

		Assert.Equal(10, scene.pathManager.straightPathObject.Length);
		Assert.Equal(3, scene.pathManager.brokenPathObject.Length);
		Assert.Equal(new[] { "StraightPath0", "StraightPath1", "StraightPath2" }, System.Array.ConvertAll(scene.pathManager.straightPathObject[..3], p => p.name));
		Assert.Equal("BrokenPath2", scene.pathManager.brokenPathObject[2].name);
		Assert.Equal("DownHillPath9", scene.pathManager.downhillPathObject[9].name);
		foreach (GameObject piece in scene.pathManager.riverPathObject)
		{
			Assert.False(piece.activeSelf);
			Assert.Equal(new Vector3(15, 15, 15), piece.transform.localScale);
		}
		Assert.Null(GameObject.Find("StraightPath0"));
	}
}
