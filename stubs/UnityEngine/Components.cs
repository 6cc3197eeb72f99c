// Stand-in for the Unity engine's built-in components and assets (Transform, Camera, Rigidbody,
// colliders, renderers, AudioSource, CanvasGroup, meshes, materials, textures, sprites) as plain
// data: nothing is simulated, drawn or played.
using System.Collections.Generic;

namespace UnityEngine {

	public class Transform : Component {

		internal Transform Parent;
		internal List<Transform> Children = new List<Transform> ();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent { get { return Parent; } }

		public Vector3 position {
			get { return Parent == null ? localPosition : Parent.position + Parent.rotation * localPosition; }
			set { localPosition = Parent == null ? value : Quaternion.Inverse (Parent.rotation) * (value - Parent.position); }
		}

		public Quaternion rotation {
			get { return Parent == null ? localRotation : Parent.rotation * localRotation; }
			set { localRotation = Parent == null ? value : Quaternion.Inverse (Parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler (value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void SetParent (Transform parent) { SetParent (parent, true); }

		public void SetParent (Transform parent, bool worldPositionStays)
		{
			Vector3 Position = position;
			Quaternion Rotation = rotation;
			Parent?.Children.Remove (this);
			Parent = parent;
			parent?.Children.Add (this);
			if (worldPositionStays) {
				position = Position;
				rotation = Rotation;
			}
		}

		public void Translate (float x, float y, float z) { position += rotation * new Vector3 (x, y, z); }

		public void Rotate (float xAngle, float yAngle, float zAngle) { localRotation *= Quaternion.Euler (xAngle, yAngle, zAngle); }

		public void LookAt (Transform target) { rotation = Quaternion.LookRotation (target.position - position); }
	}

	public class Camera : Behaviour {

		/// <summary>
		/// The first active camera tagged "MainCamera".
		/// </summary>
		public static Camera main {
			get {
				foreach (GameObject G in Engine.Objects)
					if (G.tag == "MainCamera" && G.activeInHierarchy && G.GetComponent<Camera> ()) return G.GetComponent<Camera> ();
				return null;
			}
		}
	}

	public class Rigidbody : Component {

		public bool isKinematic;
		public bool useGravity = true;
		public Vector3 velocity;

		/// <summary>
		/// Kept as a change of velocity, for a mass of 1: no physics moves the body.
		/// </summary>
		public void AddForce (Vector3 force) { velocity += force; }
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = new Vector3 (1f, 1f, 1f);
	}

	public class SphereCollider : Collider {}

	/// <summary>
	/// What a collision hands to OnCollisionEnter; the host's part makes it.
	/// </summary>
	public class Collision {
		public GameObject gameObject;
	}

	public class Object_Asset : Object {
		public Object_Asset () { name = GetType ().Name; }
	}

	public class Mesh : Object_Asset {}
	public class Texture : Object_Asset {}
	public class Sprite : Object_Asset {}

	public class Material : Object_Asset {
		public Texture mainTexture;
	}

	public class MeshFilter : Component {
		public Mesh sharedMesh;
		public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material ();
	}

	public class MeshRenderer : Renderer {}
	public class TrailRenderer : Renderer {}

	public class AudioSource : Behaviour {
		public bool isPlaying;
		/// <summary>
		/// isPlaying stays true once Play is called, as nothing is played; in Unity it turns false
		/// when the clip ends.
		/// </summary>
		public void Play () { isPlaying = true; }
	}

	public class CanvasGroup : Component {
		public float alpha = 1f;
		public bool interactable = true;
	}

	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }
}
