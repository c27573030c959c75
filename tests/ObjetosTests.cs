/*
 * Tests for level objects: falling platforms, bridges, growth, forces, doors, timers, destroyers,
 * checkpoints, story text, music and scrolling textures. Each builds its object on a fresh level
 * from Nivel and usually sets it off by walking the hero into its box with Camina. It then runs
 * time forward and checks positions, active flags, colliders, drawn text or audio state.
 */
using StandIn;
using UnityEngine;
using Xunit;

public class ObjetosTests : Escena {
	[Fact]
	public void J29_PlataformaCaeYVuelve() {
		Nivel();
		fallingPlatform fp = Pieza<fallingPlatform>("cae", new Vector3(0, 1, 2.5f));
		GameObject losa = Escenas.Obj("losa", new Vector3(0, 1, 2.5f), padre: fp.transform);
		Collider col = Escenas.Caja(losa, new Vector3(2, 0.2f, 2), true);
		losa.AddComponent<Renderer>();
		fp.laPlataforma = losa.transform;
		// The walk reaches the trigger at z 2.5. 1.8 s later the platform has dropped below y 0.8,
		// and 0.5 s after that the slab's collider is off. After 0.8 s more the platform is back
		// at its start with the collider on.
		Camina(0.6f);
		Host.Run(1.8f);
		Assert.True(fp.transform.position.y < 0.8f);
		Host.Run(0.5f);
		Assert.False(col.enabled);
		Host.Run(0.8f);
		Assert.Equal(new Vector3(0, 1, 2.5f), fp.transform.position);
		Assert.True(col.enabled);
	}

	[Fact]
	public void J30_PuenteSeMuestraUnTiempo() {
		Nivel();
		creaPuente cp = Pieza<creaPuente>("interruptor", new Vector3(0, 1, 3));
		cp.objetoCreado = Escenas.Obj("puente", new Vector3(0, 0, 6)).transform;
		cp.cd = 2f;
		Host.Step();
		// Two steps hide the bridge before the hero arrives.
		Host.Step();
		Assert.False(cp.objetoCreado.gameObject.activeSelf);
		Camina(0.2f);
		Host.Run(1f);
		Assert.True(cp.objetoCreado.gameObject.activeSelf);
		// With cd at 2, the bridge is still up 1.2 s after the walk starts and down again by 2.7
		// s.
		Host.Run(1.5f);
		Assert.False(cp.objetoCreado.gameObject.activeSelf);
	}

	[Fact]
	public void J31_CreceHastaSuMaximo() {
		Nivel();
		creceScr c = Escenas.Obj("crece", new Vector3(5, 0, 0)).AddComponent<creceScr>();
		Host.Run(0.5f);
		float tam = c.transform.localScale.x;
		Assert.InRange(tam, 0.5f, 0.7f);
		// Scale is 0.5–0.7 at 0.5 s. It stops changing between 1.5 s and 2.5 s, settling within
		// 0.9–1.
		Host.Run(1f);
		tam = c.transform.localScale.x;
		Host.Run(1f);
		Assert.Equal(tam, c.transform.localScale.x);
		Assert.InRange(tam, 0.9f, 1f);
	}

	[Fact]
	public void J32_FuerzasEmpujanCuerposRigidos() {
		Nivel();
		constantForceApply zona = Pieza<constantForceApply>("zona", new Vector3(10, 1, 0));
		Escenas.Caja(zona.gameObject, new Vector3(10, 4, 10), true);
		zona.fuerzaX = 10;
		Rigidbody caja = Pieza<Rigidbody>("caja", new Vector3(10, 1, 0), trigger: false);
		caja.useGravity = false;
		ZonaViento viento = Pieza<ZonaViento>("viento", new Vector3(0, 1, 0));
		viento.dirVie = new Vector3(0, 0, 1);
		viento.fueVie = 20;
		Host.Run(1f);
		// A fuerzaX of 10 pushes the box more than 3 units along x in one second. The wind zone on
		// the hero pushes him past z 1 over the same second.
		Assert.True(caja.transform.position.x > 13f);
		Assert.True(Heroe.transform.position.z > 1f);
		// Out of the zone, the floor's friction stops him, still on the floor.
		Host.Run(0.5f);
		float z = Heroe.transform.position.z;
		Host.Run(0.5f);
		// Exact equality means no drift at all between the two readings.
		Assert.Equal(z, Heroe.transform.position.z);
		Assert.InRange(Heroe.transform.position.y, 0.98f, 1.02f);
	}

