/*
 * Tests for the hero's movement, attack, items, damage, camera and on-screen controls, on Escena's
 * fresh world. Input goes through Host: Touch and Release for held touches, Clic for taps, SetAxis
 * and SetButton for axes and buttons, and SetJoysticks and SetPlatform for the device. Cuerpo is
 * the Player-tagged transform, which carries the Animator and facing. Heroe is the hero component
 * found from it or its parents, so the two can be different objects.
 */
using StandIn;
using UnityEngine;
using Xunit;

public class HeroeTests : Escena {
	static Transform Cuerpo => GameObject.FindGameObjectWithTag("Player").transform;
	/// <summary>
	/// Touch is held through Host.Run so the scripts see it on every frame of that span. The step
	/// after Release lets them see the release.
	/// </summary>
	static void Toca(float x, float y, float segundos) {
		Host.Touch(x, y);
		Host.Run(segundos);
		Host.Release();
		Host.Step();
	}

	[Fact]
	public void J10_CaminaCorreSaltaYCae() {
		Nivel();
		hero h = Heroe;
		Assert.True(h.tocSue);
		Camina(2f);
		// Two seconds of walking covers about 6.3–6.7 units per second along z.
		Assert.InRange(h.transform.position.z, 12.6f, 13.4f);
		Toca(790, 470, 0.1f);
		Host.Run(0.2f);
		Assert.True(h.transform.position.y > 2f);
		Assert.False(h.tocSue);
		// After a jump above y 2, the hero is grounded again within 2 s, back at y 1 ± 0.02.
		Host.Run(2f);
		Assert.True(h.tocSue);
		Assert.InRange(h.transform.position.y, 0.98f, 1.02f);
	}

	[Fact]
	public void J10_ConMandoOEnLaWebSaltaConJump() {
		Host.SetJoysticks("mando");
		Nivel();
		Host.SetButton("Jump", true);
		Host.Run(0.3f);
		Assert.True(Heroe.transform.position.y > 2f);
		Host.SetButton("Jump", false);
		// SetJoysticks with no names removes the pad. Nivel then reloads on WebGL, so the second
		// jump shows the Jump button works from the platform setting alone.
		Host.SetJoysticks();
		Host.SetPlatform(RuntimePlatform.WebGLPlayer);
		Nivel();
		Host.SetButton("Jump", true);
		Host.Run(0.3f);
		Assert.True(Heroe.transform.position.y > 2f);
	}

	[Fact]
	public void J11_AtaqueActivaElColliderMedioEnfriamiento() {
		Nivel();
		GameObject golpe = Escenas.Obj("golpe", new Vector3(0, 1, 1), padre: Heroe.transform);
		Collider c = Escenas.Caja(golpe, Vector3.one, true);
		golpe.AddComponent<ataque>();
		// One step lets ataque disable the collider and tag its object Damage before any attack.
		Host.Step();
		Assert.False(c.enabled);
		Assert.Equal("Damage", golpe.tag);
		Toca(790, 300, 0.2f);
		Assert.True(Heroe.ataMel);
		Assert.True(c.enabled);
		// The hit collider stays on only while the attack lasts and is off again within 1 s.
		Host.Run(1f);
		Assert.False(c.enabled);
	}

	[Fact]
	public void J12_ObjetoGastaUnCristal() {
		gamConScr gc = Nivel();
		Con<touchScript>("Joystick").showB3 = true;
		Toca(600, 450, 0.1f);
		// One touch on the third button leaves numCri at 9 and spawns an item0 clone.
		Assert.Equal(9, gc.numCri);
		Assert.NotNull(Busca("item0(Clone)"));
	}

	[Fact]
	public void J13_EnemigoQuitaUnGolpeYCaerMataYReaparece() {
		gamConScr gc = Nivel();
		hero h = Heroe;
		Pieza<Renderer>("enemigo", new Vector3(0, 1, 2), tag: "Enemy");
		Camina(0.3f);
		// Walking into the Enemy trigger drops hits to 2, sets shoDam, and places the "pow" marker
		// within 3 units of the hero.
		Assert.Equal(2, gc.hits);
		Assert.True(gc.shoDam);
		Assert.True(Vector3.Distance(Busca("pow").transform.position, h.transform.position) < 3f);
		// Moved far from the level, the hero is kaput after 1.3 s with hits at 1. 1.2 s later he
		// is back within 0.1 of posIni.
		h.transform.position = new Vector3(100, 1, 0);
		Host.Run(1.3f);
		Assert.True(h.kaput);
		Assert.Equal(1, gc.hits);
		Host.Run(1.2f);
		Assert.False(h.kaput);
		Assert.True(Vector3.Distance(h.transform.position, h.posIni) < 0.1f);
	}

