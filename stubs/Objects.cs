// Stand-in for the Unity engine (UnityEngine): its objects, components and transforms, as far as the scripts call them.
// The engine is not rebuilt here; Engine.cs runs their lifecycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		internal bool gone;
		public virtual string name { get; set; }
		public static implicit operator bool(Object o) => o != null && !o.gone;

		/// <summary>
		/// Only a GameObject can be passed in this stub; a component throws an invalid cast. Unity
		/// instead clones the component's object and returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original) => Engine.Clone((GameObject)original, ((GameObject)original).transform.position);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone((GameObject)original, position); // nothing is drawn, so the rotation is not kept
		/// <summary>
		/// Destroy and DontDestroyOnLoad also accept only a GameObject here. Unity's Destroy, given
		/// a component, removes just that component.
		/// </summary>
		public static void Destroy(Object obj, float t = 0) => Engine.destroys.Add(((GameObject)obj, Time.time + t));
		public static void DontDestroyOnLoad(Object obj) => ((GameObject)obj).kept = true;
		public static T FindObjectOfType<T>() => Engine.Live().SelectMany(g => g.comps).OfType<T>().FirstOrDefault();
		public static Object[] FindObjectsOfType(Type type) {
			Component[] found = Engine.Live().SelectMany(g => g.comps).Where(type.IsInstanceOfType).ToArray();
			Array typed = Array.CreateInstance(type, found.Length);
			Array.Copy(found, typed, found.Length);
			return (Object[])typed;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> comps = new List<Component>();
		internal bool active = true, kept, asset;
		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.scene.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Deactivating an object sends no OnDisable in this stub, unlike Unity.
		/// </summary>
		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy && !asset && !Engine.building) Engine.Wake(this, true);
		}

		public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			comps.Add(c);
			if (activeInHierarchy && !asset && !Engine.building) Engine.Wake(this, false);
			return c;
		}

		public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			int received = comps.ToList().Count(c => Engine.Call(c, method, value));
			if (received == 0 && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + method + " has no receiver!");
		}

		/// <summary>
		/// The name is matched whole here, whereas Unity also reads a '/' in it as a path through
		/// the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.Live().FirstOrDefault(g => g.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live().Where(g => g.tag == tag).ToArray();
	}

	public class Component : Object {
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour {
		public void Invoke(string method, float time) => InvokeRepeating(method, time, 0);
		public void InvokeRepeating(string method, float time, float repeatRate) => Engine.invokes.Add(new Engine.Invocation { c = this, method = method, at = Time.time + time, every = repeatRate });
		public void CancelInvoke(string method) => Engine.invokes.RemoveAll(i => i.c == this && i.method == method);
		public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Routine { c = this, e = routine });
		public static void print(object message) => Debug.Log(message);
	}

	// position is the world position; a child keeps its offset from its parent (no rotation or scale)
	public class Transform : Component {
		internal Vector3 local;
		Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localEulerAngles;

		public Vector3 position {
			get => parentT == null ? local : parentT.position + local;
			set => local = parentT == null ? value : value - parentT.position;
		}

		public Transform parent {
			get => parentT;
			set {
				Vector3 p = position;
				parentT?.children.Remove(this);
				parentT = value;
				value?.children.Add(this);
				position = p;
			}
		}

		public int childCount => children.Count;
		public Transform GetChild(int i) => children[i];
		public Transform FindChild(string n) => children.FirstOrDefault(t => t.name == n);
		public void Translate(Vector3 v) => position += v;
		public void Rotate(float x, float y, float z) {
			Vector3 e = localEulerAngles + new Vector3(x, y, z);
			localEulerAngles = new Vector3(e.x % 360, e.y % 360, e.z % 360);
		}
	}
}