	[Fact]
	public void J33_EstallidoLanzaLaPuerta() {
		Nivel();
		GameObject puerta = Escenas.Obj("puerta", new Vector3(5, 1, 5));
		puerta.AddComponent<Rigidbody>().useGravity = false;
		Pieza<estallido>("mecha", new Vector3(0, 1, 2)).aVPuerta = puerta;
		Camina(0.4f);
		Assert.Null(Busca("mecha"));
		// The fuse is consumed on contact, and the door is thrown from z 5 to below 4.
		Assert.True(puerta.transform.position.z < 4f);
	}

	[Fact]
	public void J34_PuertaSeAbreConSuLlave() {
		Nivel();
		Transform llave = Pieza<llaveApert>("llaveApert", new Vector3(0, 1, 3)).transform;
		Pieza<PuertaApert>("puerta1", new Vector3(0, 1, 1.5f)).aVLlave = llave;
		Pieza<PuertaApert>("puerta2", new Vector3(0, 1, 4.5f)).aVLlave = llave;
		// Walking 0.7 s passes puerta1 at z 1.5 before the key at z 3, so it stays closed. It
		// reaches puerta2 at z 4.5 after taking the key, so that door is removed.
		Camina(0.7f);
		Assert.NotNull(Busca("puerta1"));
		Assert.Null(Busca("llaveApert"));
		Assert.Null(Busca("puerta2"));
	}

	[Fact]
	public void J35_ParpadeaSegunSusTiempos() {
		Nivel();
		onOff o = Escenas.Obj("parpadeo", Vector3.zero).AddComponent<onOff>();
		o.aVObjeto = Escenas.Obj("luz", Vector3.zero).transform;
		o.timeShown = 1f;
		o.timeHidden = 0.5f;
		Host.Run(0.2f);
		Assert.True(o.aVObjeto.gameObject.activeSelf);
		// timeShown 1 and timeHidden 0.5 make the light shown at 0.2 s, hidden at 1.2 s, and shown
		// again at 1.7 s.
		Host.Run(1f);
		Assert.False(o.aVObjeto.gameObject.activeSelf);
		Host.Run(0.5f);
		Assert.True(o.aVObjeto.gameObject.activeSelf);
	}

	[Fact]
	public void J36_RotaYSeMueve() {
		Nivel();
		rotaScr r = Escenas.Obj("rota", Vector3.zero).AddComponent<rotaScr>();
		r.rotY = 90;
		bomba b = Escenas.Obj("bomba", new Vector3(5, 0, 0)).AddComponent<bomba>();
		b.movZ = 2f;
		Host.Step();
		Host.Run(1f);
		// rotY 90 turns the object a quarter turn in one second, facing +x. movZ 2 moves the bomb
		// about 2 units along z.
		Assert.True(Frente(r.transform).x > 0.99f);
		Assert.InRange(b.transform.position.z, 1.9f, 2.1f);
	}

