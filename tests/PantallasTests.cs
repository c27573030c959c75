/*
 * Tests for the title, map, level menus, HUD and saving. Guardado reads savePant.sve from the
 * test's data folder with BinaryFormatter as a List<DatosPantalla>, so a test can check or rewrite
 * what the map and level saved. Screens are driven by Pulsa on drawn text and Clic at fixed
 * points. Host.ActiveScene, Host.Drawn, Host.Scores and Host.AdsShown report the outcome.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using StandIn;
using UnityEngine;
using Xunit;

public class PantallasTests : Escena {
	/// <summary>
	/// File.OpenRead throws if nothing has been saved yet, so callers must first run a scene that
	/// writes the file.
	/// </summary>
	List<DatosPantalla> Guardado() {
		using FileStream f = File.OpenRead(Path.Combine(datos, "savePant.sve"));
		return (List<DatosPantalla>)new BinaryFormatter().Deserialize(f);
	}

	[Fact]
	public void J1_TituloCargaElMapaAlPulsar() {
		Host.Load(Escenas.Titulo);
		Host.Run(14f);
		// "Press to Play" is not drawn at 14 s but is by 14.5 s, and the scene changes only when
		// it is pressed.
		Assert.Null(Dibujo("Press to Play"));
		Host.Run(0.5f);
		Assert.Equal(Escenas.Titulo, Host.ActiveScene);
		Pulsa("Press to Play");
		Assert.Equal(Escenas.Mapa, Host.ActiveScene);
	}

	[Fact]
	public void J2_CinematicaMueveCamaraNaveYExplota() {
		Host.Load(Escenas.Titulo);
		Transform cam = Con<Camera>("MainCamera").transform;
		Host.Run(3.9f);
		// The camera reaches toma0 by 3.9 s and toma1 by 8.9 s, when the light has changed. One
		// fire clone exists at 12.2 s. By 14.1 s the capsule is past z 7, restosNave is gone and
		// one fireball clone exists.
		Assert.True(Vector3.Distance(cam.position, Busca("toma0").transform.position) < 0.2f);
		Host.Run(5f);
		Assert.True(Vector3.Distance(cam.position, Busca("toma1").transform.position) < 1f);
		Assert.NotEqual(1f, Busca("luz").GetComponent<Light>().intensity);
		Host.Run(3.3f);
		Assert.Single(Host.Objects, g => g.name == "fuego(Clone)");
		Host.Run(1.9f);
		Assert.True(Busca("capsula").transform.position.z > 7f);
		Assert.Null(Busca("restosNave"));
		Assert.Single(Host.Objects, g => g.name == "bolaFuego(Clone)");
	}

	[Fact]
	public void J3_MapaNuevoGuardaYMuestraTotales() {
		Host.Load(Escenas.Mapa);
		Host.Step();
		List<DatosPantalla> g = Guardado();
		// A first map load writes 43 entries. The test marks entry 2 with barrels, a key and 7
		// screws, plus secrets in three entries, then reloads to check the four labels.
		Assert.Equal(43, g.Count);
		Assert.Equal((10, 3, 3), (g[41].tornillos, g[42].tornillos, g[40].tornillos));
		g[2].barril1 = g[2].barril2 = g[2].barril3 = g[2].llave1 = true;
		g[2].tornillos = 7;
		g[4].secreto = g[7].secreto = g[15].secreto = true;
		using (FileStream f = File.Create(Path.Combine(datos, "savePant.sve"))) new BinaryFormatter().Serialize(f, g);
		Host.Load(Escenas.Mapa);
		Host.Run(0.6f);
		string[] totales = Host.Drawn.Where(d => d.Kind == "Label").Select(d => d.Text).ToArray();
		Assert.Equal(new[] { "10", "3", "1", "7" }, totales);
		Assert.True(Busca("2").activeSelf);
		Assert.NotNull(Dibujo(" 5 "));
	}

	[Fact]
	public void J3_PlanetaAbreLanzamientoYCargaNivel() {
		Host.Load(Escenas.Mapa);
		Host.Run(0.5f);
		// A click at (200, 120) opens launch info. "Level 1 Go!" followed by "Launch" loads the
		// level.
		Clic(200, 120);
		Assert.NotNull(Dibujo("Level 1 Go!"));
		Assert.NotNull(Dibujo("Get all barrels"));
		Pulsa("Level 1 Go!");
		Host.Step();
		Pulsa("Launch");
		Assert.Equal(Escenas.Nivel, Host.ActiveScene);
	}

	[Fact]
	public void J3_TiendaYMenuDeSalida() {
		Host.Load(Escenas.Mapa);
		Host.Step();
		MapScript map = Con<MapScript>("GameController");
		Pulsa("Shop");
		Assert.True(map.aVShop.gameObject.activeSelf);
		// While the shop is open, the same planet click opens no launch panel.
		Clic(200, 120);
		Assert.Null(Dibujo("Level 1 Go!"));
		Pulsa("Close");
		Assert.False(map.aVShop.gameObject.activeSelf);
		Host.PressKey(KeyCode.Escape);
		Host.Step();
		Pulsa("Save and Quit");
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void J4_SinVidasElAnuncioDevuelveLasVidas() {
		Host.Load(Escenas.Mapa);
		Host.Step();
		MapScript map = Con<MapScript>("GameController");
		map.lives = 0;
		// Saving with 0 lives and reloading shows one ad, and entry 42 goes back to 3 screws so
		// the planets work again.
		map.SavePantallaMap();
		Host.Load(Escenas.Mapa);
		Host.Run(0.5f);
		Assert.Equal(1, Host.AdsShown);
		Assert.Equal(3, Guardado()[42].tornillos);
		Clic(200, 120);
		Assert.NotNull(Dibujo("Level 1 Go!"));
	}

	[Fact]
	public void J5_HudSegunLaDisposicion() {
		gamConScr gc = Nivel();
		Assert.Equal(120f, Dibujo("3").Rect.y);
		Assert.Equal(3, Host.Drawn.Count(d => d.Texture == gc.CoLL));
		Assert.Equal(3, Host.Drawn.Count(d => d.Texture == gc.CoVa));
		GuiItem tornillos() => Host.Drawn.First(d => d.Texture == gc.texTor);
		// The screw icon starts above the screen. TorPic slides it to y 40 within 0.6 s.
		Assert.True(tornillos().Rect.y < 0);
		gc.TorPic();
		Host.Run(0.6f);
		Assert.Equal(40f, tornillos().Rect.y);
		gc.hits = 2;
		PlayerPrefs.SetInt("touchPad", 1);
		Host.Step();
		// touchPad 1 moves the "3" label from y 120 to 432, and hits 2 leaves two CoLL icons.
		Assert.Equal(432f, Dibujo("3").Rect.y);
		Assert.Equal(2, Host.Drawn.Count(d => d.Texture == gc.CoLL));
	}

	[Fact]
	public void J6_MenuDePausaYOpciones() {
		gamConScr gc = Nivel();
		Tecla(KeyCode.Escape);
		Assert.NotNull(Dibujo("Main  menu"));
		Pulsa("Options");
		Pulsa("Top");
		// "Top" stores touchPad 1 and moves the pad, and "Large" stores a touchSize of 11.
		Assert.Equal(1, PlayerPrefs.GetInt("touchPad"));
		Assert.Equal(1, gc.avJoys.GetComponent<touchScript>().touPos);
		Pulsa("Large");
		Assert.Equal(11, PlayerPrefs.GetInt("touchSize"));
		Pulsa("FPS On");
		Assert.True(gc.fpsDisplay.gameObject.activeSelf);
		bool sonido = gc.sinSonido;
		Pulsa("Off/On");
		Assert.NotEqual(sonido, gc.sinSonido);
		Pulsa("Back");
		Pulsa("Cristals");
		Assert.True(gc.aVShop.gameObject.activeSelf);
		// Closing the shop from the pause menu also leaves showQu false.
		Clic(790, 10);
		Assert.False(gc.aVShop.gameObject.activeSelf);
		Assert.False(gc.showQu);
		Host.SetLanguage(SystemLanguage.Spanish);
		Tecla(KeyCode.Escape);
		Pulsa("Options");
		Assert.NotNull(Dibujo("Menu de opciones"));
	}

	[Fact]
	public void J6_SalirGuardaYCierra() {
		Nivel();
		// Quitting writes a full 43-entry save again even after the file is deleted. "Back"
		// returns from the confirm step to the main menu.
		File.Delete(Path.Combine(datos, "savePant.sve"));
		Tecla(KeyCode.Escape);
		Pulsa("Quit");
		Pulsa("Back");
		Assert.NotNull(Dibujo("Main  menu"));
		Pulsa("Quit");
		Pulsa("Quit");
		Assert.True(Host.QuitRequested);
		Assert.Equal(43, Guardado().Count);
	}

	[Fact]
	public void J6_ComprarYVestirTraje() {
		gamConScr gc = Nivel();
		gc.numCri = 15;
		Tecla(KeyCode.Escape);
		Pulsa("Items");
		// x = 1.55 × 800 / 6 + 5 ≈ 211.7. The first click spends all 15 crystals, sets entry 1's
		// secreto and zeroes entry 41's screws. The second click wears suit 1. A later
		// SavePantalla keeps secreto.
		Clic(1.55f * 800 / 6 + 5, 165);
		Assert.Equal(0, gc.numCri);
		Assert.True(Guardado()[1].secreto);
		Assert.Equal(0, Guardado()[41].tornillos);
		Clic(1.55f * 800 / 6 + 5, 165);
		Assert.Equal(1, gc.selecTraje);
		Assert.Equal("traje1", Heroe.elTraje.material.mainTexture.name);
		gc.SavePantalla();
		Assert.True(Guardado()[1].secreto);
	}

	[Fact]
	public void J7_FinDeNivelGuardaElRecordYPuntua() {
		gamConScr gc = Nivel();
		Host.Run(2f);
		// Five barrels give "Barriles:\t100" on the end screen. "End level" reports one score on
		// the training_day board, saves barril5 in entry 1, and returns to a map where the planet
		// no longer asks for barrels.
		for (int i = 1; i <= 5; i++) gc.sumaBar(i);
		Host.Step();
		Tecla(KeyCode.Escape);
		Pulsa("Quit");
		Pulsa("Map");
		Assert.NotNull(Dibujo("Barriles:\t100"));
		Assert.NotNull(Dibujo("Llaves:\t0"));
		Pulsa("Keep playing");
		Assert.False(gc.showEnd);
		gc.showEnd = true;
		Host.Step();
		Pulsa("End level");
		Host.Step();
		Assert.Equal(Escenas.Mapa, Host.ActiveScene);
		Assert.Equal(ZALRIVO.GPGSIds.leaderboard_training_day, Host.Scores.Single().board);
		Assert.True(Guardado()[1].barril5);
		Host.Run(0.6f);
		Assert.NotNull(Dibujo("5"));
		Clic(200, 120);
		Assert.Null(Dibujo("Get all barrels"));
	}

	[Fact]
	public void J8_SinGolpesMuereYSinVidasTerminaLaPartida() {
		gamConScr gc = Nivel();
		gc.hits = 0;
		Host.Step();
		Assert.True(Heroe.kaput);
		// Reaching zero hits kills the hero and trades one life for a full 3 hits. With 0 lives,
		// entry 42's screws are saved as 0, time stops and a click returns to the map.
		Assert.Equal((2, 3), (gc.lives, gc.hits));
		gc.lives = 0;
		Host.Step();
		Assert.Equal(0, Guardado()[42].tornillos);
		Assert.NotNull(Dibujo("Oh no! You ran out of lives!"));
		Assert.Equal(0f, Time.timeScale);
		Clic(400, 240);
		Assert.Equal(Escenas.Mapa, Host.ActiveScene);
	}

	[Fact]
	public void J8_NivelSinGuardarCreaUnGuardadoDe43() {
		Host.Load(Escenas.Nivel);
		Host.Step();
		// A level loaded with no save creates the 43 entries itself and starts with 3 lives.
		Assert.Equal(43, Guardado().Count);
		Host.Run(0.5f);
		Assert.Equal(3, Gc.lives);
	}

	[Fact]
	public void J9_GuardadoJsonConLaTeclaMenu() {
		SaveLoadTest Crea() {
			SaveLoadTest s = Escenas.Obj("guardado", Vector3.zero).AddComponent<SaveLoadTest>();
			// Crea builds a SaveLoadTest with three entries, on entry 2.
			for (int i = 0; i < 3; i++) s.listaPantallas.Add(new DatosPantalla(i, 0, 99999, false, false, false, false, false, false, false, false, false, false, false, false));
			s.curPantalla = 2;
			return s;
		}
		Host.Scene("2", () => { SaveLoadTest s = Crea(); s.curBarril3 = true; s.curTornillos = 7; });
		Host.Load("2");
		Tecla(KeyCode.Menu);
		Host.Scene("menu", () => Crea());
		Host.Load("menu");
		// The second builder for "2" sets neither field, so the values read back must come from
		// what the Menu key saved.
		Host.Scene("2", () => Crea());
		Host.Load("2");
		SaveLoadTest leido = Busca("guardado").GetComponent<SaveLoadTest>();
		Assert.True(leido.curBarril3);
		Assert.Equal(7, leido.curTornillos);
	}
}