	[Fact]
	public void J13_CamaraPlataformaYMuerte() {
		Nivel();
		hero h = Heroe;
		Pieza<Renderer>("camara1", new Vector3(0, 1, 1.5f), tag: "CameraHe1");
		Transform plat = Pieza<Renderer>("plataforma", new Vector3(0, 1, 3), tag: "SueloMovil").transform;
		Camina(0.45f);
		Assert.Equal(1, Con<alturaCamara>("CameraPosition").camPos);
		Assert.Equal(plat, h.transform.parent);
		// Without a step, moving the platform carries the hero, because the SueloMovil trigger
		// made the platform his parent.
		plat.position += new Vector3(5, 0, 0);
		Assert.InRange(h.transform.position.x, 4.9f, 5.1f);
		Pieza<Renderer>("muerte", Cuerpo.position, tag: "Dead");
		// A Dead trigger placed on the body kills at once and also resets the camera height to 0.
		Host.Step();
		Assert.True(h.kaput);
		Assert.Equal(0, Con<alturaCamara>("CameraPosition").camPos);
	}

	[Fact]
	public void J14_BotasYAlas() {
		Nivel();
		hero h = Heroe;
		Pieza<botasPowerUp>("botas", new Vector3(0, 1, 1.5f));
		Pieza<alasPowerUp>("alas", new Vector3(0, 1, 2.5f));
		Camina(0.4f);
		Assert.Null(Busca("botas"));
		// The boots enable the trail, powJump and a jumpTr of 20. One more second of walking then
		// covers 8.5–9.5 units, against about 6.5 in J10.
		Assert.True(h.traRen.gameObject.activeSelf);
		Assert.True(h.powJump);
		Assert.Equal(20f, h.jumpTr);
		float z = h.transform.position.z;
		Camina(1f);
		Assert.InRange(h.transform.position.z - z, 8.5f, 9.5f);
		Con<touchScript>("Joystick").showB3 = true;
		Escenas.Obj("desactiva", Vector3.zero).AddComponent<desactivaPowerUps>();
		// desactivaPowerUps takes effect within one step and hides the third button again.
		Host.Step();
		Assert.False(Con<touchScript>("Joystick").showB3);
	}

	[Fact]
	public void J15_JoystickBotonesYOpciones() {
		Nivel();
		touchScript joy = Con<touchScript>("Joystick");
		Host.Touch(200, 360);
		Host.Run(0.1f);
		// A touch at (200, 360) on the default pad reads as full right, and the release resets
		// facX to 0.
		Assert.Equal((1f, 0f), (joy.facX, joy.facY));
		Host.Release();
		Host.Step();
		Assert.Equal(0f, joy.facX);
		Clic(725, 125);
		Assert.Equal(1, Con<alturaCamara>("CameraPosition").camPos);
		Clic(330, 30);
		Assert.True(Gc.showQu);
		// Top layout (botTam 61, pad drawn from 30.5 to 213.5): the middle of each arrow; a corner of the red button
		// that the green one used to take, and the middle of the green.
		Host.Step();
		Pulsa("Options");
		Pulsa("Top");
		Clic(700, 20);
		joy.showB3 = true;
		// Each tuple pairs a touch point with the direction the top-layout pad must report.
		// Release and a step between points clear the previous reading.
		foreach ((float x, float y, float fx, float fy) in new[] { (122f, 61f, 0f, 1f), (122f, 183f, 0f, -1f), (61f, 122f, -1f, 0f), (183f, 122f, 1f, 0f) }) {
			Host.Touch(x, y);
			Host.Run(0.1f);
			Assert.Equal((fx, fy), (joy.facX, joy.facY));
			Host.Release();
			Host.Step();
		}
		Host.Touch(685, 100);
		Host.Run(0.1f);
		Assert.Equal((true, false), (joy.botUno, joy.botTre));
		Host.Touch(617, 64);
		Host.Run(0.1f);
		Assert.Equal((false, true), (joy.botUno, joy.botTre));
	}