	[Fact]
	public void J37_ObjetosQueSeDestruyen() {
		Nivel();
		Escenas.Obj("temporal", Vector3.zero).AddComponent<destroy>().destrucTime = 0.5f;
		Pieza<trigerDestroy>("rompible", new Vector3(10, 1, 0));
		Pieza<Rigidbody>("golpe", new Vector3(10, 1, 0), tag: "Damage").useGravity = false;
		GameObject abuelo = Escenas.Obj("ragdoll", new Vector3(20, 0, 0));
		GameObject padre = Escenas.Obj("cadera", new Vector3(20, 0, 0), padre: abuelo.transform);
		Escenas.Obj("hueso", new Vector3(20, 0, 0), padre: padre.transform).AddComponent<ragdolDestroy>();
		Host.Run(0.3f);
		Assert.NotNull(Busca("temporal"));
		// The Damage box destroys the breakable at once, while the 0.5 s timer leaves "temporal"
		// for now.
		Assert.Null(Busca("rompible"));
		Assert.NotNull(Busca("ragdoll"));
		abuelo.transform.position = new Vector3(20, -31, 0);
		Host.Run(0.3f);
		Assert.Null(Busca("temporal"));
		// By 0.6 s the timer object is gone. The ragdoll's top object is removed once it has
		// fallen to y -31.
		Assert.Null(Busca("ragdoll"));
	}

	[Fact]
	public void J38_TeletransportadorGuardaElPuntoDeControl() {
		Nivel();
		teleporter t = Pieza<teleporter>("control", new Vector3(0, 1, 2));
		Renderer r = t.gameObject.AddComponent<Renderer>();
		r.enabled = false;
		t.usedTele = Escenas.Tex("usado");
		Camina(0.4f);
		// Touching the checkpoint moves posIni to its position, turns its renderer on and swaps in
		// the usedTele texture.
		Assert.Equal(new Vector3(0, 1, 2), Heroe.posIni);
		Assert.True(r.enabled);
		Assert.Equal(t.usedTele, r.material.mainTexture);
	}

	[Fact]
	public void J39_HistoriaHastaQueSeToca() {
		Nivel();
		historia h = Pieza<historia>("historia", new Vector3(0, 1, 0));
		h.elRoll = "Hola";
		h.laSkin = new GUISkin();
		Host.Run(0.2f);
		Assert.NotNull(Dibujo("Hola"));
		// The story text stays drawn until a click, and the click plus one step removes it.
		Clic(400, 300);
		Host.Step();
		Assert.Null(Dibujo("Hola"));
	}

	[Fact]
	public void J40_MusicaYCancionesConFundido() {
		Nivel();
		musica m = Escenas.Obj("musica", Vector3.zero).AddComponent<musica>();
		m.auSou = m.gameObject.AddComponent<AudioSource>();
		m.cancion = new AudioClip();
		AudioSource baseSong = Escenas.Obj("base", Vector3.zero, "BaseMusical").AddComponent<AudioSource>();
		canciones c = Pieza<canciones>("cancion", new Vector3(0, 1, 0));
		Escenas.Caja(c.gameObject, new Vector3(4, 4, 4), true);
		c.gameObject.AddComponent<AudioSource>();
		c.gameObject.AddComponent<Renderer>();
		c.muteBase = true;
		Host.Run(3.5f);
		Assert.Equal(m.cancion, m.auSou.clip);
		Assert.True(m.auSou.isPlaying);
		m.auSou.timeSamples = 100;
		Host.Step();
		// A timeSamples value set by hand survives the next step, so the clip is not restarted
		// once playing.
		Assert.Equal(100, m.auSou.timeSamples);
		// Inside the song zone the volume has faded to 0.85–0.95 and the base music is muted. Once
		// the hero is away, the song is muted and the base music plays again.
		Assert.InRange(c.m_MyAudioSource.volume, 0.85f, 0.95f);
		Assert.True(baseSong.mute);
		Heroe.transform.position = new Vector3(0, 1, 20);
		Host.Run(3.5f);
		Assert.True(c.m_MyAudioSource.mute);
		Assert.False(baseSong.mute);
	}

	[Fact]
	public void J41_TexturaSeDesplaza() {
		Nivel();
		ligthSpeed l = Escenas.Obj("hiperespacio", Vector3.zero).AddComponent<ligthSpeed>();
		l.gameObject.AddComponent<Renderer>();
		Host.Run(1f);
		Assert.True(l.rend.enabled);
		// The offset tracks Time.time times -0.5, to three decimals.
		Assert.Equal(Time.time * -0.5f, l.rend.material.GetTextureOffset("_MainTex").x, 3);
	}
}
