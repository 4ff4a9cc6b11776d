// A plain stand-in for the Unity engine, not Unity itself: objects, components and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Copies the whole object tree with its components; fields that point inside the tree
		/// point at the copies.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			var clone = Clone(original as GameObject ?? ((Component)original).gameObject, map);
			clone.transform.position = position;
			clone.transform.rotation = rotation;

			foreach (var copy in map.Values.OfType<Component>()) {
				foreach (var field in copy.GetType().GetFields()) {
					if (field.GetValue(copy) is Object value && map.ContainsKey(value)) {
						field.SetValue(copy, map[value]);
					}
				}
			}
			return map[original];
		}

		private static GameObject Clone(GameObject original, Dictionary<Object, Object> map)
		{
			// The copy keeps the original name, whereas Unity's Instantiate adds "(Clone)" to it.
			var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer };
			copy.SetActive(original.activeSelf);
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			map[original] = copy;
			map[original.transform] = copy.transform;

			foreach (var component in original.components.Skip(1)) {
				var type = component.GetType();
				var twin = copy.Add((Component)Activator.CreateInstance(type));
				foreach (var field in type.GetFields()) {
					field.SetValue(twin, field.GetValue(component));
				}
				map[component] = twin;
			}
			foreach (var child in original.transform.children) {
				Clone(child.gameObject, map).transform.Attach(copy.transform);
			}
			return copy;
		}

		/// <summary>
		/// Destroys a whole object at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			// Anything but a GameObject fails this cast, whereas Unity's Destroy also removes a
			// single component.
			Engine.destroyed.Add((GameObject)obj);
		}

		public static Object FindObjectOfType(Type type)
		{
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal List<Component> components = new List<Component>();
		private bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			Add(new Transform());
			Engine.objects.Add(this);
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			// Only the flag changes here; Unity would also send OnDisable or OnEnable to the
			// object's behaviours.
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Add(new T());
		}

		internal Component Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
		}

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>
		/// Runs at once up to the first yield; the engine resumes it after that much game time.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(routine);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class ExecuteInEditMode : Attribute
	{
	}

	/// <summary>
	/// Position and z rotation relative to the parent; the world ones follow the parent chain.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation;
		internal List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		/// <summary>
		/// Setting the parent keeps the world position and rotation.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set {
				var worldPosition = position;
				var worldRotation = rotation;
				Attach(value);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		internal void Attach(Transform value)
		{
			if (parentTransform != null) {
				parentTransform.children.Remove(this);
			}
			parentTransform = value;
			if (value != null) {
				value.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// <summary>
		/// Moves along the object's own axes.
		/// </summary>
		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}
	}
}
