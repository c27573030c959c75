// Stand-in for Unity's player loop (Unity can't be had here): messages, coroutines, time, scenes,
// input, application, PlayerPrefs and the console. No renderer, no audio, no network.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine {
	internal static class Engine {
		internal static readonly List<GameObject> objetos = new List<GameObject>();
		internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		static readonly List<Rutina> rutinas = new List<Rutina>();
		static readonly Dictionary<Object, float> aDestruir = new Dictionary<Object, float>();
		internal static readonly Dictionary<string, Action> escenas = new Dictionary<string, Action>();
		internal static string escena = "";
		static string cargaPendiente;
		static AsyncOperation cargaAsync;
		internal static int frame;
		internal static float inicioNivel;
		internal static bool salir;

		internal static void Reset() {
			objetos.Clear(); scripts.Clear(); rutinas.Clear(); aDestruir.Clear(); escenas.Clear();
			escena = ""; cargaPendiente = null; cargaAsync = null; frame = 0; inicioNivel = 0; salir = false;
			Time.Reset();
			Physics.Limpia();
			PlayerPrefs.cargado = null;
		}

		// Unity starts a new component's list, array and string fields empty, never null.
		internal static void Serializados(Component c) {
			// Only public fields get empty values here, while Unity also serializes private fields
			// marked SerializeField.
			for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component) && t != null; t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
					if (f.GetValue(c) != null) continue;
					if (f.FieldType == typeof(string)) f.SetValue(c, "");
					else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
					else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
				}
			}
		}

		internal static void Registra(MonoBehaviour mb, bool despertar) {
			mb.despierto = mb.iniciado = false;
			if (mb.gameObject.EsAsset) return;
			scripts.Add(mb);
			if (despertar) Despierta();
		}

		static bool Vivo(MonoBehaviour mb) => !mb.destroyed && mb.gameObject.activeInHierarchy && !mb.gameObject.EsAsset;

		static void Despierta() {
			foreach (MonoBehaviour mb in scripts.ToList())
				if (!mb.despierto && Vivo(mb)) { mb.despierto = true; Mensaje(mb, "Awake"); }
		}

		static readonly Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo>();
		static MethodInfo Metodo(Type t, string nombre) {
			if (metodos.TryGetValue((t, nombre), out MethodInfo m)) return m;
			for (Type b = t; m == null && b != null; b = b.BaseType)
				m = b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == nombre && x.GetParameters().Length <= 1);
			return metodos[(t, nombre)] = m;
		}

		internal static void Mensaje(MonoBehaviour mb, string nombre, object arg = null) {
			MethodInfo m = Metodo(mb.GetType(), nombre);
			if (m == null) return;
			try {
				m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				Error($"{mb.GetType().Name}.{nombre}: {e.InnerException}");
			}
		}

		internal static void Error(string texto) => Console.Error.WriteLine(texto);

		// Sends a message to every script on the object, as Unity does for physics messages.
		internal static void Envia(GameObject go, string nombre, object arg) {
			if (go.destroyed || !go.activeInHierarchy) return;
			foreach (MonoBehaviour mb in go.comps.OfType<MonoBehaviour>().ToList()) if (!mb.destroyed) Mensaje(mb, nombre, arg);
		}

		static void Todos(string nombre) {
			foreach (MonoBehaviour mb in scripts.ToList()) if (Vivo(mb) && mb.enabled && mb.iniciado) Mensaje(mb, nombre);
		}

		internal static void Paso(float dt) {
			frame++;
			Time.Avanza(dt);
			Input.InicioFrame();
			Despierta();
			foreach (MonoBehaviour mb in scripts.ToList())
				if (!mb.iniciado && mb.despierto && Vivo(mb) && mb.enabled) { mb.iniciado = true; Mensaje(mb, "Start"); }
			// FixedUpdate runs once per frame here, and only when time has moved. Unity runs it
			// zero or more times per frame at the fixed timestep.
			if (Time.deltaTime > 0) {
				Todos("FixedUpdate");
				Physics.Paso(Time.deltaTime);
			}
			Todos("Update");
			Rutinas(false);
			GUI.InicioPase();
			Todos("OnGUI");
			GUI.FinPase();
			Rutinas(true);
			Input.FinFrame();
			Destrucciones();
			Cargas();
		}

		// Coroutines
		class Rutina {
			public MonoBehaviour dueno;
			public Stack<IEnumerator> pila = new Stack<IEnumerator>();
			public object espera;
			public float hasta;
			public int frameEspera;
			public Coroutine co = new Coroutine();
		}

		internal static Coroutine Corrutina(MonoBehaviour mb, IEnumerator e) {
			Rutina r = new Rutina { dueno = mb };
			r.pila.Push(e);
			Avanza(r);
			if (!r.co.hecha) rutinas.Add(r);
			return r.co;
		}

		static void Avanza(Rutina r) {
			while (r.pila.Count > 0) {
				IEnumerator top = r.pila.Peek();
				bool mas;
				try { mas = top.MoveNext(); } catch (Exception e) { Error($"{r.dueno.GetType().Name} coroutine: {e}"); break; }
				if (!mas) { r.pila.Pop(); continue; }
				if (top.Current is IEnumerator anidada) { r.pila.Push(anidada); continue; }
				r.espera = top.Current;
				r.frameEspera = frame;
				if (r.espera is WaitForSeconds w) r.hasta = Time.time + w.segundos;
				return;
			}
			r.co.hecha = true;
		}

		static bool Lista(Rutina r, bool finFrame) => r.espera switch {
			WaitForEndOfFrame => finFrame,
			_ when finFrame => false,
			WaitForSeconds => Time.time >= r.hasta,
			AsyncOperation a => a.isDone,
			Coroutine c => c.hecha,
			_ => frame > r.frameEspera
		};

		static void Rutinas(bool finFrame) {
			foreach (Rutina r in rutinas.ToList()) {
				if (r.dueno.destroyed || !r.dueno.gameObject.activeInHierarchy) { r.co.hecha = true; continue; }
				if (Lista(r, finFrame)) Avanza(r);
			}
			rutinas.RemoveAll(r => r.co.hecha);
		}

		// Destroy and Instantiate
		internal static void Destroy(Object o, float t) {
			if (o is null || o.destroyed) return;
			float cuando = Time.time + t;
			if (!aDestruir.TryGetValue(o, out float antes) || cuando < antes) aDestruir[o] = cuando;
		}

		static void Destrucciones() {
			foreach (var par in aDestruir.Where(p => p.Value <= Time.time).ToList()) {
				aDestruir.Remove(par.Key);
				if (par.Key is GameObject go) Borra(go);
				else if (par.Key is Component c && !(c is Transform)) { c.destroyed = true; c.go.comps.Remove(c); scripts.Remove(c as MonoBehaviour); }
				else par.Key.destroyed = true;
			}
		}

		static void Borra(GameObject go) {
			if (go.destroyed) return;
			foreach (Transform h in go.transform.hijos.ToList()) Borra(h.gameObject);
			go.transform.parent?.hijos.Remove(go.transform);
			go.destroyed = true;
			foreach (Component c in go.comps) { c.destroyed = true; if (c is MonoBehaviour mb) scripts.Remove(mb); }
			objetos.Remove(go);
		}

		internal static GameObject Clone(GameObject original, Vector3 pos, Quaternion rot) {
			var mapa = new Dictionary<Object, Object>();
			GameObject clon = Copia(original, mapa);
			clon.name = original.name + "(Clone)";
			clon.transform.position = pos;
			clon.transform.rotation = rot;
			foreach (Component c in mapa.Values.OfType<Component>())
				for (Type t = c.GetType(); t != null; t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object v && mapa.TryGetValue(v, out Object nuevo)) f.SetValue(c, nuevo);
			foreach (MonoBehaviour mb in mapa.Values.OfType<MonoBehaviour>()) Registra(mb, false);
			Despierta();
			return clon;
		}

		static GameObject Copia(GameObject o, Dictionary<Object, Object> mapa) {
			GameObject g = new GameObject(o.name, false) { tag = o.tag, layer = o.layer, activo = o.activo };
			mapa[o] = g;
			mapa[o.transform] = g.transform;
			g.transform.localPosition = o.transform.localPosition;
			g.transform.localRotation = o.transform.localRotation;
			g.transform.localScale = o.transform.localScale;
			foreach (Component c in o.comps.Skip(1)) {
				Component n = (Component)c.Copia();
				n.go = g;
				g.comps.Add(n);
				mapa[c] = n;
			}
			foreach (Transform h in o.transform.hijos) {
				GameObject hg = Copia(h.gameObject, mapa);
				hg.transform.SetParent(g.transform);
				hg.transform.localPosition = h.localPosition;
				hg.transform.localRotation = h.localRotation;
			}
			return g;
		}

		// Scenes
		internal static void Carga(string nombre) {
			if (!escenas.TryGetValue(nombre, out Action construye)) {
				Error($"Scene '{nombre}' couldn't be loaded: it is not registered.");
				return;
			}
			foreach (GameObject go in objetos.ToList()) Borra(go);
			rutinas.Clear();
			aDestruir.Clear();
			Physics.Limpia();
			escena = nombre;
			inicioNivel = Time.time;
			construye();
			Despierta();
		}

		internal static void PideCarga(string nombre, AsyncOperation op) {
			cargaPendiente = nombre;
			cargaAsync = op;
		}

		static void Cargas() {
			if (cargaPendiente == null) return;
			if (cargaAsync != null) {
				cargaAsync.progress = 0.9f;
				if (!cargaAsync.allowSceneActivation) return;
				cargaAsync.progress = 1f;
				cargaAsync.isDone = true;
			}
			string nombre = cargaPendiente;
			cargaPendiente = null;
			cargaAsync = null;
			Carga(nombre);
		}
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction {
		internal float segundos;
		public WaitForSeconds(float seconds) { segundos = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public class AsyncOperation : YieldInstruction {
		public float progress { get; internal set; }
		/// <summary>
		/// isDone is internal here, but Unity's AsyncOperation exposes it publicly.
		/// </summary>
		internal bool isDone { get; set; }
		public bool allowSceneActivation { get; set; } = true;
	}

	public static class Time {
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float timeScale { get; set; } = 1f;
		public static float timeSinceLevelLoad => time - Engine.inicioNivel;
		internal static void Reset() { deltaTime = time = realtimeSinceStartup = 0; timeScale = 1f; }
		internal static void Avanza(float dt) {
			deltaTime = dt * timeScale;
			time += deltaTime;
			realtimeSinceStartup += dt;
		}
	}

	namespace SceneManagement {
		public struct Scene { public string name { get; internal set; } }
		public static class SceneManager {
			public static Scene GetActiveScene() => new Scene { name = Engine.escena };
			public static void LoadScene(string sceneName) => Engine.PideCarga(sceneName, null);
			public static AsyncOperation LoadSceneAsync(string sceneName) {
				AsyncOperation op = new AsyncOperation();
				Engine.PideCarga(sceneName, op);
				return op;
			}
		}
	}

	/// <summary>
	/// Only two key codes exist here, while Unity's KeyCode lists every key and button.
	/// </summary>
	public enum KeyCode { Escape, Menu }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		internal static readonly Dictionary<string, float> ejes = new Dictionary<string, float>();
		internal static readonly HashSet<string> botones = new HashSet<string>();
		internal static readonly List<KeyCode> pulsar = new List<KeyCode>();
		static readonly HashSet<KeyCode> sostenidas = new HashSet<KeyCode>(), arriba = new HashSet<KeyCode>();
		static List<KeyCode> soltar = new List<KeyCode>();
		internal static Vector2? clic, toque;
		internal static bool soltarToque;
		static bool ratonAbajo;
		static Touch? dedo;
		internal static string[] joysticks = new string[0];
		public static Vector3 mousePosition { get; private set; }

		internal static void Reset() {
			ejes.Clear(); botones.Clear(); pulsar.Clear(); sostenidas.Clear(); arriba.Clear(); soltar.Clear();
			clic = toque = null; soltarToque = ratonAbajo = false; dedo = null; joysticks = new string[0]; mousePosition = default;
		}

		internal static void InicioFrame() {
			foreach (KeyCode k in soltar) { sostenidas.Remove(k); arriba.Add(k); }
			soltar = pulsar.ToList();
			pulsar.Clear();
			foreach (KeyCode k in soltar) sostenidas.Add(k);
			if (clic is Vector2 c) {
				ratonAbajo = true;
				mousePosition = new Vector3(c.x, Screen.height - c.y, 0);
				GUI.clic = c;
				clic = null;
			}
			if (dedo is Touch t && t.phase == TouchPhase.Ended) dedo = null;
			if (soltarToque && dedo is Touch d) { d.phase = TouchPhase.Ended; dedo = d; soltarToque = false; toque = null; }
			else if (toque is Vector2 p) {
				Vector2 pos = new Vector2(p.x, Screen.height - p.y);
				TouchPhase fase = dedo == null ? TouchPhase.Began : dedo.Value.position.x == pos.x && dedo.Value.position.y == pos.y ? TouchPhase.Stationary : TouchPhase.Moved;
				dedo = new Touch { position = pos, phase = fase };
			}
		}

		internal static void FinFrame() {
			arriba.Clear();
			ratonAbajo = false;
		}

		public static float GetAxis(string axisName) => ejes.TryGetValue(axisName, out float v) ? v : 0f;
		public static bool GetButton(string buttonName) => botones.Contains(buttonName);
		public static bool GetKey(KeyCode key) => sostenidas.Contains(key);
		public static bool GetKeyUp(KeyCode key) => arriba.Contains(key);
		/// <summary>
		/// Only button 0 can ever read as down here, while Unity also reports the right and middle
		/// buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && ratonAbajo;
		public static int touchCount => dedo == null ? 0 : 1;
		/// <summary>
		/// The index is ignored and at most one finger exists. Unity's touchCount can exceed one,
		/// and GetTouch returns the touch at the given index.
		/// </summary>
		public static Touch GetTouch(int index) => dedo.Value;
		public static string[] GetJoystickNames() => joysticks;
	}

	public enum SystemLanguage { English, Spanish }
	public enum RuntimePlatform { Android, WebGLPlayer }

	public static class Application {
		public static string persistentDataPath { get; internal set; } = ".";
		public static SystemLanguage systemLanguage { get; internal set; }
		public static RuntimePlatform platform { get; internal set; }
		/// <summary>
		/// This only sets a flag that the host checks between frames, while a Unity player closes
		/// the application.
		/// </summary>
		public static void Quit() => Engine.salir = true;
	}

	public static class Screen {
		public static int width { get; internal set; } = 800;
		public static int height { get; internal set; } = 480;
		public static int sleepTimeout { get; set; }
	}
	public static class SleepTimeout { public const int NeverSleep = -1; }
	public enum AnisotropicFiltering { Disable }
	public static class QualitySettings {
		public static AnisotropicFiltering anisotropicFiltering { get; set; }
		public static int antiAliasing { get; set; }
	}

	public static class Debug {
		/// <summary>
		/// All three levels go to standard output, with warnings and errors only marked by a text
		/// prefix. Unity logs them as separate log types.
		/// </summary>
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	// Kept in a file in the data folder, as the player keeps them between runs.
	public static class PlayerPrefs {
		static Dictionary<string, JsonElement> valores;
		internal static string cargado;
		static string Archivo => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
		static Dictionary<string, JsonElement> Valores() {
			if (cargado != Archivo) {
				cargado = Archivo;
				valores = File.Exists(Archivo) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(Archivo)) : new Dictionary<string, JsonElement>();
			}
			return valores;
		}
		static void Pon(string key, object v) {
			Valores()[key] = JsonSerializer.SerializeToElement(v);
			// Each set rewrites the whole file at once, whereas Unity keeps changes in memory
			// until PlayerPrefs.Save or quitting.
			File.WriteAllText(Archivo, JsonSerializer.Serialize(valores));
		}
		public static int GetInt(string key, int defaultValue = 0) => Valores().TryGetValue(key, out JsonElement v) && v.TryGetInt32(out int i) ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0f) => Valores().TryGetValue(key, out JsonElement v) ? v.GetSingle() : defaultValue;
		public static void SetInt(string key, int value) => Pon(key, value);
		public static void SetFloat(string key, float value) => Pon(key, value);
	}

	// Hands on to System.Text.Json with public fields, building objects without their constructors as Unity does.
	public static class JsonUtility {
		static readonly JsonSerializerOptions opciones = new JsonSerializerOptions {
			IncludeFields = true,
			TypeInfoResolver = new DefaultJsonTypeInfoResolver {
				Modifiers = { t => { if (t.Kind == JsonTypeInfoKind.Object && t.CreateObject == null) t.CreateObject = () => RuntimeHelpers.GetUninitializedObject(t.Type); } }
			}
		};
		public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), opciones);
		public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, opciones);
	}
}
