using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part: starts in MainMenu, feeds one argument's input a frame and prints what the
/// screen shows.
/// </summary>
public static class Game
{
	public const float FrameTime = 0.05f;

	public static void Main(string[] args)
	{
		if (args.Length > 1 && args[0] == "--platform") {
			Application.platform = Enum.Parse<RuntimePlatform>(args[1]);
			args = args.Skip(2).ToArray();
		}
		Start();

		foreach (var arg in args) {
			Step(arg);
			Console.WriteLine(Describe());
			foreach (var line in GUI.drawn) {
				Console.WriteLine("  " + line);
			}
			if (Application.hasQuit) {
				return;
			}
		}
	}

	public static void Start()
	{
		Screen.width = 1024;
		Screen.height = 768;
		Application.hasQuit = false;
		Scenes.Register();
		Engine.Load("MainMenu");
	}

	/// <summary>
	/// up, down, left, right: that arrow key for one frame; touch:X,Y a touch begins there (origin
	/// bottom left); click:X,Y a click there (origin top left); a number: that many frames
	/// without input.
	/// </summary>
	public static void Step(string arg)
	{
		if (int.TryParse(arg, out var frames)) {
			for (int i = 0; i < frames; i++) {
				Engine.Frame(FrameTime);
			}
			return;
		}

		var parts = arg.Split(':', ',');
		if (parts[0] == "touch") {
			Input.touches.Add(new Touch { position = Point(parts), phase = TouchPhase.Began });
		}
		else if (parts[0] == "click") {
			GUI.click = Point(parts);
		}
		else {
			Input.keys.Add(Enum.Parse<KeyCode>(parts[0] + "Arrow", true));
		}
		Engine.Frame(FrameTime);
	}

	private static Vector2 Point(string[] parts)
	{
		return new Vector2(float.Parse(parts[1]), float.Parse(parts[2]));
	}

	/// <summary>
	/// Time and scene; while a snake exists its head, tail pieces oldest first (the letter of the
	/// shown sprite: T tail, S short, L/R curve, E end), camera, parallax layers and AppleAhead.
	/// </summary>
	public static string Describe()
	{
		var line = string.Format("t={0:0.00} {1}", Time.time, Engine.scene);
		var head = UnityEngine.Object.FindObjectOfType<SnakeHeadMover>();
		if (head == null) {
			return line;
		}

		var tail = GameObject.Find("SnakeTailParts").transform;
		var pieces = Enumerable.Range(0, tail.childCount).Select(i => tail.GetChild(i)).Select(piece =>
			"TSLRE"[Enumerable.Range(0, 5).First(i => piece.GetChild(i).gameObject.activeSelf)] + ((Vector2)piece.position).ToString());
		var layers = Camera.main.GetComponent<ParallaxScroller>().scrollLayers.Select(layer => ((Vector2)layer.layerRoot.position).ToString());

		return string.Format("{0} head={1}@{2} tail=[{3}] cam={4} layers={5} AppleAhead={6}", line, (Vector2)head.transform.position,
			head.transform.rotation.eulerAngles.z, string.Join(" ", pieces), (Vector2)Camera.main.transform.position,
			string.Concat(layers), head.GetComponent<Animator>().GetBool("AppleAhead"));
	}
}
