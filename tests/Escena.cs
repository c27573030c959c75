using System;
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a fresh world with its own data folder and the example's scenes.
public abstract class Escena : IDisposable {
	protected readonly string datos = Directory.CreateTempSubdirectory("zalrivo").FullName;
	/// <summary>
	/// Host and the engine keep static state, which is why this assembly turns off parallel test
	/// runs; each test gets a fresh world.
	/// </summary>
	protected Escena() { Host.Reset(datos); Escenas.Registra(); }
	/// <summary>
	/// Removes the save files the test wrote.
	/// </summary>
	public void Dispose() => Directory.Delete(datos, true);

	/// <summary>
	/// Throws a NullReferenceException if no active object has the tag.
	/// </summary>
	protected static T Con<T>(string tag) => GameObject.FindGameObjectWithTag(tag).GetComponent<T>();
	protected static gamConScr Gc => Con<gamConScr>("GameController");
	/// <summary>
	/// The Player-tagged object may be a child of the hero, so the search also walks up through the
	/// parents.
	/// </summary>
	protected static hero Heroe => GameObject.FindGameObjectWithTag("Player").GetComponentInParent<hero>();
	protected static GameObject Busca(string nombre) => Host.Objects.FirstOrDefault(g => g.name == nombre);
	protected static Vector3 Frente(Transform t) => t.rotation * new Vector3(0, 0, 1);
	protected static GuiItem Dibujo(string texto) => Host.Drawn.FirstOrDefault(d => d.Text == texto);
	protected static void Clic(float x, float y) {
		Host.Click(x, y);
		Host.Step();
	}
	protected static void Pulsa(string texto) {
		GuiItem d = Dibujo(texto);
		// Aims 5 units inside the item's corner as it was last drawn; throws if no item with that
		// text was drawn.
		Clic(d.Rect.x + 5, d.Rect.y + 5);
		Host.Step();
	}
	protected static void Tecla(KeyCode k) { Host.PressKey(k); Host.Step(); Host.Step(); }

	// The map writes the save that a level starts from, as in the game.
	protected static gamConScr Nivel() {
		Host.Load(Escenas.Mapa);
		Host.Step();
		Host.Load(Escenas.Nivel);
		Host.Run(0.5f);
		return Gc;
	}

	protected static void Camina(float segundos) {
		Host.SetAxis("Vertical", 1);
		Host.Run(segundos);
		Host.SetAxis("Vertical", 0);
	}

	// An object of the level with a box collider, as a scene would hold it.
	protected static T Pieza<T>(string nombre, Vector3 pos, bool trigger = true, string tag = "Untagged") where T : Component, new() {
		GameObject g = Escenas.Obj(nombre, pos, tag);
		Escenas.Caja(g, Vector3.one, trigger);
		return g.AddComponent<T>();
	}
}
