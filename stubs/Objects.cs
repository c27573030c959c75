// Stand-in for Unity's object model (Unity can't be had here): objects, components, transforms and
// the placeholders that only hold values. Written from how the game's scripts call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		string nombre = "";
		public virtual string name { get => nombre; set => nombre = value; }
		static bool Nulo(Object o) => o is null || o.destroyed;
		public static bool operator ==(Object a, Object b) => Nulo(a) || Nulo(b) ? Nulo(a) && Nulo(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Nulo(o);
		public override bool Equals(object o) => o is Object u ? this == u : o is null && destroyed;
		public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		internal Object Copia() => (Object)MemberwiseClone();
		public static void Destroy(Object obj) => Engine.Destroy(obj, 0f);
		public static void Destroy(Object obj, float t) => Engine.Destroy(obj, t);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject go = original is GameObject g ? g : ((Component)(object)original).gameObject;
			GameObject clon = Engine.Clone(go, position, rotation);
			return original is GameObject ? (T)(object)clon : (T)(object)clon.comps[go.comps.IndexOf((Component)(object)original)];
		}
	}

	public sealed class GameObject : Object {
		public string tag { get; set; } = "Untagged";
		internal int layer;
		internal bool activo = true, asset;
		internal readonly List<Component> comps = new List<Component>();
		public Transform transform { get; }
		public GameObject gameObject => this;
		public GameObject(string name = "GameObject") : this(name, false) { }
		internal GameObject(string name, bool asset) {
			this.name = name;
			this.asset = asset;
			transform = new Transform { go = this };
			comps.Add(transform);
			if (!asset) Engine.objetos.Add(this);
		}
		internal bool EsAsset => asset || (transform.parent is not null && transform.parent.gameObject.EsAsset);
		public bool activeSelf => activo;
		internal bool activeInHierarchy => activo && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// This only sets the flag, so no OnEnable or OnDisable message is sent, and a first Awake
		/// waits for the next frame. Unity sends these messages at once.
		/// </summary>
		public void SetActive(bool value) => activo = value;
		public T AddComponent<T>() where T : Component, new() {
			T c = new T { go = this };
			Engine.Serializados(c);
			comps.Add(c);
			// Awake is deferred here until the next frame, clone or scene load, while Unity calls
			// Awake inside AddComponent on an active object.
			if (c is MonoBehaviour mb) Engine.Registra(mb, false);
			return c;
		}
		public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
		public Component GetComponent(string type) => comps.FirstOrDefault(c => c.GetType().Name == type);
		public T GetComponentInParent<T>() {
			for (Transform t = transform; t is not null; t = t.parent) {
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default;
		}
		/// <summary>
		/// Inactive objects are searched too, while Unity's GetComponentInChildren skips inactive
		/// objects by default.
		/// </summary>
		public T GetComponentInChildren<T>() {
			T c = GetComponent<T>();
			if (c != null) return c;
			foreach (Transform h in transform.hijos) {
				c = h.gameObject.GetComponentInChildren<T>();
				if (c != null) return c;
			}
			return default;
		}
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) =>
			Engine.objetos.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy && !g.EsAsset);
	}

	public class Component : Object {
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public string tag { get => go.tag; set => go.tag = value; }
		public override string name { get => go.name; set => go.name = value; }
		public bool CompareTag(string t) => go.tag == t;
		public T GetComponent<T>() => go.GetComponent<T>();
		public Component GetComponent(string type) => go.GetComponent(type);
		public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
		public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	public class Coroutine { internal bool hecha; }

	public class MonoBehaviour : Behaviour {
		internal bool despierto, iniciado;
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.Corrutina(this, routine);
		public Coroutine StartCoroutine(string methodName) {
			// A name with no matching method throws a NullReferenceException here, while Unity
			// only logs that the coroutine couldn't be started.
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return StartCoroutine((IEnumerator)m.Invoke(this, null));
		}
		public static void print(object message) => Debug.Log(message);
	}

	public enum Space { World, Self }

	public class Transform : Component {
		Vector3 lpos, lscale = Vector3.one;
		Quaternion lrot = Quaternion.identity;
		Transform padre;
		internal readonly List<Transform> hijos = new List<Transform>();
		public Transform parent { get => padre; set => SetParent(value); }
		/// <summary>
		/// World position and rotation are kept, but localScale is left as it was. Unity also
		/// adjusts localScale to keep the world scale.
		/// </summary>
		public void SetParent(Transform p) {
			Vector3 wp = position;
			Quaternion wr = rotation;
			padre?.hijos.Remove(this);
			padre = p;
			p?.hijos.Add(this);
			position = wp;
			rotation = wr;
		}
		internal Vector3 lossyScale => padre is null ? lscale : Vector3.Scale(padre.lossyScale, lscale);
		internal Vector3 localPosition { get => lpos; set => lpos = value; }
		internal Quaternion localRotation { get => lrot; set => lrot = value; }
		public Vector3 localScale { get => lscale; set => lscale = value; }
		public Vector3 position {
			get => padre is null ? lpos : padre.position + padre.rotation * Vector3.Scale(padre.lossyScale, lpos);
			set {
				if (padre is null) { lpos = value; return; }
				Vector3 s = padre.lossyScale, l = Quaternion.Inverse(padre.rotation) * (value - padre.position);
				lpos = new Vector3(s.x == 0 ? 0 : l.x / s.x, s.y == 0 ? 0 : l.y / s.y, s.z == 0 ? 0 : l.z / s.z);
			}
		}
		public Quaternion rotation {
			get => padre is null ? lrot : padre.rotation * lrot;
			set => lrot = padre is null ? value : Quaternion.Inverse(padre.rotation) * value;
		}
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z), Space.Self);
		public void Translate(Vector3 v, Space space) => position += space == Space.World ? v : rotation * v;
		public void Rotate(Vector3 euler) => lrot = lrot * Quaternion.Euler(euler);
		public void LookAt(Vector3 target) {
			if (target - position != Vector3.zero) rotation = Quaternion.LookRotation(target - position);
		}
	}

	// Placeholders that only hold values.
	public class Texture : Object { }
	public class Material : Object {
		public Texture mainTexture;
		public Color color = Color.white;
		readonly Dictionary<string, Vector2> desplazamientos = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string name, Vector2 offset) => desplazamientos[name] = offset;
		public Vector2 GetTextureOffset(string name) => desplazamientos.TryGetValue(name, out Vector2 v) ? v : default;
	}
	public class Renderer : Component {
		public bool enabled = true;
		Material mat;
		public Material material { get => mat ??= new Material(); set => mat = value; }
	}
	public class Light : Behaviour { public float intensity = 1f; }
	public class Animator : Behaviour {
		readonly Dictionary<string, object> valores = new Dictionary<string, object>();
		public void SetBool(string name, bool value) => valores[name] = value;
		public void SetFloat(string name, float value) => valores[name] = value;
		public bool GetBool(string name) => valores.TryGetValue(name, out object v) && (bool)v;
		public float GetFloat(string name) => valores.TryGetValue(name, out object v) ? (float)v : 0f;
	}
	public class AudioClip : Object { }
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f;
		public bool mute;
		public int timeSamples;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying never turns false here, while in Unity it does once a non-looping clip ends.
		/// </summary>
		public void Play() { isPlaying = true; timeSamples = 0; }
	}
	public static class AudioListener { public static float volume = 1f; }
	public class GUIStyleState { public Color textColor = Color.white; }
	public enum TextAnchor { UpperLeft }
	public class GUIStyle {
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
	}
	public class GUISkin : Object { public GUIStyle label = new GUIStyle(); }
}