	[Fact]
	public void J16_CuerpoGiraYAnimator() {
		Nivel();
		Host.SetAxis("Horizontal", 1);
		Host.Run(0.5f);
		Host.SetAxis("Horizontal", 0);
		// Half a second of Horizontal input turns the body to face +x.
		Assert.True(Frente(Cuerpo).x > 0.95f);
		Animator an = Cuerpo.GetComponent<Animator>();
		Assert.True(an.GetBool("OnGround"));
		Host.Touch(200, 360);
		Host.Run(0.1f);
		Assert.Equal(1f, an.GetFloat("Forward"));
		Host.Release();
		Pieza<enemy>("enemigo", Cuerpo.position + new Vector3(-3, 0, 0));
		Host.Run(0.5f);
		// With no input, the body turns toward an enemy 3 units to its -x side.
		Assert.True(Frente(Cuerpo).x < -0.9f);
		GameObject padre = Escenas.Obj("npc", new Vector3(50, 0, 0));
		GameObject npc = Escenas.Obj("npcCuerpo", new Vector3(50, 0, 0), padre: padre.transform);
		npc.AddComponent<Animator>();
		npc.AddComponent<primeraPantalla>();
		Host.Step();
		// primeraPantalla makes its Animator crouch. Once its parent drops to y -7, the parent
		// object is destroyed.
		Assert.True(npc.GetComponent<Animator>().GetBool("Crouch"));
		padre.transform.position = new Vector3(50, -7, 0);
		Host.Step();
		Assert.Null(Busca("npc"));
		Host.SetPlatform(RuntimePlatform.WebGLPlayer);
		Nivel();
		Host.SetAxis("Vertical", 1);
		Host.Step();
		// On WebGL, one step of the Vertical axis alone sets Forward to 1.
		Assert.Equal(1f, Cuerpo.GetComponent<Animator>().GetFloat("Forward"));
	}

	[Fact]
	public void J17_CamarasYAyudantesSiguenAlHeroe() {
		Nivel();
		Camina(0.5f);
		GameObject sigue = Escenas.Obj("sigue", Vector3.zero);
		sigue.AddComponent<followProta>();
		lookAt mira = Escenas.Obj("mira", new Vector3(10, 1, 0)).AddComponent<lookAt>();
		mira.mirarA = Cuerpo;
		Host.Step();
		Vector3 p = Cuerpo.position;
		// Each follower keeps a fixed offset from the body after one step. The camera mount sits
		// at +12 up and -6 back. The main camera is at height 4 and 5 back. followProta is 1.56
		// above. lookAt and both damage markers face their targets within 0.01.
		Assert.Equal(p + new Vector3(0, 12, -6), Con<alturaCamara>("CameraPosition").transform.position);
		Transform cam = Con<Camera>("MainCamera").transform;
		Assert.Equal(new Vector3(p.x, 4, p.z - 5), cam.position);
		Assert.Equal(p + new Vector3(0, 1.56f, 0), sigue.transform.position);
		Assert.True(Vector3.Distance(Frente(mira.transform), (p - mira.transform.position).normalized) < 0.01f);
		foreach (string n in new[] { "pow", "powHeroe" }) {
			Transform t = Busca(n).transform;
			Assert.True(Vector3.Distance(Frente(t), (cam.position - t.position).normalized) < 0.01f);
		}
	}

	[Fact]
	public void J17_SombraEnElSueloBajoElHeroe() {
		Nivel();
		Transform som = Busca("sombra").transform;
		// The shadow sits on the floor under the body at y 0.
		Assert.Equal(new Vector3(Cuerpo.position.x, 0, Cuerpo.position.z), som.position);
		Heroe.transform.position = new Vector3(100, 1, 0);
		Host.Step();
		// Once the hero is far away, the test expects the shadow parked at (500, 500, 0).
		Assert.Equal(new Vector3(500, 500, 0), som.position);
	}
}
