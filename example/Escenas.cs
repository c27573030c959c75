// The scenes, built in code as the Unity editor's scene files would hold them: the fewest objects that
// the scripts look up, with blank placeholder art. The host registers them by name.
using StandIn;
using UnityEngine;

/// <summary>
/// Each Crea method builds one scene when the host asks for it by the name Registra gave it.
/// Program loads Titulo first, so the other two are built only on a later load.
/// </summary>
public static class Escenas {
	public const string Titulo = "titulo", Mapa = "000", Nivel = "1";

	public static void Registra() {
		Host.Scene(Titulo, CreaTitulo);
		Host.Scene(Mapa, CreaMapa);
		Host.Scene(Nivel, CreaNivel);
	}

	/// <summary>
	/// Objects without a given tag get Unity's default tag, Untagged. pos is assigned to
	/// transform.position after parenting, so it is a world position even for a child: estela is
	/// given (0,1,0), the same point as heroe.
	/// </summary>
	public static GameObject Obj(string nombre, Vector3 pos, string tag = "Untagged", Transform padre = null) {
		GameObject g = new GameObject(nombre) { tag = tag };
		if (padre != null) g.transform.SetParent(padre);
		g.transform.position = pos;
		return g;
	}

	/// <summary>
	/// size is in the object's local units around its position. A trigger box only reports
	/// overlaps, while a solid one blocks and supports bodies.
	/// </summary>
	public static BoxCollider Caja(GameObject g, Vector3 tam, bool trigger) {
		BoxCollider c = g.AddComponent<BoxCollider>();
		c.size = tam;
		c.isTrigger = trigger;
		return c;
	}

	/// <summary>
	/// A texture carries only its name, which is the text GUI.DrawTexture records for it.
	/// </summary>
	public static Texture Tex(string nombre) => new Texture { name = nombre };
	/// <summary>
	/// Names run from nombre0 to nombre(n-1); for example, Texs("traje", 5) gives traje0 to traje4.
	/// </summary>
	static Texture[] Texs(string nombre, int n) {
		Texture[] t = new Texture[n];
		for (int i = 0; i < n; i++) t[i] = Tex(nombre + i);
		return t;
	}

	// A prefab that a script instantiates and that removes itself after a while.
	public static Transform Efimero(string nombre, float vida) {
		GameObject p = Host.Prefab(nombre);
		p.AddComponent<destroy>().destrucTime = vida;
		// The scripts hold prefabs in Transform fields, so the transform is returned rather than
		// the object.
		return p.transform;
	}

	static void CreaTitulo() {
		GameObject cam = Obj("Main Camera", new Vector3(0, 2, -10), "MainCamera");
		cam.AddComponent<Camera>();
		pantallaCinematica cin = cam.AddComponent<pantallaCinematica>();
		// The shots are separate objects at world positions, not children of the camera. tiempo
		// holds five rising values, 4 to 14, against these three shots.
		cin.nuePos = new[] { Obj("toma0", new Vector3(0, 2, -6)).transform, Obj("toma1", new Vector3(4, 3, -6)).transform, Obj("toma2", new Vector3(0, 5, -2)).transform };
		cin.tiempo = new[] { 4f, 5f, 9f, 10f, 14f };
		cin.curSpe = 1f;
		titulo tit = Obj("titulo", Vector3.zero).AddComponent<titulo>();
		tit.laSkin = new GUISkin();
		tit.laText = Tex("titulo");
		Obj("nave", new Vector3(0, 0, 0)).AddComponent<movNave>();
		Obj("capsula", new Vector3(0, 0, 0)).AddComponent<movCapsula>().nuePos = Obj("destinoCapsula", new Vector3(0, -3, 8)).transform;
		GameObject luz = Obj("luz", new Vector3(0, 4, 0));
		luz.AddComponent<Light>();
		luz.AddComponent<luces>();
		// ex and exN each get their own Efimero call for "explosion", both with a lifetime of 2.
		explosiones ex = Obj("explosiones", new Vector3(2, 0, 0)).AddComponent<explosiones>();
		ex.timeExp = 12f;
		ex.explos = Efimero("explosion", 2f);
		ex.fuego = Efimero("fuego", 2f);
		explosionNave exN = Obj("restosNave", Vector3.zero).AddComponent<explosionNave>();
		exN.explos = Efimero("explosion", 2f);
		exN.bolaFue = Efimero("bolaFuego", 2f);
	}

