/*
 * Checks steering, tail laying, the apple check, the HUD, the camera and the parallax layers of
 * Level-01. Each test builds the level anew through Play.Level and reads positions after a given
 * number of 0.05 s frames.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void ArrowKeysAndEdgeTouchesSteerTheHead()
	{
		Play.Level();
		// The left step is itself a frame, so 20 frames move the head one unit up and 20 more move
		// it one unit left.
		Play.Run("20", "left", "19");
		Assert.Equal(90, Play.Head.rotation.eulerAngles.z);
		Assert.Equal(-1, Play.Head.position.x, 3);
		Assert.Equal(1, Play.Head.position.y, 3);

		// The held direction and a touch in the middle change nothing; top and bottom go first.
		Play.Run("left", "touch:500,400");
		Assert.Equal(90, Play.Head.rotation.eulerAngles.z);
		// The screen is 1024 by 768 and touches count from the bottom left, so y 700 lies near the
		// top, and x 1000 with y 400 lies near the right edge.
		Play.Run("touch:1000,700");
		Assert.Equal(0, Play.Head.rotation.eulerAngles.z);
		Play.Run("touch:1000,400");
		Assert.Equal(270, Play.Head.rotation.eulerAngles.z);
		Play.Run("down");
		Assert.Equal(180, Play.Head.rotation.eulerAngles.z);
	}

	[Fact]
	public void TailLaysPiecesOnTheGridWithCurvesAndAnEnd()
	{
		Play.Level();
		Play.Run("40", "right", "20", "up", "25");
		// The letters are those of Game.Describe (E end, R and L curves, S short, T tail), with
		// the pieces listed oldest first.
		Assert.Equal("[E(0, 1) R(0, 2) L(1, 2) S(1, 3)]", Play.Tail);
		Play.Run("10");
		Assert.Equal("[E(0, 1) R(0, 2) L(1, 2) T(1, 3)]", Play.Tail);

		Play.Run("left", "200");
		Assert.Equal(10, GameObject.Find("SnakeTailParts").transform.childCount);
		Assert.StartsWith("[E(", Play.Tail);
	}

	[Fact]
	public void TurningBeforeTheFirstPieceLaysACurveAndLivesOn()
	{
		Play.Level();
		Play.Run("3", "right", "30", "up", "1");
		Assert.Equal("[E(0, 0) T(1, 0) L(2, 0)]", Play.Tail);
		Assert.True(Play.Find<SnakeHeadMover>().enabled);
	}

	[Fact]
	public void AppleAheadIsSetWhileAnAppleLiesBeforeTheHead()
	{
		var animators = new[] { "SnakeHead", "Tongue", "Main Camera" };
		Play.Level();
		Play.Run("5");
		Assert.False(Play.AppleAhead("SnakeHead"));
		Play.Run("15");
		Assert.All(animators, name => Assert.True(Play.AppleAhead(name)));
		Play.Run("40");
		Assert.All(animators, name => Assert.False(Play.AppleAhead(name)));
	}

	[Fact]
	public void HudShowsSecondsAndApples()
	{
		Play.Level();
		Play.Run("40");
		Assert.Equal(new[] { "label: Nach 02 Sekunden 0 von 3 Aepfeln verspeist" }, GUI.drawn);
	}

	[Fact]
	public void CameraClosesPartOfItsGapAfterTheHeadMoved()
	{
		Play.Level();
		Play.Run("1");
		// After one frame the camera has covered FrameTime, 0.05, of the gap to the head's y.
		Assert.Equal(Play.Head.position.y * Game.FrameTime, Camera.main.transform.position.y, 5);
	}

	[Fact]
	public void ParallaxLayersMoveByTheirFactorsOfTheCamerasMovement()
	{
		Play.Level();
		Play.Run("20");
		var camera = Camera.main.transform.position.y;
		Play.Run("1");
		var layers = Play.Find<ParallaxScroller>().scrollLayers;
		// Each layer's y is its factor times the camera's y from one frame earlier, so the layers
		// trail the camera by a frame.
		Assert.Equal(0.8f * camera, layers[0].layerRoot.position.y, 4);
		Assert.Equal(0.3f * camera, layers[1].layerRoot.position.y, 4);
	}
}
