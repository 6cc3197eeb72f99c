// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour): plain C# objects in one static world (see Engine.cs), no native engine behind them.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	[AttributeUsage (AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute {}

	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspector : Attribute {}

	[AttributeUsage (AttributeTargets.Field)]
	public class HeaderAttribute : Attribute {
		public HeaderAttribute (string header) {}
	}

	public class Object {

		string Object_Name;
		internal bool Destroyed;

		public virtual string name { get { return Object_Name; } set { Object_Name = value; } }

		// As in Unity, a destroyed object tests false.
		public static implicit operator bool (Object O) { return O is not null && !O.Destroyed; }

		public override string ToString () { return name + " (" + GetType ().Name + ")"; }

		public static Object Instantiate (Object original)
		{
			// Only a GameObject can be copied here: any other Object fails the cast with
			// InvalidCastException, where Unity also clones a component's object and returns the
			// copied component.
			return Engine.Clone ((GameObject) original);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject Copy = Engine.Clone ((GameObject) original, false);
			Copy.transform.position = position;
			Copy.transform.rotation = rotation;
			Engine.Wake (Copy);
			return Copy;
		}

		public static void DestroyImmediate (Object obj) { Engine.Destroy (obj); }
		/// <summary>
		/// The flag is ignored; Unity refuses to destroy an asset unless it is true.
		/// </summary>
		public static void DestroyImmediate (Object obj, bool allowDestroyingAssets) { Engine.Destroy (obj); }

		public static void DontDestroyOnLoad (Object target)
		{
			((target as Component)?.gameObject ?? (GameObject) target).Kept = true;
		}

		public static T FindObjectOfType<T> () where T : class
		{
			foreach (GameObject G in Engine.Objects.ToArray ())
				if (G.activeInHierarchy)
					foreach (Component C in G.Components)
						if (C is T Found) return Found;
			return null;
		}
	}

	public sealed class GameObject : Object {

		internal List<Component> Components = new List<Component> ();
		internal bool Active = true;
		internal bool Kept;

		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			Attach (transform);
			Engine.Objects.Add (this);
		}

		public bool activeSelf { get { return Active; } }

		public bool activeInHierarchy {
			get { return Active && !Destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			Active = value;
			if (value) Engine.Wake (this);
		}

		internal void Attach (Component C)
		{
			C.gameObject = this;
			Components.Add (C);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T C = new T ();
			Attach (C);
			Engine.Wake (this);
			return C;
		}

		public T GetComponent<T> ()
		{
			foreach (Component C in Components)
				if (C is T Found) return Found;
			return default (T);
		}

		public T[] GetComponentsInChildren<T> ()
		{
			List<T> Found = new List<T> ();
			if (activeInHierarchy) {
				foreach (Component C in Components)
					if (C is T Match) Found.Add (Match);
				foreach (Transform Child in transform.Children)
					Found.AddRange (Child.gameObject.GetComponentsInChildren<T> ());
			}
			return Found.ToArray ();
		}

		/// <summary>
		/// Calls the named method, public or private, on every script of this object.
		/// </summary>
		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component C in Components.ToArray ())
				if (C is MonoBehaviour M && !M.Destroyed) Engine.Call (M, methodName, value);
		}

		public static GameObject Find (string name)
		{
			foreach (GameObject G in Engine.Objects)
				if (G.name == name && G.activeInHierarchy) return G;
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws a
		/// UnityException.
		/// </summary>
		public static GameObject FindWithTag (string tag)
		{
			foreach (GameObject G in Engine.Objects)
				if (G.tag == tag && G.activeInHierarchy) return G;
			return null;
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public T[] GetComponentsInChildren<T> () { return gameObject.GetComponentsInChildren<T> (); }
	}

	public class Behaviour : Component {
		/// <summary>
		/// A plain field here: setting it calls no OnEnable or OnDisable, as Unity's property does.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {

		internal bool Awoken;
		internal bool Started;

		public void Invoke (string methodName, float time)
		{
			Engine.Invokes.Add (new Engine.Pending_Invoke { Target = this, Method = methodName, Due = Time.time + time });
		}

		public void CancelInvoke (string methodName)
		{
			Engine.Invokes.RemoveAll (I => I.Target == this && I.Method == methodName);
		}

		public static void print (object message) { Debug.Log (message); }
	}
}
