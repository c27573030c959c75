// The stand-in's host side (Unity can't be had here): what the Unity player does around the scripts.
// The example and the tests drive the game through it: scenes built in code, frames, input, the GUI.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;

namespace StandIn {
	public class GuiItem {
		public string Kind, Text;
		public Rect Rect;
		public Texture Texture;
		public override string ToString() => $"{Kind} \"{Text}\" {Rect}";
	}

	public static class Host {
		// A fresh world: no scene, time at 0, no input, services signed out, data kept in dataPath.
		public static void Reset(string dataPath) {
			Engine.Reset();
			Input.Reset();
			GUI.Reset();
			Social.Reset();
			Advertisement.Reset();
			Analytics.eventos.Clear();
			AudioListener.volume = 1f;
			Application.persistentDataPath = dataPath;
			Application.systemLanguage = SystemLanguage.English;
			Application.platform = RuntimePlatform.Android;
			SetScreen(800, 480);
		}
		public static void Scene(string name, Action build) => Engine.escenas[name] = build;
		public static void Load(string name) => Engine.Carga(name);
		public static string ActiveScene => Engine.escena;
		public static IReadOnlyList<GameObject> Objects => Engine.objetos;
		// An object that is not in the scene: the original that Instantiate clones, as a prefab.
		public static GameObject Prefab(string name) => new GameObject(name, true);
		public static void Step(float dt = 1f / 30f) => Engine.Paso(dt);
		public static void Run(float seconds, float dt = 1f / 30f) {
			for (float t = 0; t < seconds - dt / 2 && !Engine.salir; t += dt) Engine.Paso(dt);
		}
		public static bool QuitRequested => Engine.salir;

		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
		public static void SetLanguage(SystemLanguage language) => Application.systemLanguage = language;
		public static void SetPlatform(RuntimePlatform platform) => Application.platform = platform;

		// Input: GUI coordinates from the top left; mouse and touch see them from the bottom left.
		public static void SetAxis(string name, float value) => Input.ejes[name] = value;
		public static void SetButton(string name, bool held) { if (held) Input.botones.Add(name); else Input.botones.Remove(name); }
		public static void SetJoysticks(params string[] names) => Input.joysticks = names;
		public static void PressKey(KeyCode key) => Input.pulsar.Add(key);
		public static void Click(float x, float y) => Input.clic = new Vector2(x, y);
		public static void Touch(float x, float y) => Input.toque = new Vector2(x, y);
		public static void Release() => Input.soltarToque = true;

		public static IReadOnlyList<GuiItem> Drawn => GUI.dibujado;

		// What the services kept.
		public static IReadOnlyDictionary<string, double> Achievements => Social.logros;
		public static IReadOnlyList<(string board, long score)> Scores => Social.puntuaciones;
		public static int AdsShown => Advertisement.mostrados;
		public static IReadOnlyList<string> AnalyticsEvents => Analytics.eventos;
	}
}
