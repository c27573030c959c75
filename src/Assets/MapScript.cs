/*
 * Runs the level-select map: it loads or creates the per-level save list, derives the map totals
 * from it, moves the camera between map positions, and opens the pick, shop, quit and launch
 * screens. Start loads the save list before anything reads it; Update then triggers doOnce, which
 * sums barrels, keys, crystals, lives and screws. A click on a numbered level object sets
 * launchScreen, and OnGUI draws that level's stats. Confirming calls loaLev, which loads the scene
 * in the background and waits for the Launch button. SavePantallaMap writes the crystal, lives and
 * hit counters into the last three list entries and saves the list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

public class MapScript : MonoBehaviour {
	
	public Transform aVShop;
	
	/// <summary>
	/// Every OnGUI call uses this skin, and the label font size on it is set to a twentieth of the
	/// screen height.
	/// </summary>
	public GUISkin laSkin;
	
	public Camera mainCamera;
	public float tiempoDesplazamiento;
	/// <summary>
	/// Escape cooldown in seconds. Escape is only accepted while it is exactly 0, so one long press
	/// cannot open and close the quit menu in the same moment.
	/// </summary>
	private float tiempoPuntual;
	
	private Transform objectHit;
	
	/// <summary>
	/// Guards doOnce so the totals are summed a single time, even though Update starts that
	/// coroutine every frame.
	/// </summary>
	private bool countOnce;
	public bool quitMenu, noMenu, sectorSecreto, noBarril;
	private bool launchScreen;
	
	private AsyncOperation async; 
	private bool sceneLoaded;	
	
	public int curTor, barriles, llaves;
	/// <summary>
	/// Index into posiciones that the camera eases toward. It is stored in PlayerPrefs under
	/// "laPosGu", and 6 is used while a level loads.
	/// </summary>
	public float numUno=-0.17f, numDos=0.17f;
	private int help;
	public Texture texTor, texLla, texBar, texCri;
	
	public float gloTim;
	/// <summary>
	/// Index of the clicked level, parsed from the hit object's name and used to index
	/// listaPantallas while the launch screen is shown.
	/// </summary>
	private int objNecPan;
	private string _savPa;
	public int numCri = 0, lives=3;
	
	public Transform avLaPubl;
	
	public Transform[] planetas;
	//--- Variables aquí para guardar ---
	public int curPantalla, curTornillos; 
	public float curTime;
	public bool curBarril1, curBarril2, curBarril3, curBarril4, curBarril5, 
	curLlave1, curLlave2, curLlave3, curLlave4, curLlave5, curSecreto, curHitMax;
	/// <summary>
	/// Entries 0 to 39 are levels. Entry 40 holds 3 plus the number of hitMax levels, entry 41 the
	/// crystal count and entry 42 the lives, each kept in the tornillos field.
	/// </summary>
	public List<DatosPantalla> listaPantallas;
	
	public int lapos;
	public Transform[] posiciones;
	
	public float distanciaPlaneta=-5;
	public float coolDown = 0.3f;

	public bool sinSonido;

	
	//--- Métodos de Unity ------
	void Awake(){
		// The path is set in Awake because Start reads it through LoadPantallaMap.
		_savPa = Application.persistentDataPath+"/savePant.sve";
		
		countOnce = true;
		Time.timeScale = 1;
	}
	
	void Start(){
		lapos = PlayerPrefs.GetInt("laPosGu", 0);
		
		
		sceneLoaded = false;
		quitMenu = false;
		launchScreen = false;
		noMenu = false;
		aVShop.gameObject.SetActive(false);
		
		// Must run before the "sinSonidos" read below: a first run with no save file sets that key
		// to 1, so sound starts on.
		LoadPantallaMap();
		
		StartCoroutine(LaterStart());
		
		Debug.Log(""+_savPa);
		
		// A value of 0, which is also the default for a missing key, mutes the game, and 1 turns
		// sound on.
		if(PlayerPrefs.GetInt("sinSonidos")==0){
			sinSonido = true;
		}
		if(PlayerPrefs.GetInt("sinSonidos")==1){
			sinSonido = false;
		}

		
		DiasConectados();
	}
	
	void DiasConectados(){
		long fecha=0;
		float dias = PlayerPrefs.GetFloat("fechaG");
		if(fecha==0){
			fecha = System.DateTime.Today.ToBinary();
			dias = fecha;
			PlayerPrefs.SetFloat("fechaG", fecha);
		}
		fecha = (long)dias;
		System.DateTime prevFech = System.DateTime.FromBinary(fecha);
		
		System.DateTime ahora = System.DateTime.Now;
		
		System.TimeSpan dif = ahora - prevFech;
		// The elapsed time since the stored date is compared with 23 hours, not a full day.
		System.TimeSpan dife = new System.TimeSpan(23, 00, 00);
		
		
		Debug.LogWarning("Hacer en OnGUI la pantalla agradeciendo el haber vuelto y regalar 3 cristales");
		if(dif > dife){
			PlayerPrefs.SetFloat("fechaG", fecha);
			Debug.LogWarning("ha pasado mas de 24 horas");

		}
	}
	
	IEnumerator LaterStart () {
        yield return new WaitForSeconds(0.5f);
		// Waits half a second so the loaded list is in place. The secret sector opens only when
		// levels 4, 7 and 15 all have their secreto flag set.
		if(listaPantallas[4].secreto && listaPantallas[7].secreto && listaPantallas[15].secreto){
			sectorSecreto = true;
		}
	}
	
	void Update () { 
		if(sinSonido){
			AudioListener.volume = 0f;
		}else{
			AudioListener.volume = 1f;	
		}
		// With no lives left, the ad component is called every frame and level clicks are blocked
		// below.
		if(lives < 1){
			avLaPubl.GetComponent<CompraCristales>().ShowAd2();
		}


		// Slerp by deltaTime times tiempoDesplazamiento eases the camera toward the target each
		// frame without ever snapping to it.
		mainCamera.transform.position = Vector3.Slerp(mainCamera.transform.position, posiciones[lapos].position, Time.deltaTime * tiempoDesplazamiento);


		
		
		StartCoroutine(doOnce());
		
		
		if(Input.GetKey(KeyCode.Escape) && tiempoPuntual == 0){
			tiempoPuntual = coolDown;
			quitMenu = true;
		}
		
		RaycastHit hit;
		Ray ray = mainCamera.ScreenPointToRay(Input.mousePosition);
		
		// Counts the cooldown down and clamps it at 0, because the Escape checks test for exact
		// zero.
		if(tiempoPuntual!=0){
			tiempoPuntual -= Time.deltaTime;
		}
		
		if(tiempoPuntual < 0){
			tiempoPuntual = 0;
			
		}
		if (Input.GetMouseButtonDown (0) && !noMenu && !launchScreen && lives > 0) {
			if(Physics.Raycast(ray, out hit)){
				objectHit = hit.transform;
				// Clickable level objects must be named with a plain integer, or Convert.ToInt32
				// throws.
				objNecPan = System.Convert.ToInt32(objectHit.name);
				launchScreen = true;
			}
		}
		// Planet i appears once barriles exceeds 2*i; for example, 3 barrels enable planets 0 and
		// 1. Nothing here hides a planet again.
		for(int i = 0; i < planetas.Length; i++){
			if(barriles > (2*i)){
				planetas[i].gameObject.SetActive(true);
			}
		}
	}
	
	void OnGUI () {
		GUI.skin = laSkin;
		laSkin.label.fontSize = Screen.height/20;
		if(noBarril && GUI.Button(new Rect(Screen.width/2-(1f*Screen.width/3), Screen.height-(8f*Screen.height/15), Screen.width/3, Screen.height/3), "Back")){
			noBarril = false;	
		}
		
		// Both language branches draw the same empty buttons; only the label text and the x offset
		// of the label differ.
		if(launchScreen){
			if(Application.systemLanguage != SystemLanguage.Spanish){
				if(GUI.Button(new Rect(Screen.width/2, Screen.height-(8f*Screen.height/15), Screen.width/3, Screen.height/3), "")){
					objNecPan = 0;
					launchScreen = false;

					// objNecPan is reset to 0 before this, so the level is passed by the object
					// name, which stays valid.
					StartCoroutine(loaLev(objectHit.name));
				}
				if(GUI.Button(new Rect(Screen.width/2-(1f*Screen.width/3), Screen.height-(8f*Screen.height/15), Screen.width/3, Screen.height/3), "")){
					objNecPan = 0;
					launchScreen = false;
				}
				GUI.contentColor = Color.blue;
				GUI.Label(new Rect(0.53f*Screen.width,0.6f*Screen.height,Screen.width/3, Screen.height/3), "Level "+objNecPan+" Go!");
				GUI.Label(new Rect(0.27f*Screen.width,0.6f*Screen.height,Screen.width/3, Screen.height/3), "Back");
				GUI.contentColor = Color.white;
				
			}
			if(Application.systemLanguage == SystemLanguage.Spanish){
				if(GUI.Button(new Rect(Screen.width/2, Screen.height-(8f*Screen.height/15), Screen.width/3, Screen.height/3), "")){
					objNecPan = 0;
					launchScreen = false;

					StartCoroutine(loaLev(objectHit.name));
				}
				if(GUI.Button(new Rect(Screen.width/2-(1f*Screen.width/3), Screen.height-(8f*Screen.height/15), Screen.width/3, Screen.height/3), "")){
					objNecPan = 0;
					launchScreen = false;
				}
				GUI.contentColor = Color.blue;
				GUI.Label(new Rect(0.52f*Screen.width,0.6f*Screen.height,Screen.width/3, Screen.height/3), "Nivel "+objNecPan+" voy!");
				GUI.Label(new Rect(0.27f*Screen.width,0.6f*Screen.height,Screen.width/3, Screen.height/3), "Atras");
				GUI.contentColor = Color.white;
				
			}
		}

		GUI.DrawTexture(new Rect(Screen.width-(1.5f*Screen.width/5), Screen.height-(5.7f*Screen.height/6), Screen.width/24, Screen.height/12), texCri);
		GUI.DrawTexture(new Rect(Screen.width-(2.5f*Screen.width/5), Screen.height-(5.7f*Screen.height/6), Screen.width/24, Screen.height/12), texBar);
		GUI.DrawTexture(new Rect(Screen.width-(3.5f*Screen.width/5), Screen.height-(5.7f*Screen.height/6), Screen.width/24, Screen.height/12), texLla);
		GUI.DrawTexture(new Rect(Screen.width-(4.5f*Screen.width/5), Screen.height-(5.7f*Screen.height/6), Screen.width/24, Screen.height/12), texTor);

		GUI.Label(new Rect(Screen.width-(1.2f*Screen.width/5),Screen.height-(5.7f*Screen.height/6),Screen.width/6, Screen.height/12), ""+numCri);
		GUI.Label(new Rect(Screen.width-(2.2f*Screen.width/5),Screen.height-(5.7f*Screen.height/6),Screen.width/6, Screen.height/12), ""+barriles);
		GUI.Label(new Rect(Screen.width-(3.2f*Screen.width/5),Screen.height-(5.7f*Screen.height/6),Screen.width/6, Screen.height/12), ""+llaves);
		GUI.Label(new Rect(Screen.width-(4.2f*Screen.width/5),Screen.height-(5.7f*Screen.height/6),Screen.width/6, Screen.height/12), ""+curTor);

		// Counts the selected level's five barrel flags and five key flags so the launch screen
		// can show per-level totals.
		if(launchScreen){
			int num = 0;
			if(listaPantallas[objNecPan].barril1){num++;}
			if(listaPantallas[objNecPan].barril2){num++;}
			if(listaPantallas[objNecPan].barril3){num++;}
			if(listaPantallas[objNecPan].barril4){num++;}
			if(listaPantallas[objNecPan].barril5){num++;}
			
			int h = 0;
			if(listaPantallas[objNecPan].llave1){h++;}
			if(listaPantallas[objNecPan].llave2){h++;}
			if(listaPantallas[objNecPan].llave3){h++;}
			if(listaPantallas[objNecPan].llave4){h++;}
			if(listaPantallas[objNecPan].llave5){h++;}
			
			GUI.DrawTexture(new Rect(Screen.width-(2.5f*Screen.width/5), Screen.height-(5.1f*Screen.height/6), Screen.width/24, Screen.height/12), texBar);
			GUI.DrawTexture(new Rect(Screen.width-(3.5f*Screen.width/5), Screen.height-(5.1f*Screen.height/6), Screen.width/24, Screen.height/12), texLla);
			GUI.DrawTexture(new Rect(Screen.width-(4.5f*Screen.width/5), Screen.height-(5.1f*Screen.height/6), Screen.width/24, Screen.height/12), texTor);
			
			GUI.Label(new Rect(Screen.width-(4.2f*Screen.width/5),Screen.height-(5.1f*Screen.height/6),Screen.width/6, Screen.height/12), ""+listaPantallas[objNecPan].tornillos);
			GUI.Label(new Rect(Screen.width-(2.2f*Screen.width/5),Screen.height-(5.1f*Screen.height/6),Screen.width/6, Screen.height/12), ""+num);
			GUI.Label(new Rect(Screen.width-(3.2f*Screen.width/5),Screen.height-(5.1f*Screen.height/6),Screen.width/6, Screen.height/12), ""+h);
			
			// Times above 990 are the unset values 99999 and 999 from a fresh save, so a prompt is
			// shown in place of a time.
			if(listaPantallas[objNecPan].totalTime > 990f){
				GUI.Label(new Rect(Screen.width-(1.5f*Screen.width/5),Screen.height-(5.1f*Screen.height/6),1.2f*Screen.width/6, Screen.height/6), "Get all barrels");
			}else{
				GUI.Label(new Rect(Screen.width-(1.2f*Screen.width/5),Screen.height-(5.1f*Screen.height/6),Screen.width/6, Screen.height/12), ""+listaPantallas[objNecPan].totalTime.ToString("F2"));
			}
		}

		
		if(!quitMenu && !noMenu && !launchScreen && GUI.Button(new Rect(Screen.width-(2*Screen.width/12), 0, (2*Screen.width/12), Screen.width/12), "Shop")){
			aVShop.gameObject.SetActive(true);
			noMenu = true;
		}
		// With scene activation held off, Unity's load progress stops at 0.9, so this waits for
		// that point and then shows the Launch button.
		if(sceneLoaded && async.progress > 0.89f){
			
			
			noMenu = true;
			lapos = 6;
			
			if(Application.systemLanguage != SystemLanguage.Spanish){
				if(GUI.Button(new Rect(Screen.width/2-(0.5f*Screen.width/6), Screen.height-(1*Screen.height/5), Screen.width/6, Screen.height/6), "")){
					// Lets the preloaded scene replace this one.
					async.allowSceneActivation = true;
				}
				GUI.contentColor = Color.blue;
				GUI.Label(new Rect(Screen.width/2-(0.5f*Screen.width/6), Screen.height-(0.15f*Screen.height), Screen.width/6, Screen.height/6), "Launch");
				GUI.contentColor = Color.white;
				
			}
			if(Application.systemLanguage == SystemLanguage.Spanish){
				if(GUI.Button(new Rect(Screen.width/2-(0.5f*Screen.width/6), Screen.height-(1*Screen.height/5), Screen.width/6, Screen.height/6), "")){
					async.allowSceneActivation = true;
				}
				GUI.contentColor = Color.blue;
				GUI.Label(new Rect(Screen.width/2-(0.5f*Screen.width/6), Screen.height-(0.15f*Screen.height), Screen.width/6, Screen.height/6), "Lanzar");
				GUI.contentColor = Color.white;
				
			}
		}

		
		if(quitMenu){
			if(GUI.Button(new Rect(Screen.width/2-(Screen.width/6), Screen.height/2-(Screen.height/6), (2*Screen.width/6), (2*Screen.height/6)), "Save and Quit")){
				Save ();
				Application.Quit ();
			}
			if(Input.GetKey(KeyCode.Escape) && tiempoPuntual == 0){
				tiempoPuntual = coolDown;
				quitMenu = false;
			}
		}
		if(!noMenu){
			// Each map position unlocks by key count: more than 0, 1, 15 and 30 keys open
			// positions 1 to 4. The secret sector shows all five positions without any key check.
			if(!sectorSecreto){
				if(llaves > 0 && GUI.Button(new Rect(0, Screen.height-(1*Screen.height/5), Screen.width/4, Screen.height/5), " 1 ")){
					lapos = 1;
					PlayerPrefs.SetInt("laPosGu", 1);
				}
				if(llaves > 1 && GUI.Button(new Rect(Screen.width/4, Screen.height-(1*Screen.height/5), Screen.width/4, Screen.height/5), " 2 ")){
					lapos = 2;
					PlayerPrefs.SetInt("laPosGu", 2);
				}
				if(llaves > 15 && GUI.Button(new Rect((2*Screen.width/4), Screen.height-(1*Screen.height/5), Screen.width/4, Screen.height/5), " 3 ")){
					lapos = 3;
					 PlayerPrefs.SetInt("laPosGu", 3);
				}
				if(llaves > 30 && GUI.Button(new Rect((3*Screen.width/4), Screen.height-(1*Screen.height/5), Screen.width/4, Screen.height/5), " 4 ")){
					lapos = 4;
					PlayerPrefs.SetInt("laPosGu", 4);
				}
			}
			if(sectorSecreto){
				if(GUI.Button(new Rect(0, Screen.height-(1*Screen.height/5), Screen.width/5, Screen.height/5), " 1 ")){
					lapos = 1;
					PlayerPrefs.SetInt("laPosGu", 1);
				}
				if(GUI.Button(new Rect((1*Screen.width/5), Screen.height-(1*Screen.height/5), Screen.width/5, Screen.height/5), " 2 ")){
					lapos = 2;
					PlayerPrefs.SetInt("laPosGu", 2);
				}
				if(GUI.Button(new Rect((2*Screen.width/5), Screen.height-(1*Screen.height/5), Screen.width/5, Screen.height/5), " 3 ")){
					lapos = 3;
					PlayerPrefs.SetInt("laPosGu", 3);
				}
				if(GUI.Button(new Rect((3*Screen.width/5), Screen.height-(1*Screen.height/5), Screen.width/5, Screen.height/5), " 4 ")){
					lapos = 4;
					PlayerPrefs.SetInt("laPosGu", 4);
				}
				if(GUI.Button(new Rect((4*Screen.width/5), Screen.height-(1*Screen.height/5), Screen.width/5, Screen.height/5), " 5 ")){
					lapos = 5;
					PlayerPrefs.SetInt("laPosGu", 5);
				}
			}
		}

	}
	
	/// <summary>
	/// Sums totalTime into gloTim and counts every set barrel and key flag across the whole list.
	/// For a fresh save the screw sum is 0 + 10 + 3 + 3 = 16, and curTor is 16 − (10 + 3 + 3) = 0,
	/// so only level screws count. The crystal and lives reads need at least 43 entries.
	/// </summary>
	IEnumerator doOnce () {
		if(countOnce){
			for(int i=0; i<listaPantallas.Count; i++){
				gloTim += listaPantallas[i].totalTime;
			}
			
			countOnce = false;
			//*** obtener valores para mostrar los totales
			
			for(int i=0; i<listaPantallas.Count;i++){
				if(listaPantallas[i].barril1){
					barriles+=1;
				}
				if(listaPantallas[i].barril2){
					barriles+=1;
				}
				if(listaPantallas[i].barril3){
					barriles+=1;
				}
				if(listaPantallas[i].barril4){
					barriles+=1;
				}
				if(listaPantallas[i].barril5){
					barriles+=1;
				}
				if(listaPantallas[i].llave1){
					llaves+=1;
				}
				if(listaPantallas[i].llave2){
					llaves+=1;
				}
				if(listaPantallas[i].llave3){
					llaves+=1;
				}
				if(listaPantallas[i].llave4){
					llaves+=1;
				}
				if(listaPantallas[i].llave5){
					llaves+=1;
				}
				help += listaPantallas[i].tornillos;
				
				numCri = listaPantallas[41].tornillos;
				lives = listaPantallas[42].tornillos;
				
				curTor = help - (numCri + lives + listaPantallas[40].tornillos);
			}
			yield return new WaitForEndOfFrame();
		}
	}
	
	private IEnumerator loaLev(string level){
		noMenu = true;
		// lapos is set to 6 just before, so the camera always jumps to the loading position at
		// once.
		lapos = 6;
		if(lapos == 6){	
			mainCamera.transform.position = posiciones[lapos].position;
		}
		async = SceneManager.LoadSceneAsync(level);
		// Activation stays off until the Launch button in OnGUI sets it.
		async.allowSceneActivation = false;
		sceneLoaded = true;
		yield return async;
	}
	
	public void SavePantallaMap() {
		int i=0;
		for(int j=0; j<listaPantallas.Count; j++){
			// Counts levels with hitMax set; for example, two such levels store 3 + 2 = 5 in entry
			// 40.
			if(listaPantallas[j].hitMax){
				i++;
			}
		}
		listaPantallas[40].tornillos = 3+i;
		
		listaPantallas[41].tornillos = numCri;
		listaPantallas[42].tornillos = lives;
		
		
		Save ();
	}
	
	public void Save()
	{
		try{
			BinaryFormatter bf = new BinaryFormatter();
			// FileMode.Create overwrites any earlier save. A failure anywhere in this block is
			// caught and produces no message.
			FileStream file = File.Open(_savPa, FileMode.Create);
			
			bf.Serialize(file, listaPantallas);
			file.Close();
		}catch{
		}
			
	}

	public void LoadPantallaMap() {
		if (File.Exists (_savPa)) {
			try{
				BinaryFormatter bf = new BinaryFormatter();
				FileStream file = new FileStream(_savPa, FileMode.Open);
				
				// If the file holds something other than a list of DatosPantalla, the "as" cast
				// assigns null to listaPantallas.
				listaPantallas = bf.Deserialize(file) as List<DatosPantalla>;
				file.Close();
			}catch{
				Debug.LogError("Error al cargar la pantalla");
			}
			
		}else{
			print("el archivo no existe");
			print(_savPa);
			// A fresh save has 41 level entries (0 to 40) with no screws and time 99999, then
			// entry 41 with 10 crystals and entry 42 with 3 lives.
			for(int i=0; i<41; i+=1){
				listaPantallas.Add(new DatosPantalla(i, 0, 99999f, false, false, false, false, false, false, false, false, false, false, false, false));
			}
			listaPantallas[40].tornillos = 3;
			listaPantallas.Add(new DatosPantalla(41, 10 ,999f, false, false, false, false, false, false, false, false, false, false, false, false));
			listaPantallas.Add(new DatosPantalla(42, 3, 999f, false, false, false, false, false, false, false, false, false, false, false, false));
			
			
			// Entry 3 is replaced with a time of 0, so its launch screen shows a time instead of
			// the barrels prompt.
			listaPantallas.RemoveAt(3);
			listaPantallas.Insert(3, new DatosPantalla(3, 0, 0f, false, false, false, false, false, false, false, false, false, false, false, false));
			
			PlayerPrefs.SetInt("sinSonidos", 1);
			
			Save();
			
		}

	}

	//-----------------------------Metodos del jugador -----------
	public void CerrarTienda() {//Llamado por el boton de cerrar dentro de la tienda
		// Hides the shop and clears noMenu, so the map buttons and level clicks work again.
		aVShop.gameObject.SetActive(false);
		noMenu=false;
	}
}
