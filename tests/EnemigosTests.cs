/*
 * Xunit tests for enemy and boss scripts, each in a fresh world from Escena. Nivel loads the map
 * and then the level; the test places objects with Pieza or Escenas.Obj, drives time with Host.Run
 * or Host.Step, and checks hit counts, tags, colliders, positions, or objects that Busca no longer
 * finds. Time moves only when the test drives Host, so the order of placing, moving and stepping
 * decides what each assertion sees.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class EnemigosTests : Escena {
	[Fact]
	public void J23_EnemigoPierdeGolpesConEnfriamientoYMuere() {
		Nivel();
		enemy en = Pieza<enemy>("enemigo", new Vector3(5, 1, 0));
		// The test later expects a "restos(Clone)" object to exist once the enemy is gone.
		en.avPart = Escenas.Efimero("restos", 2f);
		// With gravity off the enemy stays at y 1, in the path of the hit box.
		en.gameObject.AddComponent<Rigidbody>().useGravity = false;
		Transform golpe = Pieza<Renderer>("golpe", new Vector3(5, 1, 3), tag: "Damage").transform;
		// Golpea moves the Damage box off the enemy, waits espera, puts it back and steps once, so
		// each call makes one new overlap. The gap between overlaps is espera plus one step.
		void Golpea(float espera) {
			golpe.position = new Vector3(5, 1, 3);
			Host.Run(espera);
			golpe.position = new Vector3(5, 1, 0);
			Host.Step();
		}
		Golpea(0.1f);
		Assert.Equal(2, en.hits);
		// A second hit only 0.1 s later leaves hits at 2, so the cooldown outlasts that gap.
		Golpea(0.1f);
		Assert.Equal(2, en.hits);
		// Two hits 0.4 s apart both land, and one more step finds the enemy destroyed and its
		// remains spawned.
		Golpea(0.4f);
		Golpea(0.4f);
		Host.Step();
		Assert.Null(Busca("enemigo"));
		Assert.NotNull(Busca("restos(Clone)"));
	}

	[Fact]
	public void J24_AtacaConElPieYLuegoCamina() {
		Nivel();
		GameObject e = Escenas.Obj("atacante", new Vector3(5, 1, 0));
		GameObject pie = Escenas.Obj("pie", new Vector3(5, 1, 1), padre: e.transform);
		Collider col = Escenas.Caja(pie, Vector3.one, true);
		Animator an = Escenas.Obj("modelo", new Vector3(5, 1, 0), padre: e.transform).AddComponent<Animator>();
		// AqVaPie is set before any Host step runs the new script.
		e.AddComponent<enemyAttack>().AqVaPie = pie;
		Host.Run(0.1f);
		Assert.True(col.enabled);
		Assert.True(an.GetBool("Attack"));
		// After 3 s more, the foot collider is off, Walk is 1, and the attacker has moved forward
		// past z 0.3.
		Host.Run(3f);
		Assert.False(col.enabled);
		Assert.Equal(1f, an.GetFloat("Walk"));
		Assert.True(e.transform.position.z > 0.3f);
	}

	[Fact]
	public void J25_PatrullaIdaYVueltaOUnaVezAlChocar() {
		Nivel();
		// ida runs with its defaults and goes from its start toward puntoA, reaching about z 4
		// within 1 s.
		Patrol ida = Escenas.Obj("patrulla", new Vector3(-5, 1, 0)).AddComponent<Patrol>();
		ida.puntoA = new Vector3(-5, 1, 4);
		// trigger false gives the block a solid box for the hero to bump into. With patrulla and
		// estaActiva off and seMueve on, the test expects it to stay at x 0 until hit, then end
		// exactly on puntoA. Meanwhile ida has turned back to z 2–3.
		Patrol una = Pieza<Patrol>("bloque", new Vector3(0, 1, 2), trigger: false);
		una.patrulla = false;
		una.estaActiva = false;
		una.seMueve = true;
		una.puntoA = new Vector3(6, 1, 2);
		Host.Run(1f);
		Assert.InRange(ida.transform.position.z, 3.7f, 4.01f);
		Assert.Equal(0f, una.transform.position.x);
		Camina(0.4f);
		Host.Run(2f);
		Assert.Equal(new Vector3(6, 1, 2), una.transform.position);
		Assert.InRange(ida.transform.position.z, 2f, 3f);
	}

	[Fact]
	public void J26_SerpienteCambiaEtiquetaYColorPorFase() {
		Nivel();
		GameObject s = Pieza<SnakeBoss>("serpiente", new Vector3(5, 1, 0)).gameObject;
		Renderer r = s.AddComponent<Renderer>();
		// Starting white lets the test tell the red phase from the resting colour.
		r.material.color = Color.white;
		s.AddComponent<lookatSnake>();
		// The phases alternate: Enemy and red at 0.1 s, Untagged and white at 2.1 s, Enemy again
		// at 4.1 s.
		Host.Run(0.1f);
		Assert.Equal(("Enemy", Color.red), (s.tag, r.material.color));
		Host.Run(2f);
		Assert.Equal(("Untagged", Color.white), (s.tag, r.material.color));
		Host.Run(2f);
		Assert.Equal("Enemy", s.tag);
	}

	[Fact]
	public void J27_JefeDeLavaDisparaYElTanqueCae() {
		Nivel();
		GameObject tanque = Escenas.Obj("tanque", new Vector3(0, 1, 20), "LavaTank");
		lavaTank lt = Pieza<lavaTank>("nucleo", new Vector3(0, 1, 20));
		Escenas.Caja(lt.gameObject, new Vector3(8, 4, 8), true);
		// With livesTank 1, a single Damage hit on a fireball is enough for the test to expect the
		// tank gone and the boss body falling.
		lt.livesTank = 1;
		lt.lavTank = tanque.transform;
		Rigidbody cuerpo = Escenas.Obj("cuerpoJefe", new Vector3(0, 5, 20)).AddComponent<Rigidbody>();
		cuerpo.useGravity = false;
		lt.elBoss = cuerpo.transform;
		GameObject zona = Escenas.Obj("zonaJefe", new Vector3(0, 1, 10));
		Escenas.Caja(zona, new Vector3(30, 6, 30), true);
		boss b = zona.AddComponent<boss>();
		b.salida1 = Escenas.Obj("salida1", new Vector3(2, 1, 16)).transform;
		b.salida2 = Escenas.Obj("salida2", new Vector3(-2, 1, 16)).transform;
		// The fireball prefab has a trigger box, a Rigidbody without gravity and bolaFueg. The
		// boss spawns one clone per exit, so two clones exist after 0.5 s. The first one has
		// already moved from z 16 to below 15.5.
		GameObject bola = Host.Prefab("bola");
		Escenas.Caja(bola, Vector3.one, true);
		bola.AddComponent<Rigidbody>().useGravity = false;
		bola.AddComponent<bolaFueg>();
		b.bolaFuego = bola.transform;
		Host.Run(0.5f);
		GameObject[] bolas = Host.Objects.Where(g => g.name == "bola(Clone)").ToArray();
		Assert.Equal(2, bolas.Length);
		Assert.True(bolas[0].transform.position.z < 15.5f);
		Pieza<Renderer>("golpe", bolas[0].transform.position, tag: "Damage");
		Host.Step();
		Assert.Equal("Damage", bolas[0].tag);
		Host.Run(4f);
		Assert.Null(Busca("tanque"));
		Assert.True(cuerpo.useGravity);
		// Every ball must compare equal to null, that is, be destroyed, by the end.
		Assert.All(bolas, g => Assert.True(g == null));
	}

	[Fact]
	public void J28_CarroApuntaAlHeroeCercano() {
		Nivel();
		GameObject carro = Escenas.Obj("carro", new Vector3(10, 0, 0));
		bossCarroNavaja b = carro.AddComponent<bossCarroNavaja>();
		b.Torreta = Escenas.Obj("torreta", new Vector3(10, 2, 0), padre: carro.transform).transform;
		b.brazoI = Escenas.Obj("brazoI", new Vector3(9, 2, 0), padre: carro.transform).transform;
		b.brazoD = Escenas.Obj("brazoD", new Vector3(11, 2, 0), padre: carro.transform).transform;
		Host.Run(0.1f);
		Vector3 p = GameObject.FindGameObjectWithTag("Player").transform.position;
		// The turret must aim at the hero's x and z raised to height 5, within 0.01 of that
		// direction, while the left arm points mostly toward -x.
		Vector3 objetivo = (new Vector3(p.x, 5, p.z) - b.Torreta.position).normalized;
		Assert.True(Vector3.Distance(Frente(b.Torreta), objetivo) < 0.01f);
		Assert.True(Frente(b.brazoI).x < -0.5f);
	}
}
