// Stand-in for the Unity engine, which can't be had here; it is not the engine. Only the members that
// src/ calls, plus what the host (example/) needs to build a scene: objects, components, transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static void Destroy(Object obj) { Engine.Destroy(obj); }

		/// <summary>A live copy of the object with its children and components.</summary>
		public static Object Instantiate(Object original) { return Engine.Instantiate(original); }

		public static T FindObjectOfType<T>() where T : Object { return Engine.Live<T>().FirstOrDefault(); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform(this);
			Engine.objects.Add(this);
		}

		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }

		/// <summary>A prefab is an asset outside the scene, with its children: no messages, no physics.</summary>
		public bool isPrefab { get; set; }

		/// <summary>In the scene: not destroyed and not part of a prefab.</summary>
		public bool isLive
		{
			get
			{
				Transform root = transform;
				while (root.parent != null) root = root.parent;
				return !destroyed && !root.gameObject.isPrefab;
			}
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		internal Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (isLive) Engine.Send(c, "Awake");
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T found) return found;
			return default(T);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message) { Debug.Log(message); }

		/// <summary>Runs the routine to its first yield, then one step a frame after Update.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext()) Engine.routines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(this, routine));
		}
	}

	/// <summary>World position, rotation and scale; a child does not follow its parent.</summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		internal Transform(GameObject owner) { gameObject = owner; }

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public void LookAt(Transform target)
		{
			Vector3 direction = target.position - position;
			if (direction.magnitude > 1e-6f) rotation = Quaternion.LookRotation(direction);
		}
	}
}