	static void CreaMapa() {
		GameObject cam = Obj("Main Camera", Vector3.zero, "MainCamera");
		Camera camara = cam.AddComponent<Camera>();
		Transform[] pos = new Transform[7];
		// There are seven positions: indices 0 to 5 lie 20 apart along x (0, 20, … 100), and index
		// 6 is at (0,0,5).
		for (int i = 0; i < 7; i++) pos[i] = Obj("posicion" + i, i == 6 ? new Vector3(0, 0, 5) : new Vector3(20 * i, 0, 0)).transform;
		GameObject p1 = Obj("1", new Vector3(-4.8f, 2.9f, 10)), p2 = Obj("2", new Vector3(4.8f, 2.9f, 10));
		// The planets get solid 2x2x2 boxes so Physics.Raycast can hit them. Planet 2 starts
		// inactive, and Physics skips colliders on inactive objects, so at first only planet 1 can
		// be hit.
		Caja(p1, new Vector3(2, 2, 2), false);
		Caja(p2, new Vector3(2, 2, 2), false);
		p2.SetActive(false);
		GameObject publi = Obj("publicidad", Vector3.zero);
		publi.AddComponent<CompraCristales>();
		MapScript map = Obj("mapa", Vector3.zero, "GameController").AddComponent<MapScript>();
		map.aVShop = Obj("tienda", Vector3.zero).transform;
		// The shop object gets the close button with a reference back to the map script it calls.
		map.aVShop.gameObject.AddComponent<CierraTienda>().mapa = map;
		map.laSkin = new GUISkin();
		map.mainCamera = camara;
		map.tiempoDesplazamiento = 2f;
		map.planetas = new[] { p1.transform, p2.transform };
		map.posiciones = pos;
		map.avLaPubl = publi.transform;
		map.texTor = Tex("tornillo"); map.texLla = Tex("llave"); map.texBar = Tex("barril"); map.texCri = Tex("cristal");
		// The map and the level share this setup.
		GooglePlay();
	}

	static void GooglePlay() {
		conectGooglePlay gp = Obj("googlePlay", Vector3.zero, "GooglePlayTag").AddComponent<conectGooglePlay>();
		gp.gpTxtr = Tex("googlePlay");
		gp.laSkin = new GUISkin();
	}

