// A plain stand-in for the Unity engine, not Unity itself: 2D boxes and their contacts, animator,
// sound and camera.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	/// <summary>
	/// An axis-aligned box round its transform's position.
	/// </summary>
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal bool Overlaps(BoxCollider2D other)
		{
			var d = transform.position - other.transform.position;
			return Math.Abs(d.x) < (size.x + other.size.x) / 2 && Math.Abs(d.y) < (size.y + other.size.y) / 2;
		}

		/// <summary>
		/// Where the line from start to end enters the box, from 0 to 1, or null if it misses.
		/// </summary>
		internal float? Entry(Vector2 start, Vector2 end)
		{
			Vector2 center = transform.position;
			float[] from = { start.x - center.x, start.y - center.y }, along = { end.x - start.x, end.y - start.y }, half = { size.x / 2, size.y / 2 };
			float enter = 0, exit = 1;
			for (int axis = 0; axis < 2; axis++) {
				if (along[axis] == 0) {
					if (Math.Abs(from[axis]) > half[axis]) {
						return null;
					}
					continue;
				}
				float near = (-half[axis] - from[axis]) / along[axis], far = (half[axis] - from[axis]) / along[axis];
				enter = Math.Max(enter, Math.Min(near, far));
				exit = Math.Min(exit, Math.Max(near, far));
			}
			return enter <= exit ? enter : null;
		}
	}

	public class Collision2D
	{
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public struct LayerMask
	{
		/// <summary>
		/// The project's layer names by number, set by the host.
		/// </summary>
		public static string[] names = new string[32];

		public static int GetMask(params string[] layerNames)
		{
			int mask = 0;
			foreach (var name in layerNames) {
				int layer = Array.IndexOf(names, name);
				if (layer >= 0) {
					mask |= 1 << layer;
				}
			}
			return mask;
		}
	}

	public static class Physics2D
	{
		private static HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();
		private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		public static void IgnoreCollision(Collider2D a, Collider2D b, bool ignore = true)
		{
			if (ignore) {
				ignored.Add((a, b));
				ignored.Add((b, a));
			}
			else {
				ignored.Remove((a, b));
				ignored.Remove((b, a));
			}
		}

		/// <summary>
		/// The nearest box on the masked layers that the line from start to end passes through.
		/// </summary>
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
		{
			var hit = Boxes(layerMask).Select(box => (box, entry: box.Entry(start, end))).Where(b => b.entry != null).OrderBy(b => b.entry).FirstOrDefault();
			return new RaycastHit2D { collider = hit.box };
		}

		private static List<BoxCollider2D> Boxes(int layerMask)
		{
			return Engine.objects.Where(o => o.activeInHierarchy && (layerMask >> o.layer & 1) != 0)
				.SelectMany(o => o.components).OfType<BoxCollider2D>().Where(box => box.enabled).ToList();
		}

		internal static void Reset()
		{
			ignored.Clear();
			touching.Clear();
		}

		/// <summary>
		/// Each pair of boxes that overlaps now and did not in the last frame gets OnTriggerEnter2D
		/// on both sides where either is a trigger, OnCollisionEnter2D otherwise.
		/// </summary>
		internal static void Contacts()
		{
			var boxes = Boxes(-1);
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < boxes.Count; i++) {
				for (int j = i + 1; j < boxes.Count; j++) {
					var a = boxes[i];
					var b = boxes[j];
					if (a.gameObject == b.gameObject || ignored.Contains((a, b)) || !a.Overlaps(b)) {
						continue;
					}
					now.Add((a, b));
					if (touching.Contains((a, b))) {
						continue;
					}
					if (a.isTrigger || b.isTrigger) {
						Engine.Send(a.gameObject, "OnTriggerEnter2D", b);
						Engine.Send(b.gameObject, "OnTriggerEnter2D", a);
					}
					else {
						Engine.Send(a.gameObject, "OnCollisionEnter2D", new Collision2D());
						Engine.Send(b.gameObject, "OnCollisionEnter2D", new Collision2D());
					}
				}
			}
			touching = now;
		}
	}

	/// <summary>
	/// Keeps its parameters and triggers for the host to read.
	/// </summary>
	public class Animator : Behaviour
	{
		private Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public List<string> triggers { get; } = new List<string>();

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool(string name)
		{
			return bools.TryGetValue(name, out var value) && value;
		}

		public void SetTrigger(string name)
		{
			triggers.Add(name);
			Console.WriteLine(string.Format("Trigger {0} on {1}", name, gameObject.name));
		}
	}

	/// <summary>
	/// Says which sound played.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public void Play()
		{
			Console.WriteLine("Sound: " + gameObject.name);
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// The camera of the first active object tagged "MainCamera".
		/// </summary>
		public static Camera main
		{
			get {
				var cameraObject = Engine.objects.FirstOrDefault(o => o.tag == "MainCamera" && o.activeInHierarchy);
				return cameraObject == null ? null : cameraObject.GetComponent<Camera>();
			}
		}
	}
}
