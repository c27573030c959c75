/*
 * Runs one playable screen. Awake takes the screen number from the scene name, and Start loads the
 * saved per-screen records from a binary file. After that, Update keeps counters, pop-in timers,
 * health and lives consistent every frame, while OnGUI draws the HUD, the pause pages, the
 * end-of-screen summary and the game-over overlay. Pickup methods such as TorPic, sumaBar and
 * sumaLLa only bump counters and timers that Update and OnGUI later read. All persistence goes
 * through listaPantallas, whose entries sit at the index equal to their screen number, with
 * indices 0, 1, 2, 3, 5, 40, 41 and 42 also carrying global values. Load must finish before
 * LateStart reads that list.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// Expects objects tagged "Player" and "Joystick" in the scene, because Update and the menus call
/// into them without null checks.
/// </summary>
public class gamConScr : MonoBehaviour {    
	public float medidaBotonW;  
	public float medidaBotonH;  
	public float posicionBotonX;
	public float posicionBotonY;
	/// <summary>
	/// Cooldown in seconds copied into acti each time Escape moves between menu pages.
	/// </summary>
	public float cdBb = 0.3f; 
	public Transform aVShop;
	public bool sinSonido;
	/// <summary>
	/// Seconds since the scene loaded, refreshed every frame while barriles equals 5, so it reads
	/// the elapsed time at the moment FinPantalla or OnGUI looks at it.
	/// </summary>
	public float timeLevel;
	public Transform fpsDisplay;
	public GameObject avHero;
	public GameObject avJoys;
	public GUISkin laSkin;
	public bool showUI;
	/// <summary>
	/// Page drawn while showQu is set: 0 main, 1 quit, 2 crystal shop, 3 items, 4 options; any
	/// other value draws no page.
	/// </summary>
	int nuMenu;
	public bool showQu;
	/// <summary>
	/// Remaining Escape cooldown in seconds. Update counts it down and clamps it to exactly 0, and
	/// Escape is only honoured when it equals 0. This allows at most one menu step per cooldown,
	/// even though OnGUI runs several times in a single frame.
	/// </summary>
	public float acti;
	/// <summary>
	/// Full path of the save file, built in Awake under the platform's persistent data folder.
	/// </summary>
	string _savPa;
	public bool showEnd;
	/// <summary>
	/// Leaderboard identifier handed to Social.ReportScore in FinPantalla.
	/// </summary>
	public string paraLadder;   
	/// <summary>
	/// Latch for CountBarr: while true, the next summary frame recounts hbarriles and hllaves from
	/// the flags, then it is cleared until "Keep playing" sets it again.
	/// </summary>
	public bool cuenta1;
	/// <summary>
	/// barriles and llaves count pickup calls in this run; hbarriles and hllaves are recounted from
	/// the numbered flags for the summary percentages.
	/// </summary>
	public int barriles;
	public int llaves;  
	public int hbarriles;
	public int hllaves; 
	/// <summary>
	/// Screws picked up in this run, shown on the HUD and compared against the stored best in
	/// SavePantalla.
	/// </summary>
	public int curTor;  
	public Texture texDan;
	public Texture texTor;  
	public Texture texLla;
	public Texture texBar;
	public Texture texCri;  
	public Texture texCer;
	/// <summary>
	/// Seconds the screw counter stays on screen. moTorn is its pixel offset: 0 when fully shown
	/// and 200 when pushed off screen, eased by Update.
	/// </summary>
	public float toEnPa;    
	public float moTorn;
	/// <summary>
	/// Same pair as toEnPa and moTorn, for the key counter.
	/// </summary>
	public float llEnPa;    
	public float moLlav;
	/// <summary>
	/// Same pair as toEnPa and moTorn, for the barrel counter.
	/// </summary>
	public float baEnPa;    
	public float moBarr;
	/// <summary>
	/// Crystal total, persisted in slot 41 of listaPantallas; Update clamps it so it never stays
	/// below 0.
	/// </summary>
	public int numCri;
	/// <summary>
	/// Index of the item shown on the picker button; OnGUI only ever sets it to 0 through 4, so
	/// texItem needs at least five textures.
	/// </summary>
	public int itemBuy;
	public Texture[] texItem;
	public Texture[] texTraje;
	/// <summary>
	/// Unlock flags for outfits 1 to 4, mirrored from the secreto flag of list entries 1, 2, 3 and
	/// 5.
	/// </summary>
	bool tra1;
	bool tra2;
	bool tra3;
	bool tra4;
	bool tra5;  
	public Texture CoLL;
	public Texture CoVa;
	/// <summary>
	/// Vertical pixel offset added to the filled health icons in the bottom HUD layout.
	/// </summary>
	public float moVida;
	/// <summary>
	/// Horizontal offsets, as fractions of screen width, subtracted from the screen centre to place
	/// the five health columns; both rows use the same five values.
	/// </summary>
	public float BvC;
	public float BvM1;
	public float BvM2;
	public float BvM3;
	public float BvF;
	public Texture miniMap;
	public Texture texCar;
	public int panAct;
	/// <summary>
	/// When true, OnGUI frames the whole screen with texDan as a damage border.
	/// </summary>
	public bool shoDam;
	/// <summary>
	/// Game-over state set by gamOve; while true OnGUI pauses time and shows the full-screen
	/// overlay.
	/// </summary>
	bool sinVid;
	/// <summary>
	/// Whether the five-item picker is expanded.
	/// </summary>
	bool miniInv;
	/// <summary>
	/// Chosen outfit 0 to 4, wrapped back to 0 by Update and persisted in slot 0 of listaPantallas.
	/// </summary>
	public int selecTraje;
	public int numPan;
	/// <summary>
	/// Screen number parsed from the scene name; also the index of this screen's entry in
	/// listaPantallas.
	/// </summary>
	public int curPantalla;
	/// <summary>
	/// Best screw count stored for this screen; SavePantalla only ever raises it.
	/// </summary>
	public int curTornillos;
	/// <summary>
	/// Best completion time in seconds for this screen; new saves start it at 99999, so any real
	/// run beats it.
	/// </summary>
	public float curTime;
	/// <summary>
	/// Flags for which numbered barrels (1 to 5) were taken on this screen, loaded from the save
	/// and set by sumaBar.
	/// </summary>
	public bool curBarril1;
	public bool curBarril2;
	public bool curBarril3;
	public bool curBarril4;
	public bool curBarril5; 
	/// <summary>
	/// Flags for which numbered keys (1 to 5) were taken, loaded from the save and set by sumaLLa.
	/// </summary>
	public bool curLlave1;
	public bool curLlave2;
	public bool curLlave3;
	public bool curLlave4;
	public bool curLlave5;  
	public bool curSecreto;
	/// <summary>
	/// Saved per screen; LateStart adds one to maxHit for every entry whose hitMax is true.
	/// </summary>
	public bool curHitMax;  
	/// <summary>
	/// Whole save state. Entry i describes screen i, and fixed slots double as global storage: 0
	/// outfit, 1/2/3/5 outfit unlocks, 40 hits, 41 crystals, 42 lives. Reads assume at least 43
	/// entries.
	/// </summary>
	public List<DatosPantalla> listaPantallas;
	/// <summary>
	/// Percentages shown on the end-of-screen summary, recomputed each summary frame.
	/// </summary>
	float porTor;   
	float porLla;
	float porBar;   
	/// <summary>
	/// lives drops by one each time hits reaches 0; maxHit is the refill value, with 3 containers
	/// plus one per saved hitMax screen.
	/// </summary>
	public int lives = 3;   
	public int hits = 3;    
	public int maxHit = 3;  
	/// <summary>
	/// Gates drawing miniMap on the main page; it is cleared if the texture is missing.
	/// </summary>
	public bool mapaComprado = true;    

	/// <summary>
	/// Runs before Start, so the save path and curPantalla are ready when Load uses them. Scene
	/// names must parse as integers: "7" gives 7 and "000" gives 0, while a non-numeric name logs
	/// and leaves curPantalla unchanged.
	/// </summary>
	void Awake() {   
		_savPa = Application.persistentDataPath + "/savePant.sve"; 
		try{            
			Scene scene = SceneManager.GetActiveScene();    
			curPantalla = Convert.ToInt32(scene.name);  
		}catch{           
			Debug.Log("error al adquirir pantalla");
		}
		// Provisional value only; LateStart overwrites it from slot 40 after loading.
		hits = 1;   
	}

	/// <summary>
	/// Load must run before LateStart, and avJoys must be found here because Update toggles it
	/// every frame from the first one.
	/// </summary>
	void Start() {      
		fpsDisplay.gameObject.SetActive(false);        
		miniInv = false;        
		Load(); 
		sinVid = false;
		aVShop.gameObject.SetActive(false); 
		avHero = GameObject.FindGameObjectWithTag("Player");     
		avJoys = GameObject.FindGameObjectWithTag("Joystick");        
		// Reset to the base of 3 before LateStart adds the saved bonuses, so restarting the scene
		// does not stack them.
		maxHit = 3;  
		nuMenu = 0;    
		StartCoroutine(LateStart());    
		cuenta1 = true; 
		// Preference "sinSonidos" is 1 for sound on and 0 for muted. PlayerPrefs.GetInt returns 0
		// for a missing key, so with nothing stored the game starts muted; any other stored value
		// keeps the inspector setting.
		if(PlayerPrefs.GetInt("sinSonidos") == 0){
			sinSonido = true;   
		}   
		if(PlayerPrefs.GetInt("sinSonidos") == 1){
			sinSonido = false;  
		} 
	}

	/// <summary>
	/// Waits 0.1 s of scaled time before reading the list. Example: base 3 plus two saved screens
	/// with hitMax true gives maxHit 5.
	/// </summary>
	IEnumerator LateStart() {   
		yield return new WaitForSeconds(0.1f); 
		for(int i=0;i<listaPantallas.Count;i++){           
			if(listaPantallas[i].hitMax == true){
				maxHit = maxHit + 1;    
			}
		}
		// Restores current health from slot 40, which SavePantalla writes on leaving a screen.
		hits = listaPantallas[40].tornillos;
	}

	void Update(){   
		// AudioListener.volume is global, so this mute applies to every sound in the scene and is
		// re-applied each frame.
		if(sinSonido){
			AudioListener.volume = 0;   
		}else{
			AudioListener.volume = 1;   
		}   
		// While all five barrels are held the clock keeps following the scene timer; FinPantalla
		// reads whatever value it has at that moment.
		if(barriles == 5){
			timeLevel = Time.timeSinceLevelLoad;    
		}   
		if(selecTraje>4){
			selecTraje = 0; 
		}   
		// The on-screen joystick is hidden whenever a menu or the summary is open, so touches
		// reach the GUI buttons only.
		if(showQu == true || showEnd == true){
			avJoys.gameObject.SetActive(false); 
		}else{
			avJoys.gameObject.SetActive(true);  
		}   
		// Holds every frame while lives stays below 1, so gamOve and its Save repeat until the
		// game-over button reloads scene "000".
		if(lives < 1){
			gamOve();   
		}   
		if(numCri < 0){
			numCri = 0; 
		}   
		// Countdown for the Escape cooldown. The clamp below turns a small overshoot, such as 0.3
		// becoming -0.01, into exactly 0, which the equality checks in OnGUI need.
		if(acti > 0f){
			acti -= Time.deltaTime; 
		}   
		if(acti < 0f){
			acti = 0f;  
		}   
		// Negative health is clamped first so the zero test below still catches overkill damage.
		if(hits < 0){
			hits = 0;   
		}   
		// Death step: tells the hero component, spends a life and refills health. Example: maxHit
		// 4, hits 0, lives 3 gives lives 2 and hits 4 on the same frame.
		if(hits == 0){
			avHero.GetComponentInParent<hero>().Dead(); 
			lives--;    
			hits = maxHit;  
		}   
		// Pop-in for the screw counter: while toEnPa is positive the offset moves toward 0
		// (shown), otherwise toward 200 (hidden). At 400 px/s a full slide takes 0.5 s, so
		// TorPic's 3 keeps the counter visible for about 3 s.
		if(toEnPa > 0){
			toEnPa -= Time.deltaTime;   
		}   
		if(toEnPa <= 0f){
			toEnPa = 0f;    
		}   
		if(toEnPa == 0f){
			moTorn = Mathf.MoveTowards (moTorn, 200f, 400 * Time.deltaTime);    
		}else{
			moTorn = Mathf.MoveTowards (moTorn, 0f, 400 * Time.deltaTime);  
		}   
		// Same timer and slide for the key counter; sumaLLa sets 10 s.
		if(llEnPa > 0){
			llEnPa -= Time.deltaTime;   
		}   
		if(llEnPa <= 0f){
			llEnPa = 0f;    
		}   
		if(llEnPa == 0f){
			moLlav = Mathf.MoveTowards (moLlav, 200f, 400 * Time.deltaTime);    
		}else{
			moLlav = Mathf.MoveTowards (moLlav, 0f, 400 * Time.deltaTime);  
		}   
		// Same timer and slide for the barrel counter; sumaBar sets 10 s.
		if(baEnPa > 0){
			baEnPa -= Time.deltaTime;   
		}   
		if(baEnPa <= 0f){
			baEnPa = 0f;    
		}   
		if(baEnPa == 0f){
			moBarr = Mathf.MoveTowards (moBarr, 200f, 400 * Time.deltaTime);    
		}else{
			moBarr = Mathf.MoveTowards (moBarr, 0f, 400 * Time.deltaTime);  
		}
	}

	/// <summary>
	/// Only ever switches the FPS overlay on; no code here turns it back off.
	/// </summary>
	void FpsDisplay() {
		fpsDisplay.gameObject.SetActive(true);
	}

	/// <summary>
	/// OnGUI runs for several events per frame (layout, repaint, input), so every size comes from
	/// Screen and every button is evaluated more than once. The font scales with height: 1080 px
	/// gives 54.
	/// </summary>
	void OnGUI() {      
		GUI.skin = laSkin;  
		laSkin.label.fontSize = Screen.height/20;   
		// Four strips, each 2% of the screen, draw a frame around the edges.
		if(shoDam){         
			GUI.DrawTexture(new Rect(0,0,Screen.width,0.02f*Screen.height),texDan);     
			GUI.DrawTexture(new Rect(0,0,0.02f*Screen.width,Screen.height),texDan);     
			GUI.DrawTexture(new Rect(0,Screen.height - 0.02f*Screen.height,Screen.width,0.02f*Screen.height),texDan);       
			GUI.DrawTexture(new Rect(Screen.width - 0.02f*Screen.width,0,0.02f*Screen.width,Screen.height),texDan);          
		}   
		// The HUD and the pause menu are drawn only while the end-of-screen summary is closed.
		if(!showEnd){   
			// touchPad 1 or 2 puts the counters along the bottom edge; 0 uses the top layout
			// further down.
			if(PlayerPrefs.GetInt("touchPad") == 1 || PlayerPrefs.GetInt("touchPad") == 2){  
				// The run timer appears only after all five barrels are held.
				if(barriles == 5){  
					GUI.Label(new Rect(0.5f,Screen.height - 2f*Screen.height/6,0.2f*Screen.width,Screen.height/6),string.Empty + timeLevel.ToString("F2"));           
				}   
				GUI.DrawTexture(new Rect(0.02f*Screen.width,Screen.height - 0.25f*Screen.height,0.17f*Screen.height,0.17f*Screen.height),texCar);           
				GUI.Label(new Rect(0.045f*Screen.width,Screen.height - 0.1f*Screen.height,0.1f*Screen.width,Screen.height/12),string.Empty + lives);        
				// Empty containers: the first three always, then one more per point of maxHit up
				// to 10, split into two rows of five.
				if(maxHit >= 3){                
					GUI.DrawTexture(new Rect(Screen.width/2 - BvC*Screen.width,Screen.height - Screen.height/6,Screen.width/24,Screen.height/12),CoVa);     
					GUI.DrawTexture(new Rect(Screen.width/2 - BvM1*Screen.width,Screen.height - Screen.height/6,Screen.width/24,Screen.height/12),CoVa);     
					GUI.DrawTexture(new Rect(Screen.width/2 - BvM2*Screen.width,Screen.height - Screen.height/6,Screen.width/24,Screen.height/12),CoVa);     
				}   
				if(maxHit >= 4){               
					GUI.DrawTexture(new Rect(Screen.width/2 - BvM3*Screen.width,Screen.height - Screen.height/6,Screen.width/24,Screen.height/12),CoVa);     
				}   
				if(maxHit >= 5){                 
					GUI.DrawTexture(new Rect(Screen.width/2 - BvF*Screen.width,Screen.height - Screen.height/6,Screen.width/24,Screen.height/12),CoVa);    
				}   
				if(maxHit >= 6){                
					GUI.DrawTexture(new Rect(Screen.width/2 - BvC*Screen.width,Screen.height - 1.5f*Screen.height/6,Screen.width/24,Screen.height/12),CoVa);   
				}   
				if(maxHit >= 7){               
					GUI.DrawTexture(new Rect(Screen.width/2 - BvM1*Screen.width,Screen.height - 1.5f*Screen.height/6,Screen.width/24,Screen.height/12),CoVa);   
				}   
				if(maxHit >= 8){               
					GUI.DrawTexture(new Rect(Screen.width/2 - BvM2*Screen.width,Screen.height - 1.5f*Screen.height/6,Screen.width/24,Screen.height/12),CoVa);   
				}   
				if(maxHit >= 9){               
					GUI.DrawTexture(new Rect(Screen.width/2 - BvM3*Screen.width,Screen.height - 1.5f*Screen.height/6,Screen.width/24,Screen.height/12),CoVa);   
				}   
				if(maxHit >= 10){              
					GUI.DrawTexture(new Rect(Screen.width/2 - BvF*Screen.width,Screen.height - 1.5f*Screen.height/6,Screen.width/24,Screen.height/12),CoVa);  
				}   
				// Filled containers drawn over the empty ones in the same order. Example: hits 4
				// and maxHit 5 show five empty slots with the first four filled.
				if(maxHit >= 3){    
					if(hits>0){    
						GUI.DrawTexture(new Rect(Screen.width/2 - BvC*Screen.width,Screen.height - Screen.height/6 + moVida,Screen.width/24,Screen.height/12),CoLL);          
					}   
					if(hits>1){    
						GUI.DrawTexture(new Rect(Screen.width/2 - BvM1*Screen.width,Screen.height - Screen.height/6 + moVida,Screen.width/24,Screen.height/12),CoLL);      
					}   
					if(hits>2){    
						GUI.DrawTexture(new Rect(Screen.width/2 - BvM2*Screen.width,Screen.height - Screen.height/6 + moVida,Screen.width/24,Screen.height/12),CoLL);      
					}   
					if(hits>3){    
						GUI.DrawTexture(new Rect(Screen.width/2 - BvM3*Screen.width,Screen.height - Screen.height/6 + moVida,Screen.width/24,Screen.height/12),CoLL);      
					}   
					if(hits>4){    
						GUI.DrawTexture(new Rect(Screen.width/2 - BvF*Screen.width,Screen.height - Screen.height/6 + moVida,Screen.width/24,Screen.height/12),CoLL);       
					}   
					if(hits>5){    
						GUI.DrawTexture(new Rect(Screen.width/2 - BvC*Screen.width,Screen.height - 1.5f*Screen.height/6 + moVida,Screen.width/24,Screen.height/12),CoLL);   
					}   
					if(hits>6){    
						GUI.DrawTexture(new Rect(Screen.width/2 - BvM1*Screen.width,Screen.height - 1.5f*Screen.height/6 + moVida,Screen.width/24,Screen.height/12),CoLL);   
					}   
					if(hits>7){    
						GUI.DrawTexture(new Rect(Screen.width/2 - BvM2*Screen.width,Screen.height - 1.5f*Screen.height/6 + moVida,Screen.width/24,Screen.height/12),CoLL);   
					}   
					if(hits>8){    
						GUI.DrawTexture(new Rect(Screen.width/2 - BvM3*Screen.width,Screen.height - 1.5f*Screen.height/6 + moVida,Screen.width/24,Screen.height/12),CoLL);   
					}   
					if(hits>9){    
						GUI.DrawTexture(new Rect(Screen.width/2 - BvF*Screen.width,Screen.height - 1.5f*Screen.height/6 + moVida,Screen.width/24,Screen.height/12),CoLL);    
					}   
				}   
				// Adding the slide offset pushes each counter downward off screen; at offset 0 it
				// sits on its normal row.
				GUI.DrawTexture(new Rect(Screen.width/2, Screen.height - Screen.height/6 + moTorn, Screen.width/24,Screen.height/12),texTor);     
				GUI.DrawTexture(new Rect(Screen.width/2 + Screen.width/6,Screen.height - Screen.height/6 + moBarr,Screen.width/24,Screen.height/12),texBar);   
				GUI.DrawTexture(new Rect(Screen.width/2 + Screen.width/12,Screen.height - Screen.height/6 + moLlav,Screen.width/24,Screen.height/12),texLla); 
				GUI.DrawTexture(new Rect(Screen.width - Screen.width/12,Screen.height - Screen.height/6,Screen.width/24,Screen.height/12),texCri);           
				// touchPad 1 places the item picker bottom-right and opens its five choices on the
				// row above.
				if(PlayerPrefs.GetInt("touchPad") == 1){             
					// The same rectangle is tested only when miniInv is false, so the current item
					// acts as "open" when collapsed and, through the block below, as "close" when
					// expanded.
					if(miniInv == false && GUI.Button(new Rect(Screen.width - 1.3f*Screen.width/6,Screen.height - Screen.height/6,Screen.width/12,Screen.width/12),texItem[itemBuy])){               
						miniInv = true;         
					}           
					if(miniInv == true){    
						if(GUI.Button(new Rect(Screen.width - 1.3f*Screen.width/6,Screen.height - Screen.height/6,Screen.width/12,Screen.width/12),texItem[itemBuy])){  
							miniInv = false;    
						}           
						// Picking any item stores its index in itemBuy and collapses the picker in
						// the same click.
						if(GUI.Button(new Rect(Screen.width - 1.3f*Screen.width/6,Screen.height - 2f*Screen.height/6,Screen.width/12,Screen.width/12),texItem[0])){   
							itemBuy = 0;        
							miniInv = false;    
						}           
						if(GUI.Button(new Rect(Screen.width - 1.9f*Screen.width/6,Screen.height - 2f*Screen.height/6,Screen.width/12,Screen.width/12),texItem[1])){   
							itemBuy = 1;        
							miniInv = false;    
						}           
						if(GUI.Button(new Rect(Screen.width - 2.5f*Screen.width/6,Screen.height - 2f*Screen.height/6,Screen.width/12,Screen.width/12),texItem[2])){   
							itemBuy = 2;        
							miniInv = false;    
						}           
						if(GUI.Button(new Rect(Screen.width - 3.1f*Screen.width/6,Screen.height - 2f*Screen.height/6,Screen.width/12,Screen.width/12),texItem[3])){   
							itemBuy= 3; 
							miniInv = false;    
						}           
						if(GUI.Button(new Rect(Screen.width - 3.7f*Screen.width/6,Screen.height - 2f*Screen.height/6,Screen.width/12,Screen.width/12),texItem[4])){   
							itemBuy = 4;        
							miniInv = false;    
						}           
					}   
				}           
				// touchPad 2 moves the picker to the top-right and opens the choices below it.
				if(PlayerPrefs.GetInt("touchPad") == 2){             
					if(miniInv == false && GUI.Button(new Rect(Screen.width - 1.3f*Screen.width/6,Screen.height/12,Screen.width/12,Screen.width/12),texItem[itemBuy])){               
						miniInv = true;         
					}           
					if(miniInv == true){    
						if(GUI.Button(new Rect(Screen.width - 1.3f*Screen.width/6,Screen.height/12,Screen.width/12,Screen.width/12),texItem[itemBuy])){  
							miniInv = false;    
						}           
						if(GUI.Button(new Rect(Screen.width - 1.3f*Screen.width/6,1.8f*Screen.width/12,Screen.width/12,Screen.width/12),texItem[0])){  
							itemBuy = 0;        
							miniInv = false;    
						}           
						if(GUI.Button(new Rect(Screen.width - 1.9f*Screen.width/6,1.8f*Screen.width/12,Screen.width/12,Screen.width/12),texItem[1])){  
							itemBuy = 1;        
							miniInv = false;    
						}           
						if(GUI.Button(new Rect(Screen.width - 2.5f*Screen.width/6,1.8f*Screen.width/12,Screen.width/12,Screen.width/12),texItem[2])){  
							itemBuy = 2;        
							miniInv = false;    
						}           
						if(GUI.Button(new Rect(Screen.width - 3.1f*Screen.width/6,1.8f*Screen.width/12,Screen.width/12,Screen.width/12),texItem[3])){  
							itemBuy= 3; 
							miniInv = false;    
						}           
						if(GUI.Button(new Rect(Screen.width - 3.7f*Screen.width/6,1.8f*Screen.width/12,Screen.width/12,Screen.width/12),texItem[4])){  
							itemBuy = 4;        
							miniInv = false;    
						}           
					}   
				}           
				// The crystal label shifts left as digits are added: up to 9, 10 to 99 and from
				// 100 use 0.9, 1.1 and 1.3 of a twelfth of the width.
				if(numCri <= 9){            
					GUI.Label(new Rect(Screen.width - 0.9f*Screen.width/12,Screen.height - 0.1f*Screen.height,Screen.width/8,Screen.height/12), string.Empty + numCri);           
				}           
				if(numCri > 9 && numCri <= 99){            
					GUI.Label(new Rect(Screen.width - 1.1f*Screen.width/12,Screen.height - 0.1f*Screen.height,Screen.width/8,Screen.height/12), string.Empty + numCri);          
				}           
				if(numCri > 99){            
					GUI.Label(new Rect(Screen.width - 1.3f*Screen.width/12,Screen.height - 0.1f*Screen.height,Screen.width/8,Screen.height/12), string.Empty + numCri);           
				}  
				// Counter values share the slide offsets of their icons, so number and icon move
				// together.
				GUI.Label(new Rect(Screen.width/2, Screen.height - Screen.height/12 + moTorn, Screen.width/12, Screen.height/12), string.Empty + curTor); 
				GUI.Label(new Rect(Screen.width/2 + Screen.width/6,Screen.height - Screen.height/12 + moBarr,Screen.width/24,Screen.height/12), string.Empty + barriles);   
				GUI.Label(new Rect(Screen.width/2 + Screen.width/12,Screen.height - Screen.height/12 + moLlav,Screen.width/24,Screen.height/12), string.Empty + llaves);           
			}   
			// Top layout: the same HUD mirrored near the top edge, subtracting the slide offsets
			// so hidden counters move up off screen.
			if(PlayerPrefs.GetInt("touchPad") == 0){             
				if(barriles == 5){  
					GUI.Label(new Rect(0.5f,2f*Screen.height/6,0.2f*Screen.width,Screen.height/6),string.Empty + timeLevel.ToString("F2"));           
				} 
				GUI.DrawTexture(new Rect(0.02f*Screen.width,0.1f*Screen.height,0.17f*Screen.height,0.17f*Screen.height),texCar);           
				GUI.Label(new Rect(0.045f*Screen.width,0.25f*Screen.height,0.1f*Screen.width,Screen.height/12),string.Empty + lives);        
				if(maxHit >= 3){                
					GUI.DrawTexture(new Rect(Screen.width/2 - BvC*Screen.width,Screen.height/12,Screen.width/24,Screen.height/12),CoVa);       
					GUI.DrawTexture(new Rect(Screen.width/2 - BvM1*Screen.width,Screen.height/12,Screen.width/24,Screen.height/12),CoVa);     
					GUI.DrawTexture(new Rect(Screen.width/2 - BvM2*Screen.width,Screen.height/12,Screen.width/24,Screen.height/12),CoVa);     
				}   
				if(maxHit >= 4){                
					GUI.DrawTexture(new Rect(Screen.width/2 - BvM3*Screen.width,Screen.height/12,Screen.width/24,Screen.height/12),CoVa);      
				}   
				if(maxHit >= 5){                
					GUI.DrawTexture(new Rect(Screen.width/2 - BvF*Screen.width,Screen.height/12,Screen.width/24,Screen.height/12),CoVa);      
				}   
				if(maxHit >= 6){                
					GUI.DrawTexture(new Rect(Screen.width/2 - BvC*Screen.width,2*Screen.height/12,Screen.width/24,Screen.height/12),CoVa);       
				}   
				if(maxHit >= 7){                
					GUI.DrawTexture(new Rect(Screen.width/2 - BvM1*Screen.width,2*Screen.height/12,Screen.width/24,Screen.height/12),CoVa);        
				}   
				if(maxHit >= 8){                
					GUI.DrawTexture(new Rect(Screen.width/2 - BvM2*Screen.width,2*Screen.height/12,Screen.width/24,Screen.height/12),CoVa);        
				}   
				if(maxHit >= 9){                
					GUI.DrawTexture(new Rect(Screen.width/2 - BvM3*Screen.width,2*Screen.height/12,Screen.width/24,Screen.height/12),CoVa);        
				}   
				if(maxHit >= 10){               
					GUI.DrawTexture(new Rect(Screen.width/2 - BvF*Screen.width,2*Screen.height/12,Screen.width/24,Screen.height/12),CoVa);       
				}   
				if(maxHit >= 3){    
					if(hits > 0){    
						GUI.DrawTexture(new Rect(Screen.width/2 - BvC*Screen.width,Screen.height/12,Screen.width/24,Screen.height/12),CoLL);           
					}   
					if(hits > 1){    
						GUI.DrawTexture(new Rect(Screen.width/2 - BvM1*Screen.width,Screen.height/12,Screen.width/24,Screen.height/12),CoLL);         
					}   
					if(hits > 2){    
						GUI.DrawTexture(new Rect(Screen.width/2 - BvM2*Screen.width,Screen.height/12,Screen.width/24,Screen.height/12),CoLL);         
					}   
					if(hits > 3){    
						GUI.DrawTexture(new Rect(Screen.width/2 - BvM3*Screen.width,Screen.height/12,Screen.width/24,Screen.height/12),CoLL);         
					}   
					if(hits>4){    
						GUI.DrawTexture(new Rect(Screen.width/2 - BvF*Screen.width,Screen.height/12,Screen.width/24,Screen.height/12),CoLL);          
					}   
					if(hits > 5){    
						GUI.DrawTexture(new Rect(Screen.width/2 - BvC*Screen.width,2*Screen.height/12,Screen.width/24,Screen.height/12),CoLL);       
					}   
					if(hits > 6){    
						GUI.DrawTexture(new Rect(Screen.width/2 - BvM1*Screen.width,2*Screen.height/12,Screen.width/24,Screen.height/12),CoLL);       
					}   
					if(hits > 7){    
						GUI.DrawTexture(new Rect(Screen.width/2 - BvM2*Screen.width,2*Screen.height/12,Screen.width/24,Screen.height/12),CoLL);       
					}           
					if(hits > 8){    
						GUI.DrawTexture(new Rect(Screen.width/2 - BvM3*Screen.width,2*Screen.height/12,Screen.width/24,Screen.height/12),CoLL);       
					}           
					if(hits > 9){    
						GUI.DrawTexture(new Rect(Screen.width/2 - BvF*Screen.width,2*Screen.height/12,Screen.width/24,Screen.height/12),CoLL);       
					}   
				}   
				GUI.DrawTexture(new Rect(Screen.width/2,Screen.height/12 - moTorn,Screen.width/24,Screen.height/12),texTor);   
				GUI.DrawTexture(new Rect(Screen.width/2 + Screen.width/6,Screen.height/12 - moBarr,Screen.width/24,Screen.height/12),texBar);       
				GUI.DrawTexture(new Rect(Screen.width/2 + Screen.width/12,Screen.height/12 - moLlav,Screen.width/24,Screen.height/12),texLla);     
				GUI.DrawTexture(new Rect(Screen.width - Screen.width/12,Screen.height/12,Screen.width/24,Screen.height/12),texCri);         
				// Same open/close picker as in the bottom layouts, positioned top-right.
				if(miniInv == false && GUI.Button(new Rect(Screen.width - 1.3f*Screen.width/6,Screen.height/12,Screen.width/12,Screen.width/12),texItem[itemBuy])){       
					miniInv = true;         
				}           
				if(miniInv == true){    
					if(GUI.Button(new Rect(Screen.width - 1.3f*Screen.width/6,Screen.height/12,Screen.width/12,Screen.width/12),texItem[itemBuy])){       
						miniInv = false;    
					}           
					if(GUI.Button(new Rect(Screen.width - 1.3f*Screen.width/6,1.8f*Screen.width/12,Screen.width/12,Screen.width/12),texItem[0])){   
						itemBuy = 0;        
						miniInv = false;    
					}           
					if(GUI.Button(new Rect(Screen.width - 1.9f*Screen.width/6,1.8f*Screen.width/12,Screen.width/12,Screen.width/12),texItem[1])){   
						itemBuy = 1;        
						miniInv = false;    
					}           
					if(GUI.Button(new Rect(Screen.width - 2.5f*Screen.width/6,1.8f*Screen.width/12,Screen.width/12,Screen.width/12),texItem[2])){   
						itemBuy = 2;        
						miniInv = false;    
					}           
					if(GUI.Button(new Rect(Screen.width - 3.1f*Screen.width/6,1.8f*Screen.width/12,Screen.width/12,Screen.width/12),texItem[3])){       
						itemBuy= 3;         
						miniInv = false;    
					}           
					if(GUI.Button(new Rect(Screen.width - 3.7f*Screen.width/6,1.8f*Screen.width/12,Screen.width/12,Screen.width/12),texItem[4])){       
						itemBuy = 4;        
						miniInv = false;    
					}           
				}           
				// Same digit-based shift for the crystal count as in the bottom layout.
				if(numCri <= 9){            
					GUI.Label(new Rect(Screen.width - 0.9f*Screen.width/12,Screen.height/6,Screen.width/8,Screen.height/12),string.Empty + numCri);          
				}           
				if(numCri > 9 && numCri <= 99){            
					GUI.Label(new Rect(Screen.width - 1.1f*Screen.width/12,Screen.height/6,Screen.width/8,Screen.height/12),string.Empty + numCri);        
				}           
				if(numCri > 99){            
					GUI.Label(new Rect(Screen.width - 1.3f*Screen.width/12,Screen.height/6,Screen.width/8,Screen.height/12),string.Empty + numCri);         
				}  
				GUI.Label(new Rect(Screen.width/2, Screen.height/6 - moTorn, Screen.width/12, Screen.height/12), string.Empty + curTor);     
				GUI.Label(new Rect(Screen.width/2 + Screen.width/6,Screen.height/6 - moBarr,Screen.width/24,Screen.height/12), string.Empty + barriles);       
				GUI.Label(new Rect(Screen.width/2 + Screen.width/12,Screen.height/6 - moLlav,Screen.width/24,Screen.height/12), string.Empty + llaves);         
			}   
			// Escape opens the main page only after the cooldown has run out, then restarts it.
			if(showQu == false){   
				Color colPrevio = GUI.backgroundColor;      
				GUI.backgroundColor = Color.clear;      
				GUI.backgroundColor = colPrevio;      
				if(Input.GetKeyUp(KeyCode.Escape) && acti == 0f){    
					acti = cdBb;    
					nuMenu = 0;     
					showQu = true;  
				}   
			}           
			// Pause pages: nuMenu selects one, and the close button on each clears showQu.
			if(showQu == true){    
				Color colFondo = GUI.backgroundColor;  
				GUI.backgroundColor = Color.clear;  
				GUI.backgroundColor = colFondo;  
				switch(nuMenu){             
					// Options page, duplicated per system language with the same controls and
					// preferences.
					case 4:                  
						if(Application.systemLanguage != SystemLanguage.Spanish){                   
							GUI.Box(new Rect(0.25f*Screen.width/5,0.25f*Screen.height/5,0.9f*Screen.width,0.9f*Screen.height),string.Empty);                
							GUI.Label(new Rect(Screen.width/2-0.5f*Screen.width/5,0.48f*Screen.height/6,Screen.width/3,Screen.height/6),"Options  menu");          
							GUI.backgroundColor = Color.clear;              
							// Close button in the top-right corner, drawn with a clear background
							// so only texCer shows.
							if(GUI.Button(new Rect(Screen.width - 0.86f*Screen.width/5, 0, Screen.width/5, Screen.height/6), texCer)) {                nuMenu = 0;     
								showQu = false;         
							}               
							GUI.backgroundColor = colFondo;              
							if(GUI.Button(new Rect(Screen.width - 1.5f*Screen.width/5, Screen.height/6, Screen.width/5, Screen.height/6), "Back")) {            
								nuMenu = 0;             
							}               
							GUI.Label(new Rect(0.5f*Screen.width/6, 2.4f*Screen.height/6, Screen.width/5, Screen.height/6), "Show fps");  
							// Pad placement: stores touchPad 1/0/2 and updates touchScript on the
							// joystick object. "Top" and "Bottom" also call its layout methods;
							// "Clean" only sets touPos.
							if(GUI.Button(new Rect(Screen.width/2 - 1f*Screen.width/5, 4.3f*Screen.height/6, Screen.width/5, Screen.height/6), "Top")){                               
								PlayerPrefs.SetInt("touchPad", 1);      
								touchScript botArr = avJoys.GetComponent<touchScript>();                  
								botArr.touPos = 1;                    
								botArr.touArr();                  
							}               
							if(GUI.Button(new Rect(Screen.width/2 + 0f*Screen.width/5, 4.3f*Screen.height/6, Screen.width/5, Screen.height/6), "Bottom")){                               
								PlayerPrefs.SetInt("touchPad", 0);      
								touchScript botAba = avJoys.GetComponent<touchScript>();                  
								botAba.touPos = 0;                    
								botAba.touAba();                }               
							if(GUI.Button(new Rect(Screen.width/2 + 1f*Screen.width/5, 4.3f*Screen.height/6, Screen.width/5, Screen.height/6), "Clean")){                                
								PlayerPrefs.SetInt("touchPad", 2);      
								touchScript botTou = avJoys.GetComponent<touchScript>();                  
								botTou.touPos = 2;              
							}               
							GUI.Label(new Rect(0.5f*Screen.width/6, 3.5f*Screen.height/6, Screen.width/5, Screen.height/6), "Size");        
							// Pad size presets store 15, 13 or 11 in "touchSize" and push the same
							// value into touchScript.camTam.
							if(GUI.Button(new Rect(Screen.width/2 - 1f*Screen.width/5, 3.2f*Screen.height/6, Screen.width/5, Screen.height/6), "Small")){                                 
								PlayerPrefs.SetInt("touchSize", 15);    
								touchScript tou15 = avJoys.GetComponent<touchScript>();                 
								tou15.camTam = 15;              
							}               
							if(GUI.Button(new Rect(Screen.width/2 + 0f*Screen.width/5, 3.2f*Screen.height/6, Screen.width/5, Screen.height/6), "Medium")){                                
								PlayerPrefs.SetInt("touchSize", 13);    
								touchScript tou13 = avJoys.GetComponent<touchScript>();                 
								tou13.camTam = 13;              
							}               
							if(GUI.Button(new Rect(Screen.width/2 + 1f*Screen.width/5, 3.2f*Screen.height/6, Screen.width/5, Screen.height/6), "Large")){                                
								PlayerPrefs.SetInt("touchSize", 11);    
								touchScript tou11 = avJoys.GetComponent<touchScript>();                 
								tou11.camTam = 11;              
							}               
							GUI.Label(new Rect(0.5f*Screen.width/6, 4.6f*Screen.height/6, Screen.width/4.8f, Screen.height/6), "Position");            
							if(GUI.Button(new Rect(Screen.width/2 - 1f*Screen.width/5, 2.1f*Screen.height/6, Screen.width/5, Screen.height/6), "FPS On"))  {                                   FpsDisplay();               
							}               
							GUI.Label(new Rect(Screen.width/2 + 0.1f*Screen.width/5, 2.4f*Screen.height/6, Screen.width/4.8f, Screen.height/6), "Sounds");            
							// Flipping the sound writes the preference in the encoding Start reads
							// (1 on, 0 muted) and updates sinSonido for Update.
							if(GUI.Button(new Rect(Screen.width/2 + 1f*Screen.width/5, 2.1f*Screen.height/6, Screen.width/5, Screen.height/6), "Off/On")){ 
								if(sinSonido == true){                      
									PlayerPrefs.SetInt("sinSonidos",1);                      
									sinSonido = false;                   
								}else{                      
									PlayerPrefs.SetInt("sinSonidos",0);                      
									sinSonido = true;               
								}               
							}           
						}           
						// Spanish copy of the options page; any change to the controls above must
						// be repeated here.
						if(Application.systemLanguage == SystemLanguage.Spanish){                   
							GUI.Box(new Rect(0.25f*Screen.width/5,0.25f*Screen.height/5,0.9f*Screen.width,0.9f*Screen.height),string.Empty);                
							GUI.Label(new Rect(Screen.width/2-0.5f*Screen.width/5,0.48f*Screen.height/6,Screen.width/3,Screen.height/6),"Menu de opciones");    
							GUI.backgroundColor = Color.clear;              
							if(GUI.Button(new Rect(Screen.width - 0.86f*Screen.width/5, 0, Screen.width/5, Screen.height/6), texCer)) {                nuMenu = 0;     
								showQu = false;         
							}               
							GUI.backgroundColor = colFondo;              
							if(GUI.Button(new Rect(Screen.width - 1.5f*Screen.width/5, Screen.height/6, Screen.width/5, Screen.height/6), "Atras")) {           
								nuMenu = 0;             
							}               
							GUI.Label(new Rect(0.5f*Screen.width/6, 2.4f*Screen.height/6, Screen.width/5, Screen.height/6), "Mostrar fps");  
							if(GUI.Button(new Rect(Screen.width/2 - 1f*Screen.width/5, 4.3f*Screen.height/6, Screen.width/5, Screen.height/6), "Arriba")){ 
								PlayerPrefs.SetInt("touchPad", 1);      
								touchScript botArr = avJoys.GetComponent<touchScript>();                  
								botArr.touPos = 1;                    
								botArr.touArr();                  
							}               
							if(GUI.Button(new Rect(Screen.width/2 + 0f*Screen.width/5, 4.3f*Screen.height/6, Screen.width/5, Screen.height/6), "Abajo")){ 
								PlayerPrefs.SetInt("touchPad", 0);      
								touchScript botAba = avJoys.GetComponent<touchScript>();                  
								botAba.touPos = 0;                    
								botAba.touAba();                }               
							if(GUI.Button(new Rect(Screen.width/2 + 1f*Screen.width/5, 4.3f*Screen.height/6, Screen.width/5, Screen.height/6), "Limpio")){  
								PlayerPrefs.SetInt("touchPad", 2);      
								touchScript botTou = avJoys.GetComponent<touchScript>();                  
								botTou.touPos = 2;              
							}               
							GUI.Label(new Rect(0.5f*Screen.width/6, 3.5f*Screen.height/6, Screen.width/5, Screen.height/6), "Tamaño");               
							if(GUI.Button(new Rect(Screen.width/2 - 1f*Screen.width/5, 3.2f*Screen.height/6, Screen.width/5, Screen.height/6), "Pequeño")){ 
								PlayerPrefs.SetInt("touchSize", 15);    
								touchScript tou15 = avJoys.GetComponent<touchScript>();                 
								tou15.camTam = 15;              
							}               
							if(GUI.Button(new Rect(Screen.width/2 + 0f*Screen.width/5, 3.2f*Screen.height/6, Screen.width/5, Screen.height/6), "Mediano")){ 
								PlayerPrefs.SetInt("touchSize", 13);    
								touchScript tou13 = avJoys.GetComponent<touchScript>();                 
								tou13.camTam = 13;              
							}               
							if(GUI.Button(new Rect(Screen.width/2 + 1f*Screen.width/5, 3.2f*Screen.height/6, Screen.width/5, Screen.height/6), "Grande")){ 
								PlayerPrefs.SetInt("touchSize", 11);    
								touchScript tou11 = avJoys.GetComponent<touchScript>();                 
								tou11.camTam = 11;              
							}               
							GUI.Label(new Rect(0.5f*Screen.width/6, 4.6f*Screen.height/6, Screen.width/4.8f, Screen.height/6), "Posicion"); 
							if(GUI.Button(new Rect(Screen.width/2 - 1f*Screen.width/5, 2.1f*Screen.height/6, Screen.width/5, Screen.height/6), "FPS On")) {                   
								FpsDisplay();               
							}               
							GUI.Label(new Rect(Screen.width/2 + 0.1f*Screen.width/5, 2.4f*Screen.height/6, Screen.width/4.8f, Screen.height/6), "Sonidos");    
							if(GUI.Button(new Rect(Screen.width/2 + 1f*Screen.width/5, 2.1f*Screen.height/6, Screen.width/5, Screen.height/6), "Off/On")){ 
								if(sinSonido == true){                      
									PlayerPrefs.SetInt("sinSonidos",1);                      
									sinSonido = false;                   
								}else{                      
									PlayerPrefs.SetInt("sinSonidos",0);                      
									sinSonido = true;               
								}               
							} 
						}           
						break;          
					// Outfit page: outfit 0 is always selectable and outfits 1 to 4 each cost 15
					// crystals.
					case 3:             
						GUI.Box(new Rect(0.25f*Screen.width/5,0.25f*Screen.height/5,0.9f*Screen.width,0.9f*Screen.height),string.Empty);               
						GUI.Label(new Rect(Screen.width/2-0.5f*Screen.width/5,0.48f*Screen.height/6,Screen.width/3,Screen.height/6),"Items  menu");         
						GUI.backgroundColor = Color.clear;          
						if(GUI.Button(new Rect(Screen.width - 0.86f*Screen.width/5, 0, Screen.width/5, Screen.height/6), texCer)) {               
							nuMenu = 0;             
							showQu = false;         
						}               
						GUI.backgroundColor = colFondo;          
						if(GUI.Button(new Rect(Screen.width - 1.5f*Screen.width/5, Screen.height/6, Screen.width/5, Screen.height/6), "Back")) {           
							nuMenu = 0;             
						}               
						// Selecting an outfit sets selecTraje and asks the hero to apply it.
						if(GUI.Button(new Rect(0.59f*Screen.width/6, 2*Screen.height/6, 0.8f*Screen.width/5, 2*Screen.height/6), texTraje[0])){         
							selecTraje = 0;         
							avHero.GetComponentInParent<hero>().cojeTraje();                
						}               
						GUI.Label(new Rect(0.55f*Screen.width/6, Screen.height/6, 2.4f*Screen.width/5, 2*Screen.height/6),"15 cristals to unlock");
						// A grey button means locked; it is drawn, and clickable, only while the
						// outfit is locked and numCri is at least 15.
						GUI.backgroundColor = Color.grey;           
						// Purchase: 20 crystals become 5. The unlock goes to entry 1's secreto,
						// the new total to slot 41, and Save runs at once so the purchase survives
						// quitting mid-screen. From the next OnGUI pass the white select button
						// replaces this one.
						if(tra1 == false && numCri > 14 && GUI.Button(new Rect(1.55f*Screen.width/6, 2*Screen.height/6, 0.8f*Screen.width/5, 2*Screen.height/6), texTraje[1])){      
							numCri -= 15;           
							listaPantallas[1].secreto = true;           
							listaPantallas[41].tornillos = numCri;
							tra1 = true;            
							Save();         
						}               
						GUI.backgroundColor = Color.white;          
						if(tra1 == true && GUI.Button(new Rect(1.55f*Screen.width/6, 2*Screen.height/6, 0.8f*Screen.width/5, 2*Screen.height/6), texTraje[1])){        
							selecTraje = 1;         
							avHero.GetComponentInParent<hero>().cojeTraje();                
						}               
						GUI.backgroundColor = Color.grey;           
						if(tra2 == false && numCri > 14 && GUI.Button(new Rect(2.51f*Screen.width/6, 2*Screen.height/6, 0.8f*Screen.width/5, 2*Screen.height/6), texTraje[2])){      
							numCri -= 15;           
							listaPantallas[2].secreto = true;           
							listaPantallas[41].tornillos = numCri;
							tra2 = true;            
							Save();         
						}               
						GUI.backgroundColor = Color.white;          
						if(tra2 == true && GUI.Button(new Rect(2.51f*Screen.width/6, 2*Screen.height/6, 0.8f*Screen.width/5, 2*Screen.height/6), texTraje[2])){        
							selecTraje = 2;         
							avHero.GetComponentInParent<hero>().cojeTraje();                
						}               
						GUI.backgroundColor = Color.grey;           
						if(tra3 == false && numCri > 14 && GUI.Button(new Rect(3.47f*Screen.width/6, 2*Screen.height/6, 0.8f*Screen.width/5, 2*Screen.height/6), texTraje[3])){      
							numCri -= 15;           
							listaPantallas[3].secreto = true;           
							listaPantallas[41].tornillos = numCri;
							tra3 = true;            
							Save();         
						}               
						GUI.backgroundColor = Color.white;          
						if(tra3 == true && GUI.Button(new Rect(3.47f*Screen.width/6, 2*Screen.height/6, 0.8f*Screen.width/5, 2*Screen.height/6), texTraje[3])){        
							selecTraje = 3;         
							avHero.GetComponentInParent<hero>().cojeTraje();                
						}               
						GUI.backgroundColor = Color.grey;           
						// The fourth outfit uses entry 5, not 4, for its flag; Load reads tra4
						// from the same slot, so both places must change together.
						if(tra4 == false && numCri > 14 && GUI.Button(new Rect(4.44f*Screen.width/6, 2*Screen.height/6, 0.8f*Screen.width/5, 2*Screen.height/6), texTraje[4])){      
							numCri -= 15;           
							listaPantallas[5].secreto = true;           
							listaPantallas[41].tornillos = numCri;
							tra4 = true;            
							Save();         
						}               
						GUI.backgroundColor = Color.white;          
						if(tra4 == true && GUI.Button(new Rect(4.44f*Screen.width/6, 2*Screen.height/6, 0.8f*Screen.width/5, 2*Screen.height/6), texTraje[4])){        
							selecTraje = 4;         
							avHero.GetComponentInParent<hero>().cojeTraje();                
						}               
						// The crystal shop is a separate scene object shown while this page is
						// open; closing goes through cerrarMenu, which hides it again.
						break;                case 2:             
						aVShop.gameObject.SetActive(true);          
						GUI.backgroundColor = Color.clear;          
						if(GUI.Button(new Rect(Screen.width - 0.86f*Screen.width/5, 0, Screen.width/5, Screen.height/6), texCer)) {               
							cerrarMenu();           
							showQu = false;         
						}               
						GUI.backgroundColor = colFondo;          
						break;              
					// Quit page: Quit saves the list as it stands before exiting, and Map opens
					// the end-of-screen summary.
					case 1:             
						GUI.Box(new Rect(0.25f*Screen.width/5,0.25f*Screen.height/5,0.9f*Screen.width,0.9f*Screen.height),string.Empty);               
						GUI.Label(new Rect(Screen.width/2-0.5f*Screen.width/5,0.48f*Screen.height/6,Screen.width/3,Screen.height/6),"Quit  menu");             
						GUI.backgroundColor = Color.clear;          
						if(GUI.Button(new Rect(Screen.width - 0.86f*Screen.width/5, 0, Screen.width/5, Screen.height/6), texCer)) {               
							nuMenu = 0;             
							showQu = false;         
						}                   
						GUI.backgroundColor = colFondo;          
						if(GUI.Button(new Rect(Screen.width - 1.5f*Screen.width/5, Screen.height/6, Screen.width/5, Screen.height/6), "Back")) {           
							nuMenu = 0;             
						}                   
						if(GUI.Button(new Rect(Screen.width/2 - 0.5f*Screen.width/5, 4.2f*Screen.height/6, Screen.width/5, Screen.height/6), "Quit")) {             
							Save();                 
							Application.Quit();     
						}                   
						if(GUI.Button(new Rect(Screen.width/2 - 0.5f*Screen.width/5, 3f*Screen.height/6, Screen.width/5, Screen.height/6), "Map")){       
							showEnd = true;         
							showQu = false;         
							nuMenu = 0;             
						}                   
						// Escape on the quit page returns to the main page and restarts the
						// cooldown.
						if(Input.GetKeyUp(KeyCode.Escape) && acti == 0f){            
							acti = cdBb;            
							nuMenu = 0;             
						}                   
						// Main page: the collected counters, the four page buttons and, if
						// available, the minimap.
						break;                case 0:             
						GUI.Box(new Rect(0.25f*Screen.width/5,0.25f*Screen.height/5,0.9f*Screen.width,0.9f*Screen.height),string.Empty);               
						GUI.Label(new Rect(Screen.width/2-0.5f*Screen.width/5,0.48f*Screen.height/6,Screen.width/3,Screen.height/6),"Main  menu");                                      
						GUI.DrawTexture(new Rect(Screen.width - 4.5f*Screen.width/5,Screen.height - 2.3f*Screen.height/6,Screen.width/24,Screen.height/12),texBar);                        
						GUI.DrawTexture(new Rect(Screen.width - 4.5f*Screen.width/5,Screen.height - 3f*Screen.height/6,Screen.width/24,Screen.height/12),texLla);                         
						GUI.DrawTexture(new Rect(Screen.width - 4.5f*Screen.width/5,Screen.height - 1.6f*Screen.height/6,Screen.width/24,Screen.height/12),texCri);                        
						GUI.DrawTexture(new Rect(Screen.width - 4.5f*Screen.width/5,Screen.height - 3.6f*Screen.height/6,Screen.width/24,Screen.height/12),texTor);                        
						GUI.Label(new Rect(Screen.width - 4.2f*Screen.width/5,Screen.height - 2.3f*Screen.height/6,Screen.width/24,Screen.height/12), string.Empty + barriles);                       
						GUI.Label(new Rect(Screen.width - 4.2f*Screen.width/5,Screen.height - 3f*Screen.height/6,Screen.width/24,Screen.height/12),string.Empty + llaves);                       
						GUI.Label(new Rect(Screen.width - 4.2f*Screen.width/5,Screen.height - 1.6f*Screen.height/6,Screen.width/12,Screen.height/12), string.Empty + numCri);           
						GUI.Label(new Rect(Screen.width - 4.2f*Screen.width/5,Screen.height - 3.6f*Screen.height/6,Screen.width/12,Screen.height/12), string.Empty + curTor);          
						GUI.backgroundColor = Color.clear;          
						if(GUI.Button(new Rect(Screen.width - 0.86f*Screen.width/5, 0, Screen.width/5, Screen.height/6), texCer)) {               
							nuMenu = 0;             
							showQu = false;         
						}                   
						GUI.backgroundColor = colFondo;          
						// Escape here goes to the quit page. Without acti, a later OnGUI pass in
						// the same frame would see the same key release and return straight to
						// main.
						if(Input.GetKeyUp(KeyCode.Escape) && acti == 0f){            
							acti = cdBb;            
							nuMenu = 1;             
						}                   
						if(GUI.Button(new Rect(Screen.width - 1.5f*Screen.width/5, Screen.height/6, Screen.width/5, Screen.height/6), "Quit")){                 
							nuMenu = 1;             
						}                   
						if(GUI.Button(new Rect(Screen.width - 2.5f*Screen.width/5, Screen.height/6, Screen.width/5, Screen.height/6), "Cristals")) {            
							nuMenu = 2;             
						}                   
						if(GUI.Button(new Rect(Screen.width - 3.5f*Screen.width/5, Screen.height/6, Screen.width/5, Screen.height/6), "Items")) {               
							nuMenu = 3;             
						}                   
						if(GUI.Button(new Rect(Screen.width - 4.5f*Screen.width/5, Screen.height/6, Screen.width/5, Screen.height/6), "Options")) {             
							nuMenu = 4;             
						}                   
						// A missing texture clears mapaComprado, so the log appears once rather
						// than every pass.
						if(mapaComprado == true){                    
							if(miniMap == null){                    
								print("falta minimapa");                    
								mapaComprado = false;                
							}else{                    
								GUI.DrawTexture(new Rect(0.4f*Screen.width,0.35f*Screen.height,Screen.height/2,Screen.height/2),miniMap);                
							}                
						}                   
						break;                 
					default:                        break;              
				}           
			}   
		}       
		// End-of-screen summary, drawn over everything else whenever showEnd is set.
		if(showEnd){    
			// Recounts only on the first summary frame after cuenta1 is set.
			CountBarr();    
			GUI.DrawTexture(new Rect(Screen.width/2 + Screen.width/6,Screen.height - 3*Screen.height/6,Screen.width/24,Screen.height/12),texTor);       
			GUI.DrawTexture(new Rect(Screen.width/2 + Screen.width/6,Screen.height - 4*Screen.height/6,Screen.width/24,Screen.height/12),texBar);       
			GUI.DrawTexture(new Rect(Screen.width/2 + Screen.width/6,Screen.height - 5*Screen.height/6,Screen.width/24,Screen.height/12),texLla);       
			// Each numbered item is worth 20%: 3 barrels flagged give 60.
			if(hbarriles > 0){              
				porBar = (hbarriles/5f)*100; 
			}else{              
				porBar = 0;   
			}               
			if(hllaves > 0){                
				porLla = (hllaves/5f)*100;   
			}else{               
				porLla = 0;    
			}               
			GUI.Label(new Rect(Screen.width/2 - Screen.width/6,Screen.height - 3*Screen.height/6,Screen.width/3,Screen.height/6),"Tornillos:\t" + curTor + string.Empty); 
			GUI.Label(new Rect(Screen.width/2 - Screen.width/6,Screen.height - 4*Screen.height/6,Screen.width/3,Screen.height/6),"Barriles:\t" + porBar + string.Empty); 
			GUI.Label(new Rect(Screen.width/2 - Screen.width/6,Screen.height - 5*Screen.height/6,Screen.width/3,Screen.height/6),"Llaves:\t" + porLla + string.Empty);    
			// Ends the screen through FinPantalla, which saves and returns to scene "000".
			if(GUI.Button(new Rect(Screen.width/2 - Screen.width/6,Screen.height - 1*Screen.height/6,Screen.width/3,Screen.height/6),"End level")){       
				FinPantalla();  
			}               
			// Resumes play; resetting cuenta1 makes the next opening of the summary recount the
			// flags.
			if(GUI.Button(new Rect(Screen.width/2 - Screen.width/6,Screen.height - 2*Screen.height/6,Screen.width/3,Screen.height/6),"Keep playing")){    
				cuenta1 = true;             
				showEnd = false;            
				Time.timeScale = 1f;        
			}   
		}           
		// Game-over overlay: pauses time, forces showQu so the joystick hides, and reloads scene
		// "000" on a tap anywhere.
		if(sinVid == true){    
			showQu = true;          
			Time.timeScale = 0;         
			// An invisible full-screen button catches any tap, restores time and reloads; the
			// labels below are drawn on top of it.
			if(GUI.Button(new Rect(0,0,Screen.width,Screen.height), string.Empty)) {        
				Time.timeScale = 1;         
				SceneManager.LoadScene("000");      
			}               
			GUI.color = Color.blue;         
			if(Application.systemLanguage != SystemLanguage.Spanish){                   
				GUI.Label(new Rect(0.2f*Screen.width,0.4f*Screen.height,0.8f*Screen.width,0.8f*Screen.height), "Oh no! You ran out of lives!");            
				GUI.Label(new Rect(0.2f*Screen.width,0.5f*Screen.height,0.8f*Screen.width,0.8f*Screen.height), "Please support the developer");             
				GUI.Label(new Rect(0.2f*Screen.width,0.6f*Screen.height,0.8f*Screen.width,0.8f*Screen.height), "by watching a video. Thank you!");       
			}   
			if(Application.systemLanguage == SystemLanguage.Spanish){           
				GUI.Label(new Rect(0.15f*Screen.width,0.4f*Screen.height,0.8f*Screen.width,0.8f*Screen.height), "Oh no! Te has quedado sin vidas!");        
				GUI.Label(new Rect(0.15f*Screen.width,0.5f*Screen.height,0.8f*Screen.width,0.8f*Screen.height), "Por favor respalde al desarrollador");      
				GUI.Label(new Rect(0.15f*Screen.width,0.6f*Screen.height,0.8f*Screen.width,0.8f*Screen.height), "Viendo un video. ¡Muchas Gracias!");       
			}   
		}           
	}

	/// <summary>
	/// Turns the five barrel flags and five key flags into counts from 0 to 5, so the summary
	/// reflects this screen's saved and newly taken items rather than raw pickup calls.
	/// </summary>
	void CountBarr() {      
		if(cuenta1 == true){           
			hbarriles = 0;          
			if(curBarril1 == true){        
				hbarriles++;            
			}               
			if(curBarril2 == true){        
				hbarriles++;            
			}               
			if(curBarril3 == true){        
				hbarriles++;            
			}               
			if(curBarril4 == true){        
				hbarriles++;            
			}               
			if(curBarril5 == true){        
				hbarriles++;            
			}               
			hllaves = 0;            
			if(curLlave1 == true){         
				hllaves++;              
			}               
			if(curLlave2 == true){         
				hllaves++;              
			}               
			if(curLlave3 == true){         
				hllaves++;              
			}               
			if(curLlave4 == true){         
				hllaves++;              
			}               
			if(curLlave5 == true){         
				hllaves++;              
			}   
		}       
		// Cleared unconditionally, so later frames keep the last counts until cuenta1 is set
		// again.
		cuenta1 = false;    
	}

	/// <summary>
	/// Reports a leaderboard score only when all five barrels are held, then saves and leaves the
	/// screen.
	/// </summary>
	void FinPantalla() {    
		if(barriles == 5){  
			// A faster run replaces the stored best before SavePantalla writes it; otherwise the
			// previous best is reported unchanged.
			if(timeLevel < curTime){          
				curTime = timeLevel;            
				// Scores go to the leaderboard in milliseconds: 12.345 s becomes 12345.
				long traducTime = Convert.ToInt64(timeLevel*1000);    
				Social.ReportScore(traducTime,paraLadder,(bool success) => {       
					if (success) {                 
						Debug.Log("You've successfully logged in ladder");         
					} else {                 
						Debug.Log("Login failed for some reason in ladder");       
					}               
					return;             
				});
			}else{         
				// Reports the stored best again; with the 99999 starting value that would be
				// 99999000.
				long traducTime = Convert.ToInt64(curTime*1000);      
				Social.ReportScore(traducTime,paraLadder,(bool success) => {       
					if (success) {                 
						Debug.Log("You've successfully logged in ladder");         
					} else {                 
						Debug.Log("Login failed for some reason in ladder");       
					}               
					return;             
				});
			}   
		}       
		// Saving happens before the scene switch, so curTime and the pickup flags reach the file.
		SavePantalla(); 
		SceneManager.LoadScene("000");  
	}   

	/// <summary>
	/// Stores crystals and lives in their global slots, saves, then raises the game-over overlay. A
	/// short list is caught and logged, and the file is written anyway.
	/// </summary>
	public void gamOve(){   
		try{    
			listaPantallas[41].tornillos = numCri;   
			listaPantallas[42].tornillos = lives;      
		}catch{     
			print("error con el objeto lista pantallas ");  
		}   
		Save(); 
		sinVid = true;  
	}   

	/// <summary>
	/// Called on each screw pickup: adds one and shows the counter for 3 seconds.
	/// </summary>
	public void TorPic() {  
		toEnPa = 3;         
		curTor++;   
	}  

	/// <summary>
	/// barriles counts every call, while the flag records which numbered barrel it was. Numbers
	/// outside 1 to 5 still add to barriles but set no flag, so the summary can disagree with the
	/// HUD.
	/// </summary>
	public void sumaBar(int numObj){ 
		baEnPa = 10;         
		barriles++;   
		if(numObj == 1){
			curBarril1 = true;
		}            
		if(numObj == 2){
			curBarril2 = true; 
		}           
		if(numObj == 3){
			curBarril3 = true; 
		}           
		if(numObj == 4){
			curBarril4 = true; 
		}           
		if(numObj == 5){
			curBarril5 = true; 
		}   
	}   

	/// <summary>
	/// Same pattern as sumaBar for keys: llaves counts calls and posObj 1 to 5 sets the matching
	/// flag.
	/// </summary>
	public void sumaLLa(int posObj){    
		llEnPa = 10;         
		llaves++; 
		if(posObj == 1){
			curLlave1 = true;  
		}           
		if(posObj == 2){
			curLlave2 = true;  
		}           
		if(posObj == 3){
			curLlave3 = true;  
		}           
		if(posObj == 4){
			curLlave4 = true;  
		}           
		if(posObj == 5){
			curLlave5 = true;  
		}   
	} 

	/// <summary>
	/// Writes this screen's record and the global slots into the list, then saves it to disk.
	/// </summary>
	public void SavePantalla() {    
		// The stored screw count keeps the larger of the saved best and this run.
		if(curTornillos < curTor){     
			curTornillos = curTor;      
		}   
		try{    
			// Once set in the saved record, secreto stays set, since it is OR-ed with the current
			// flag.
			curSecreto = curSecreto || listaPantallas[curPantalla].secreto;
			// Replaces by index, relying on entry i describing screen i as Load's new-file branch
			// creates them.
			listaPantallas.RemoveAt(curPantalla);       
			listaPantallas.Insert(curPantalla, new DatosPantalla(curPantalla,curTornillos,curTime,curBarril1,curBarril2,curBarril3,curBarril4,curBarril5,curLlave1,curLlave2,curLlave3,curLlave4,curLlave5,curSecreto,curHitMax));        
			// Global slots are rewritten on every screen exit: outfit, crystals, lives and current
			// health.
			listaPantallas[0].tornillos = selecTraje;   
			listaPantallas[41].tornillos = numCri;      
			listaPantallas[42].tornillos = lives;       
			listaPantallas[40].tornillos = hits;      
		}catch{     
			// A short list or an out-of-range curPantalla stops the writes at the failing step,
			// and the list is still saved as it stands.
			print("error con el objeto lista pantallas ");  
		}   
		Save(); 
	} 
	/// <summary>
	/// Serializes the whole list with BinaryFormatter; any exception is swallowed and nothing is
	/// reported.
	/// </summary>
	public void Save() {    
		try{        
			BinaryFormatter bf = new BinaryFormatter();         
			// FileMode.Create truncates an existing file, so each save fully replaces the previous
			// one.
			FileStream file = File.Open(_savPa,FileMode.Create);      
			bf.Serialize(file,listaPantallas);          
			file.Close();   
		}catch{         
		} 
	}

	/// <summary>
	/// Restores this screen's record and the global values from disk, or builds and saves a fresh
	/// list when no file exists.
	/// </summary>
	public void Load() {    
		if(File.Exists(_savPa)){        
			try{           
				BinaryFormatter bf = new BinaryFormatter();         
				FileStream file = new FileStream(_savPa,FileMode.Open);         
				// The cast with "as" yields null for a file holding another type; the loop below
				// then throws and lands in the catch.
				listaPantallas = bf.Deserialize(file) as List<DatosPantalla>;   
				file.Close();               
				for(int i=0; i<listaPantallas.Count; i++){              
					// Screen records are matched by their stored number, not by position.
					if(listaPantallas[i].pantallaName == curPantalla){                    
						curTime = listaPantallas[i].totalTime;                    
						curBarril1 = listaPantallas[i].barril1;                    
						curBarril2 = listaPantallas[i].barril2;                    
						curBarril3 = listaPantallas[i].barril3;                    
						curBarril4 = listaPantallas[i].barril4;                    
						curBarril5 = listaPantallas[i].barril5;                    
						curLlave1 = listaPantallas[i].llave1;                    
						curLlave2 = listaPantallas[i].llave2;                    
						curLlave3 = listaPantallas[i].llave3;                    
						curLlave4 = listaPantallas[i].llave4;                    
						curLlave5 = listaPantallas[i].llave5;                    
						curTornillos = listaPantallas[i].tornillos;                    
						curSecreto = listaPantallas[i].secreto;                    
						curHitMax = listaPantallas[i].hitMax;                 
					}               
					// Global values come from fixed slots and need at least 43 entries; a shorter
					// list throws into the catch below.
					numCri = listaPantallas[41].tornillos;               
					lives = listaPantallas[42].tornillos;               
					hits = listaPantallas[40].tornillos;               
					selecTraje = listaPantallas[0].tornillos;               
					tra1 = listaPantallas[1].secreto;               
					tra2 = listaPantallas[2].secreto;               
					tra3 = listaPantallas[3].secreto;               
					tra4 = listaPantallas[5].secreto;              
				}           
			}catch{        
				// Any read or format failure is only logged; fields keep the values they had.
				Debug.LogError("Error al cargar la pantalla");  
			}       
		}else{   
			print("el archivo no existe"); 
			// New save: 41 entries for screens 0 to 40 with no pickups and a 99999 best time. Slot
			// 40 is then set to 3, and entries 41 and 42 start at 1.
			for(int i=0;i<41;i++){      
				listaPantallas.Add(new DatosPantalla(i,0,99999,false,false,false,false,false,false,false,false,false,false,false,false));   
			}
			listaPantallas[40].tornillos = 3;
				listaPantallas.Add(new DatosPantalla(41,1,99999,false,false,false,false,false,false,false,false,false,false,false,false));      
				listaPantallas.Add(new DatosPantalla(42,1,99999,false,false,false,false,false,false,false,false,false,false,false,false));      
			// The fresh list is written at once, so the next Load finds a file.
			Save();         
		}   
	}

	/// <summary>
	/// Hides the shop object and returns to the main page; the caller clears showQu itself when the
	/// menu should close.
	/// </summary>
	public void cerrarMenu(){   
		aVShop.gameObject.SetActive(false);     
		nuMenu = 0;     
	}
}