	static void CreaNivel() {
		gamConScr gc = Obj("gameController", Vector3.zero, "GameController").AddComponent<gamConScr>();
		gc.aVShop = Obj("tienda", Vector3.zero).transform;
		GameObject fps = Obj("fps", Vector3.zero);
		fps.AddComponent<FPSDisplay>();
		gc.fpsDisplay = fps.transform;
		gc.laSkin = new GUISkin();
		gc.texDan = Tex("dano"); gc.texTor = Tex("tornillo"); gc.texLla = Tex("llave"); gc.texBar = Tex("barril");
		gc.texCri = Tex("cristal"); gc.texCer = Tex("cerrar"); gc.CoLL = Tex("corazonLleno"); gc.CoVa = Tex("corazonVacio");
		gc.miniMap = Tex("miniMapa"); gc.texCar = Tex("cara");
		gc.texItem = Texs("item", 5);
		gc.texTraje = Texs("traje", 5);
		gc.paraLadder = ZALRIVO.GPGSIds.leaderboard_training_day;
		// The five values fall from 0.1 to -0.06 in steps of 0.04.
		gc.BvC = 0.1f; gc.BvM1 = 0.06f; gc.BvM2 = 0.02f; gc.BvM3 = -0.02f; gc.BvF = -0.06f;

		touchScript joy = Obj("joystick", Vector3.zero, "Joystick").AddComponent<touchScript>();
		joy.avSkinJoystick = new GUISkin();
		joy.texJoy = Tex("joy"); joy.texJoU = Tex("joyPulsado"); joy.texRoj = Tex("rojo"); joy.teRoPu = Tex("rojoPulsado");
		joy.texAzu = Tex("azul"); joy.teAzPu = Tex("azulPulsado"); joy.texVer = Tex("verde"); joy.teVePu = Tex("verdePulsado");
		joy.texOpc = Tex("opciones"); joy.texCam = Tex("camara");

		GameObject heroe = Obj("heroe", new Vector3(0, 1, 0));
		heroe.AddComponent<Rigidbody>();
		heroe.AddComponent<AudioSource>();
		// The box is on the child cuerpo, but the Rigidbody is on heroe. Physics finds the body
		// through attachedRigidbody, so the box moves with heroe, and trigger messages reach both
		// cuerpo and heroe.
		GameObject cuerpo = Obj("cuerpo", new Vector3(0, 1, 0), "Player", heroe.transform);
		cuerpo.AddComponent<Renderer>();
		cuerpo.AddComponent<Animator>();
		// cuerpo's box spans y 0 to 2. The floor's top is at y 0, so the hero starts touching it
		// and settles on it under gravity.
		Caja(cuerpo, new Vector3(1, 2, 1), false);
		cuerpo.AddComponent<MovimientoCorporal>();
		cuerpo.AddComponent<animaProta>();
		hero h = heroe.AddComponent<hero>();
		h.traRen = Obj("estela", new Vector3(0, 1, 0), padre: heroe.transform).transform;
		h.skiPro = cuerpo;
		h.objSal = Obj("salida", new Vector3(0, 1, 1.5f), padre: heroe.transform).transform;
		h.objIns = new Transform[5];
		// There are five item prefabs, item0 to item4, each with a lifetime of 3.
		for (int i = 0; i < 5; i++) h.objIns[i] = Efimero("item" + i, 3f);
		h.trajes = Texs("traje", 5);

		Obj("camaraPosicion", Vector3.zero, "CameraPosition").AddComponent<alturaCamara>();
		GameObject cam = Obj("Main Camera", new Vector3(0, 12, -6), "MainCamera");
		cam.AddComponent<Camera>();
		cam.AddComponent<camFol>();
		GameObject som = Obj("sombra", Vector3.zero, "Sombra");
		som.AddComponent<Renderer>();
		som.AddComponent<sombra>();
		// These are placed well away from the level's objects, which lie near the origin.
		Obj("pow", new Vector3(50, 50, 50), "PowParticula").AddComponent<PowHit>();
		Obj("powHeroe", new Vector3(100, 100, 100), "PowHeroe").AddComponent<PowHero>();

		// The floor spans x -20 to 20, y -1 to 0 and z -20 to 40, which covers the pickups at z 4,
		// 8 and 12.
		Caja(Obj("suelo", new Vector3(0, -0.5f, 10)), new Vector3(40, 1, 60), false);
		GameObject tor = Obj("tornillo", new Vector3(0, 1, 4));
		// pieza has no Rigidbody and neither does its parent. Its trigger therefore fires only
		// against a body such as the hero's, and Physics sends those messages to pieza itself,
		// where tornillo sits.
		Caja(Obj("pieza", new Vector3(0, 1, 4), padre: tor.transform), Vector3.one, true).gameObject.AddComponent<tornillo>().sonPik = new AudioClip { name = "tornillo" };
		GameObject bar = Obj("barril", new Vector3(0, 1, 8));
		Caja(bar, Vector3.one, true);
		// The barrel and key are trigger boxes on their own objects, each with numObj 1.
		bar.AddComponent<barrilLista>().numObj = 1;
		GameObject lla = Obj("llave", new Vector3(0, 1, 12));
		Caja(lla, Vector3.one, true);
		lla.AddComponent<llaveLista>().numObj = 1;
		GooglePlay();
	}
}

// The shop's close button, as the scene's UI button calls MapScript.CerrarTienda in the game.
public class CierraTienda : MonoBehaviour {
	public MapScript mapa;
	void OnGUI() {
		// The button sits in the top-right corner. It is 2/12 of the screen width wide and 1/12 of
		// it tall, using integer division. For a 1200-wide screen that gives x 1000, width 200 and
		// height 100.
		if (GUI.Button(new Rect(Screen.width - 2 * Screen.width / 12, 0, 2 * Screen.width / 12, Screen.width / 12), "Close")) mapa.CerrarTienda();
	}
}
