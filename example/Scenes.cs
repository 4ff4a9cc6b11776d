/*
 * Builds the two scenes by hand: Register puts each builder under its scene name in Engine.scenes,
 * and Engine.Load clears every object before calling the builder, so each load starts from fresh
 * objects. The builders create objects with Make, give them boxes with Box and wire the
 * components' fields to each other as a scene file would. This way the scripts find their
 * references when Awake and Start run on the first frame.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The two scenes the scripts name, built from the game's classes with their fields set as a scene
/// file would; fields not set here keep their defaults.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The project's layer setting.
	/// </summary>
	public const int ApplesLayer = 8;

	public static void Register()
	{
		// LayerMask.GetMask searches this name table, so a mask for "Apples" gives 1 << 8 only
		// once layer 8 is named here; until then it gives 0.
		LayerMask.names[ApplesLayer] = "Apples";
		Engine.scenes["MainMenu"] = MainMenu;
		Engine.scenes["Level-01"] = Level01;
	}

	public static void MainMenu()
	{
		Make("MainMenu").AddComponent<MainMenuGUI>();
	}

	public static void Level01()
	{
		var head = Make("SnakeHead");
		// Physics2D.Contacts sends OnTriggerEnter2D rather than OnCollisionEnter2D whenever either
		// box is a trigger, so every contact of the head arrives as a trigger.
		Box(head, 0.8f, 0.8f).isTrigger = true;
		head.AddComponent<Animator>();
		var mover = head.AddComponent<SnakeHeadMover>();
		var tail = head.AddComponent<SnakeTailController>();
		var collisions = head.AddComponent<SnakeCollisions>();
		mover.tailController = tail;
		// A child of the head, so it turns with it; the check point sits two units along the
		// head's own y axis.
		mover.snakeTongue = Make("Tongue", 0, 0, head.transform);
		mover.snakeTongue.AddComponent<Animator>();
		mover.forwardAppleCheck = Make("ForwardAppleCheck", 0, 2, head.transform).transform;

		collisions.apples = Make("Apples").transform;
		foreach (var position in new[] { new Vector2(0, 3), new Vector2(-3, 5), new Vector2(-3, 2) }) {
			var apple = Make("Apple", position.x, position.y, collisions.apples, "Apple");
			apple.layer = ApplesLayer;
			Box(apple, 0.8f, 0.8f);
		}

		// The walls close the square from -10 to 10.
		Box(Make("WallTop", 0, 10, null, "Level"), 21, 1);
		// Top and bottom span x from -10.5 to 10.5 and the sides y from -9.5 to 9.5, so the four
		// boxes meet without a gap.
		Box(Make("WallBottom", 0, -10, null, "Level"), 21, 1);
		Box(Make("WallLeft", -10, 0, null, "Level"), 1, 19);
		Box(Make("WallRight", 10, 0, null, "Level"), 1, 19);

		// The tail-part prefab lies under an inactive root, so that only its clones play.
		var prefabs = Make("Prefabs");
		prefabs.SetActive(false);
		var part = Make("SnakeTailPart", 0, 0, prefabs.transform, "Player");
		Box(part, 0.8f, 0.8f);
		// The sprites become children in enum order, and the fields below take them in that same
		// order, so children 0 to 4 of every piece match the letters TSLRE that Game.Describe
		// reads.
		var sprites = Enum.GetValues<SnakeTailPart>().Select(sprite => Make(sprite.ToString(), 0, 0, part.transform)).ToArray();
		var selector = part.AddComponent<SnakeTailSpriteSelector>();
		selector.snakeTailSprite = sprites[0];
		selector.snakeTailShortSprite = sprites[1];
		selector.snakeCurveLeftSprite = sprites[2];
		selector.snakeCurveRightSprite = sprites[3];
		selector.snakeTailEndSprite = sprites[4];
		sprites[4].AddComponent<Animator>();

		tail.snakeHead = head.transform;
		tail.snakeTailPart = selector;
		tail.snakeTailParts = Make("SnakeTailParts").transform;
		tail.mover = mover;

		var camera = Make("Main Camera", 0, 0, null, "MainCamera");
		// Make only ever sets z to 0, so the camera's -10 has to be set afterwards.
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<Simple2DFollow>().objectToFollow = head.transform;
		var parallax = camera.AddComponent<ParallaxScroller>();
		foreach (var factor in new[] { 0.8f, 0.3f }) {
			parallax.scrollLayers.Add(new ScrollLayer { layerRoot = Make("Layer " + factor).transform, scrollFactor = factor });
		}
		mover.animatorCamera = camera.AddComponent<Animator>();

		Make("GameGUI").AddComponent<GameGUI>();
		collisions.eatApple = Make("EatApple").AddComponent<AudioSource>();
		collisions.playerWon = Make("PlayerWon").AddComponent<AudioSource>();
		collisions.gameOver = Make("GameOver").AddComponent<AudioSource>();
	}

	private static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null, string tag = "Untagged")
	{
		var gameObject = new GameObject(name) { tag = tag };
		gameObject.transform.parent = parent;
		gameObject.transform.position = new Vector3(x, y, 0);
		return gameObject;
	}

	private static BoxCollider2D Box(GameObject gameObject, float width, float height)
	{
		var box = gameObject.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		return box;
	}
}
