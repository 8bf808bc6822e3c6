// Stands in for the Unity engine, the host here, which is not rebuilt: its objects and components,
// with only the members that the scripts, the example and the tests call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		public override string ToString () { return name; }
	}

	public class GameObject : Object {
		public Transform transform;
		public bool activeSelf = true;
		internal List<Component> components = new List<Component> ();

		// A new object joins the loaded level, as it would in the engine's scene.
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public T AddComponent<T> () where T : Component, new() {
			var component = new T { gameObject = this, name = name };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public void SetActive (bool value) { activeSelf = value; }

		// Calls the method of that name on each behaviour of the object, as physics does with OnTriggerEnter.
		public void SendMessage (string methodName, object value) {
			foreach (var behaviour in components.OfType<MonoBehaviour> ())
				behaviour.Call (methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = new Quaternion (0, 0, 0, 1);
		public Vector3 localScale = new Vector3 (1, 1, 1);
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public class Renderer : Component {
		public Material material = new Material ();
	}

	public class Material : Object {
		public Color color;
		public Texture mainTexture;
	}

	public class Texture : Object {
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void StartCoroutine (IEnumerator routine) { Engine.Resume (routine); }

		// Scripts write their Start, Update and messages as private methods; the engine finds them by name.
		internal void Call (string method, params object[] args) {
			GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, args);
		}
	}
}
