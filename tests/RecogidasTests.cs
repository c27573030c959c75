/*
 * Tests pickups in a level scene. Each test builds the level with Nivel, places pickup pieces,
 * advances time with Camina or Host.Run, and then checks several results: counters and flags on
 * gamConScr, the hero's last sound clip, the analytics events and achievements that Host records,
 * and whether the pickup object is gone.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class RecogidasTests : Escena {
	[Fact]
	public void J18_TornilloCuentaConSonidoYSeAcerca() {
		gamConScr gc = Nivel();
		// The final assertion requires this magnet to end closer than 2.5 units to the hero once
		// the screw has been taken.
		acercaTor iman = Pieza<acercaTor>("iman", new Vector3(0, 1, 2.5f));
		Camina(0.7f);
		Assert.Equal(1, gc.curTor);
		Assert.Equal("tornillo", Heroe.auSou.clip.name);
		Assert.Null(Busca("tornillo"));
		Assert.True(Vector3.Distance(iman.transform.position, Heroe.transform.position) < 2.5f);
	}

	[Fact]
	public void J19_BarrilSumaYEnviaEvento() {
		gamConScr gc = Nivel();
		Camina(1.4f);
		Assert.Equal(1, gc.barriles);
		Assert.True(gc.curBarril1);
		Assert.Contains("Pantalla 1 barril 1", Host.AnalyticsEvents);
		Assert.Null(Busca("barril"));
	}

	[Fact]
	public void J20_LlaveSuma() {
		gamConScr gc = Nivel();
		Camina(2f);
		Assert.Equal(1, gc.llaves);
		Assert.True(gc.curLlave1);
		Assert.Null(Busca("llave"));
	}

	[Fact]
	public void J21_VidaGolpeMaximoYVidas() {
		gamConScr gc = Nivel();
		gc.hits = 1;
		GameObject caja = Escenas.Obj("vida", new Vector3(0, 1, 2));
		// The heart is a child of the "vida" box, and the check below expects the whole box to be
		// gone after the pickup.
		Pieza<rellenaVida>("corazon", new Vector3(0, 1, 2)).transform.SetParent(caja.transform);
		Pieza<hitPointPermanent>("hitMax", new Vector3(0, 1, 3));
		Pieza<livesPowerUp>("vidas", new Vector3(0, 1, 5));
		// This second refill is expected to still exist after the walk.
		Pieza<rellenaVida>("lleno", new Vector3(0, 1, 6.5f));
		Camina(1.1f);
		Assert.Null(Busca("vida"));
		Assert.Equal((4, 4, 6), (gc.maxHit, gc.hits, gc.lives));
		Assert.True(gc.curHitMax);
		Assert.NotNull(Busca("lleno"));
		// Saving and reloading checks that a permanent hit-point pickup already taken is removed
		// on reload, with maxHit still at 4.
		gc.SavePantalla();
		Host.Load(Escenas.Nivel);
		Pieza<hitPointPermanent>("hitMax", new Vector3(0, 1, 3));
		Host.Run(0.5f);
		Assert.Null(Busca("hitMax"));
		Assert.Equal(4, Gc.maxHit);
	}

	[Fact]
	public void J22_CerebroMarcaElSecreto() {
		gamConScr gc = Nivel();
		Host.Run(2f);
		Pieza<brainPickup>("cerebro", new Vector3(0, 1, 2)).logro = ZALRIVO.GPGSIds.achievement_braaains;
		Camina(0.4f);
		Assert.True(gc.curSecreto);
		Assert.Equal(100.0, Host.Achievements[ZALRIVO.GPGSIds.achievement_braaains]);
		Assert.Contains("cerebro cogido en pantalla 1", Host.AnalyticsEvents);
		// The brain is checked as gone only after these further 2 seconds.
		Host.Run(2f);
		Assert.Null(Busca("cerebro"));
	}
}
