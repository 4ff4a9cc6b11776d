/*
 * Plays Level-01 through Play, driving it with arguments in the form Game.Step reads, and checks
 * what each ending leaves behind: logged messages and sounds, the last frame's labels, and which
 * scripts are disabled. Frame counts turn into seconds at 0.05 s a frame.
 */
using UnityEngine;
using Xunit;

public class CollisionTests
{
	[Fact]
	public void EatingAnAppleGrowsTheTail()
	{
		Play.Level();
		// 60 frames of 0.05 s make 3 s, the time the label below shows together with the first of
		// the three apples eaten.
		var log = Play.Run("60");
		Assert.Contains("noch 2 Aepfel!", log);
		Assert.Contains("Sound: EatApple", log);
		Assert.Equal(2, GameObject.Find("Apples").transform.childCount);
		Assert.Equal("label: Nach 03 Sekunden 1 von 3 Aepfeln verspeist", GUI.drawn[0]);

		Play.Run("left", "180");
		Assert.Equal(12, GameObject.Find("SnakeTailParts").transform.childCount);
	}

	[Fact]
	public void EatingTheLastAppleLevelsUpAndReloads()
	{
		Play.Level();
		var log = Play.Run("100", "left", "59", "down", "50");
		Assert.Contains("GEWONNEN", log);
		Assert.Contains("Sound: PlayerWon", log);
		Assert.False(Play.Find<SnakeHeadMover>().enabled);
		Assert.False(Play.Find<SnakeTailController>().enabled);
		Assert.False(Play.Find<Simple2DFollow>().enabled);
		Assert.Equal(new[] { "label: Yeah - du kommst in den naechsten Level!!!" }, GUI.drawn);

		// 40 more frames, 2 s, bring the reload of the same level, with all three apples back.
		Assert.Contains("Scene loaded: Level-01", Play.Run("40"));
		Assert.Equal(3, GameObject.Find("Apples").transform.childCount);
	}

	[Fact]
	public void RunningIntoAWallEndsTheGame()
	{
		Play.Level();
		var log = Play.Run("200");
		Assert.Contains("in eine Wand gelaufen", log);
		Assert.Contains("Sound: GameOver", log);
		Assert.Null(GameObject.Find("Tongue"));
		Assert.Contains("SnakeDied", Play.Head.GetComponent<Animator>().triggers);
		// Child 4 of a piece is its end sprite, the only sprite given an Animator in
		// Scenes.Level01.
		var end = GameObject.Find("SnakeTailParts").transform.GetChild(0).GetChild(4);
		Assert.Contains("SnakeDied", end.GetComponent<Animator>().triggers);
		Assert.False(Play.Find<SnakeHeadMover>().enabled);
		Assert.False(Play.Find<SnakeTailController>().enabled);
		Assert.False(Play.Find<Simple2DFollow>().enabled);
		Assert.Equal(new[] { "label: Game Over!!!" }, GUI.drawn);

		// Three more seconds lead back to the main menu.
		Play.Run("60");
		Assert.Equal("MainMenu", Engine.scene);
	}

	[Fact]
	public void RunningIntoTheOwnTailEndsTheGame()
	{
		Play.Level();
		var log = Play.Run("40", "left", "20", "down", "20", "right", "10");
		Assert.Contains("in sich selbst gelaufen", log);
		Assert.Equal(new[] { "label: Game Over!!!" }, GUI.drawn);
	}

	[Fact]
	public void ScriptsWithAnUnassignedFieldLogAndDisableThemselves()
	{
		Play.Level();
		// Cleared after the scene is built but before the first frame runs any script.
		Play.Find<SnakeHeadMover>().tailController = null;
		Play.Find<SnakeTailController>().snakeHead = null;
		Play.Find<SnakeCollisions>().apples = null;
		var log = Play.Run("1");
		Assert.Contains("Error: Snake Tail Controller wurde nicht zugewiesen!", log);
		Assert.Contains("Error: Snake Head wurde nicht zugewiesen!", log);
		Assert.Contains("Error: Apples wurde nicht zugewiesen!", log);
		Assert.False(Play.Find<SnakeHeadMover>().enabled);
		Assert.False(Play.Find<SnakeTailController>().enabled);
		Assert.False(Play.Find<SnakeCollisions>().enabled);
	}

	[Fact]
	public void WithoutGameGUITheGameStillEnds()
	{
		Play.Level();
		// An inactive object's behaviours receive no messages, so no GameGUI runs at all.
		GameObject.Find("GameGUI").SetActive(false);
		var log = Play.Run("200", "60");
		Assert.Contains("Warning: Diese Szene enthält keine GameGUI", log);
		Assert.Equal("MainMenu", Engine.scene);
	}

	[Fact]
	public void OtherTagsAreIgnored()
	{
		Play.Level();
		var stone = new GameObject("Stone");
		stone.transform.position = new Vector3(0, 1, 0);
		// The stone's untagged box stays on layer 0, sits one unit ahead of the head and is not a
		// trigger; the contact still reaches the head as OnTriggerEnter2D, because the head's own
		// box is a trigger.
		stone.AddComponent<BoxCollider2D>();
		var log = Play.Run("40");
		Assert.DoesNotContain("GAME OVER", log);
		Assert.True(Play.Find<SnakeHeadMover>().enabled);
	}
}
