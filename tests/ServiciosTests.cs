/*
 * Tests platform services in a level scene: Google Play buttons, achievements unlocked by pickups,
 * by destruction, by barrel and key totals and by the screw count on the map, an ad button and the
 * FPS readout. Each test drives Host and then checks what Host records, such as drawn labels, the
 * Achievements map from id to progress and the count of ads shown.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class ServiciosTests : Escena {
	[Fact]
	public void J42_GooglePlayConectaYMuestraBotones() {
		Nivel();
		// The Leader button must not be drawn right after load; it is expected only after Host has
		// run for 2 seconds.
		Assert.Null(Dibujo("Leader"));
		Host.Run(2f);
		Assert.NotNull(Dibujo("Show"));
		Assert.NotNull(Dibujo("Leader"));
	}

	[Fact]
	public void J42_LogrosSeDesbloquean() {
		gamConScr gc = Nivel();
		Host.Run(2f);
		Pieza<consigueLogro>("logro", new Vector3(0, 1, 2)).elLogro = "A";
		// Two step pieces for "B" each have paso 2, so after walking, B's progress is expected at
		// 2 + 2 = 4.0, while the plain "A" piece gives 100.
		foreach (float z in new[] { 3f, 4f }) {
			consigueLogro paso = Pieza<consigueLogro>("logroPaso", new Vector3(0, 1, z));
			paso.elLogro = "B";
			paso.crece = true;
			paso.paso = 2;
		}
		GameObject objetivo = Escenas.Obj("objetivo", Vector3.zero);
		LogroPorDestruccion lpd = Escenas.Obj("lpd", Vector3.zero).AddComponent<LogroPorDestruccion>();
		lpd.ObjParaDestruir = objetivo;
		lpd.elLogro = "C";
		LogroTodosBarriles ltb = Escenas.Obj("ltb", Vector3.zero).AddComponent<LogroTodosBarriles>();
		ltb.logBar = "D";
		ltb.logLla = "E";
		Camina(0.5f);
		Assert.Equal((100.0, 4.0), (Host.Achievements["A"], Host.Achievements["B"]));
		Assert.False(Host.Achievements.ContainsKey("C"));
		Object.Destroy(objetivo);
		Host.Run(0.1f);
		Assert.True(Host.Achievements.ContainsKey("C"));
		// Adding barrels 1 to 5 is expected to unlock D alone; E stays locked until the five keys
		// below are added.
		for (int i = 1; i <= 5; i++) gc.sumaBar(i);
		Host.Step();
		Assert.Equal(new[] { "A", "B", "C", "D" }, Host.Achievements.Keys.OrderBy(k => k));
		for (int i = 1; i <= 5; i++) gc.sumaLLa(i);
		Host.Run(0.1f);
		Assert.True(Host.Achievements.ContainsKey("E"));
		// After 2 more seconds, the ltb object itself is expected to have been removed.
		Host.Run(2f);
		Assert.Null(Busca("ltb"));
		Host.Load(Escenas.Mapa);
		Escenas.Obj("logroTornillos", Vector3.zero).AddComponent<logroTornillos>().elLogro = "F";
		Host.Run(0.1f);
		Assert.False(Host.Achievements.ContainsKey("F"));
		// F is still locked after load, and setting curTor to 1001 on the map controller unlocks
		// it within one step.
		Con<MapScript>("GameController").curTor = 1001;
		Host.Step();
		Assert.True(Host.Achievements.ContainsKey("F"));
	}

	[Fact]
	public void J43_BotonPubliMuestraUnAnuncio() {
		Nivel();
		Escenas.Obj("publi", Vector3.zero).AddComponent<publiUnityADS>();
		Host.Run(0.1f);
		Pulsa("publi");
		Assert.Equal(1, Host.AdsShown);
	}

	[Fact]
	public void J44_FpsMuestraMilisegundosYFotogramas() {
		Nivel();
		Escenas.Obj("fpsVisible", Vector3.zero).AddComponent<FPSDisplay>();
		Host.Run(2f);
		// The expected label pairs 33.3 ms with 30 fps, since 1000 / 30 ≈ 33.3.
		Assert.Contains(Host.Drawn, d => d.Text == "33.3 ms (30 fps)");
	}
}
