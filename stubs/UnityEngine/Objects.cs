// Stand-in of the Unity engine's objects: GameObject, components, Transform and MonoBehaviour.
// Not Unity: only the members the game's scripts call; the player loop that runs them is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object obj)
		{
			return !ReferenceEquals(obj, null) && !obj.destroyed;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject root = target as GameObject ?? ((Component)target).gameObject;
			while (root.transform.parent != null)
			{
				root = root.transform.parent.gameObject;
			}
			root.kept = true;
		}

		public static void Destroy(Object target)
		{
			// Takes effect at once here, and a component leaves its object immediately; Unity
			// destroys objects at the end of the current frame.
			target.destroyed = true;
			Component component = target as Component;
			if (component != null)
			{
				component.gameObject.components.Remove(component);
			}
		}

		public override string ToString()
		{
			return name;
		}
	}

	public class Sprite : Object {}
	public class Texture : Object {}

	public class Material : Object
	{
		public Color color = Color.white;
		/// <summary>
		/// Does nothing in this stub; Unity stores the value on the material.
		/// </summary>
		public void SetFloat(string property, float value) {}
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Any string is accepted here; Unity throws when a tag is not defined.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool kept;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
			if (value)
			{
				Engine.WakeAll();
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
			{
				Engine.Call(behaviour, methodName, value == null ? new object[0] : new[] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>()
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
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, at = Time.time + time });
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		/// <summary>
		/// Plain world values: moving or turning a parent leaves its children in place in this
		/// stub, unlike Unity.
		/// </summary>
		public Vector3 position;
		public Vector3 eulerAngles;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Vector3 localPosition
		{
			get { return parent == null ? position : position - parent.position; }
			set { position = parent == null ? value : parent.position + value; }
		}

		public Quaternion rotation
		{
			get { return Quaternion.Euler(eulerAngles); }
			set { eulerAngles = value.eulerAngles; }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}

		public void Rotate(Vector3 angles, Space relativeTo = Space.Self)
		{
			rotation = relativeTo == Space.Self ? rotation * Quaternion.Euler(angles) : Quaternion.Euler(angles) * rotation;
		}
	}

	public class RectTransform : Transform {}

	public class TextMesh : Component
	{
		public string text = "";
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute {}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) {}
	}
}
