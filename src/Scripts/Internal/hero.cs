/*
 * Drives the player character: each Update reads keyboard/gamepad or touch input (chosen by test),
 * counts down the jump, melee, summon, damage-immunity and power-up timers, and sets tocSue from a
 * downward raycast. FixedUpdate turns that state into motion: it picks a speed, translates by the
 * input axes, and while jumpCu is nonzero switches gravity off and lifts the body. Trigger
 * callbacks set camera height, apply enemy damage, and call Dead on Dead-tagged triggers; falling
 * below y = -6 also calls Dead. Dead hides and freezes the hero, and espTre respawns it at posIni
 * one second later, restoring camera follow after a further half second.
 */
using UnityEngine;
using System.Collections;

public class hero : MonoBehaviour {
	public Transform traRen;
	private GameObject avSomb;
	private GameObject avMaCa;
	private GameObject avCaPo;
	/// <summary>
	/// True selects the PC branch of Update (Jump, Fire1 and Fire2 buttons); false selects the
	/// touch buttons of touScr.
	/// </summary>
	public bool test;

	public GameObject gamCon;
	private gamConScr gCScr;
	public touchScript touScr;
	public GameObject movCor;

	/// <summary>
	/// Seconds of continuous movement input, kept within 0..1; only at exactly 1 does momeSpe
	/// switch from walkSpe to runSpe.
	/// </summary>
	float momeHel;
	float momeSpe;
	public bool pueMov = true;
	public float walkSpe = 6f;
	public float runSpe = 7f;
	private float moveSpe;
	public float damBoos = 8f;
	public float speBoos = 9f;
	public float rotSpe = 75f;
	/// <summary>
	/// Overwritten every Update with 20 during powJump and 10 otherwise, so a value set here does
	/// not last.
	/// </summary>
	public float jumpTr = 10f;
	public float jumpTi = 0.6f;
	/// <summary>
	/// Grace time after leaving the ground: reset to 0.2 while grounded and counted down in the
	/// air; the PC jump is accepted while it is above 0.
	/// </summary>
	public float coyoteJump = 0.2f;

	/// <summary>
	/// Remaining jump time: set to jumpTi on a jump press and counted down in Update; FixedUpdate
	/// lifts the hero while it is nonzero.
	/// </summary>
	private float jumpCu;
	/// <summary>
	/// Recomputed as 2*jumpTr*jumpCu, so upward speed falls linearly: with jumpTr 10 and jumpCu 0.6
	/// the rise starts at 12 units/s and reaches 0 at the end.
	/// </summary>
	public float jumpHe = 2f;
	public float jumpLo = 700f;
	public bool caida;
	private Rigidbody rigBod;
	private float acti = 0f;
	public float cdAc = 0.5f;
	public float altPier = 1.05f;
	public bool tocSue;
	public bool ataMel;
	public float cdAtMe = 1.8f;
	/// <summary>
	/// Melee cooldown; ataMel is cleared once it drops below half of cdAtMe, so with 1.8 the attack
	/// flag lasts 0.9 s.
	/// </summary>
	private float tpAtMe = 0f;
	public bool creObj;
	public float cdCrOb = 1f;
	private float tpCrOb = 0f;
	public bool powUp;
	/// <summary>
	/// Added to by powUpTi for each powUp, so pickups stack: two give 8 s of speed boost and trail.
	/// </summary>
	private float powUpCd = 0f;
	public float powUpTi = 4f;
	public bool powJump;
	public bool recDan;
	/// <summary>
	/// Damage-immunity countdown; recDan stays true until it reaches 0.
	/// </summary>
	private float tpReDa = 0f;
	private float cdReDa = 1.5f;
	public Transform muertes;
	public bool kaput;
	public Vector3 posIni;
	public AudioSource auSou;
	public AudioClip herido;
	public AudioClip muerto;
	public AudioClip sonPik;
	public AudioClip sonImp;
	public AudioClip saltoNormal;
	public AudioClip saltoPU;
	public AudioClip fuegoPU;
	public AudioClip sprintPU;
	public AudioClip chPoPU;
	public AudioClip vidaPU;
	public AudioClip atMeSo;
	public AudioClip aterriza;
	public GameObject skiPro;
	public GameObject[] objToHide;
	private GameObject powPar;

	public Transform[] objIns;
	public Transform objSal;

public int selectorTraje;
public Texture[] trajes;
public Renderer elTraje;

	// Use this for initialization
	void Start ()
	{
	powPar = GameObject.FindGameObjectWithTag("PowParticula");
		avSomb = GameObject.FindGameObjectWithTag("Sombra");
		avMaCa = GameObject.FindGameObjectWithTag("MainCamera");
		avCaPo = GameObject.FindGameObjectWithTag("CameraPosition");

		posIni = transform.position;
		rigBod = GetComponent<Rigidbody> ();
		auSou = GetComponent <AudioSource> ();
		gamCon = GameObject.FindGameObjectWithTag ("GameController");
		gCScr = (gamConScr) gamCon.GetComponent("gamConScr");
		touScr = (touchScript)GameObject.FindGameObjectWithTag("Joystick").GetComponent("touchScript");
		kaput = false;
		acti = 0f;
		tpAtMe = 0f;
		tpReDa = 0f;
		tpCrOb = 0f;
		Time.timeScale = 1f;
		skiPro.GetComponent<Renderer>().enabled = true;
		for(int i = 0; i < objToHide.Length; ++i){
			objToHide[i].GetComponent<Renderer>().enabled = true;
		}

try{
	if (Application.platform == RuntimePlatform.WebGLPlayer){
		test = true;
	}
}catch{
	test = false;
}

// The result of this block overrides the WebGL check above: test becomes true if a first joystick
// name exists; if the list is empty the index throws and test falls back to whether the platform
// is WebGL.
try{
	if (Input.GetJoystickNames()[0] != null) {
		test = true;
	}
}catch{
	test = Application.platform == RuntimePlatform.WebGLPlayer;
}

traRen.gameObject.SetActive(false);
StartCoroutine(LateStart());
}

/// <summary>
/// Applies the costume texture trajes[gCScr.selecTraje] 0.2 s after Start; the index must lie
/// within trajes.
/// </summary>
IEnumerator LateStart() {
	yield return new WaitForSeconds(0.2f);
selectorTraje = gCScr.selecTraje;
	elTraje = GetComponentInChildren<Renderer>();
	elTraje.material.mainTexture = trajes[selectorTraje];
}
/// <summary>
/// Same costume assignment as LateStart, but immediate, for callers that change the selection
/// later.
/// </summary>
public void cojeTraje(){
selectorTraje = gCScr.selecTraje;
	elTraje = GetComponentInChildren<Renderer>();
	elTraje.material.mainTexture = trajes[selectorTraje];
}

//Corrutina para el powerup de salto alto

IEnumerator saltoPowerUp (){
yield return new WaitForSeconds (cdAc);
	powJump = false;
}

	// Update is called once per frame
	void Update ()
	{
//Comprobacion de powerup de salto alto

		if (powJump) {
			jumpTr = 20f;
			if (touScr.botUno || Input.GetButton ("Jump")) {
					StartCoroutine (saltoPowerUp ());
			}
		} else {
			jumpTr = 10f;
		}

// Aumentar al correr

		if(Mathf.Abs(Input.GetAxis("Horizontal")) > 0 || Mathf.Abs(Input.GetAxis("Vertical")) > 0 || Mathf.Abs(touScr.facX) > 0 || Mathf.Abs(touScr.facY) > 0){
		momeHel += Time.deltaTime;
		}else{
		momeHel = 0f;
		}
		if(momeHel > 1){
		momeHel = 1f;
		}
		if(momeHel < 0){
		momeHel = 0f;
		}
		if(momeHel == 1){
		momeSpe = runSpe;
		}else{
		momeSpe = walkSpe;
		}

		// Gravity is off during the jump ascent, so caida is true only while falling with gravity
		// and not grounded.
		if(rigBod.useGravity && tocSue == false){
		caida = true;
		}else{
		caida = false;
		}

		//Controles PC

		if(test){
		if (tocSue){
		coyoteJump = 0.2f;
		}else{
			coyoteJump -= Time.deltaTime;
		}
		if (coyoteJump < 0){
		coyoteJump = 0;
		}

		// Holding Jump refreshes jumpCu every frame while coyoteJump lasts, so lift can run up to
		// 0.2 s of air time plus jumpTi.
		if (Input.GetButton("Jump") && coyoteJump > 0){
			jumpCu = jumpTi;
		}

		if(Input.GetButton("Fire2") && tpAtMe == 0 && tocSue && recDan == false){
			ataMel = true;
			if(auSou){
				if(!auSou.isPlaying){
					auSou.clip = atMeSo;
					auSou.Play();
				}
			}
			tpAtMe = cdAtMe;
		}

		// creObj and the sound trigger without crystals; an item spawns only when gCScr.numCri is
		// above 0.
		if(tpCrOb == 0 && Input.GetButton("Fire1") && !recDan){
			creObj = true;
			if(gCScr.numCri > 0 && tpCrOb == 0){
				StartCoroutine("CreatePowerUp");
			}
			if(auSou){
				if(!auSou.isPlaying){
					auSou.clip = atMeSo;
					auSou.Play();
				}
			}
		}
		}//Final PC

		if(test == false){
		//Controles movil

		if(tocSue){
		coyoteJump = 0.2f;
		}else{
			coyoteJump -= Time.deltaTime;
		}
		if (coyoteJump < 0){
		coyoteJump = 0;
		}

		// Touch jump needs tocSue directly; coyoteJump is updated in this branch but not checked.
		if(touScr.botUno && tocSue){
			jumpCu = jumpTi;
		}

		if(touScr.botDos && tpAtMe == 0 && tocSue && recDan == false){
			ataMel = true;
			if(auSou){
				if(!auSou.isPlaying){
					auSou.clip = atMeSo;
					auSou.Play();
				}
			}
			tpAtMe = cdAtMe;
		}
		if(touScr.botTre && tpCrOb == 0 && recDan == false){
			creObj = true;
			if(gCScr.numCri > 0){
			try{
				if(tpCrOb == 0){
					StartCoroutine("CreatePowerUp");
				}
			}catch{
				print("Cant summon item");
			}
			if(auSou){
				if(!auSou.isPlaying){
					auSou.clip = atMeSo;
					auSou.Play();
					}
				}
			}
		}
		}//Final touScr

		if(tpAtMe < cdAtMe / 2){
			ataMel = false;
		}

		if(tpCrOb == 0){
			creObj = false;
		}

		// The kaput guard makes the fall cost one hit and call Dead only once per death.
		if(transform.position.y < -6 && kaput == false){
			alturaCamara aLC = (alturaCamara) avCaPo.GetComponent ("alturaCamara");
			aLC.camPos = 0;
			gCScr.hits--;
			Dead();
		}

		if(jumpCu > 0){
			jumpCu -= Time.deltaTime;
		}
		if(jumpCu < 0){
			jumpCu = 0f;
		}

		if(acti > 0){
			acti -= Time.deltaTime;
		}
		if(acti < 0){
			acti = 0f;
		}

		if(tpCrOb > 0){
			tpCrOb -= Time.deltaTime;
		}
		if(tpCrOb < 0){
			tpCrOb = 0f;
		}

		if(tpAtMe > 0){
			tpAtMe -= Time.deltaTime;
		}
		if(tpAtMe < 0){
			tpAtMe = 0f;
		}

		if(tpReDa > 0){
			tpReDa -= Time.deltaTime;
		}
		if(tpReDa < 0){
			tpReDa = 0f;
		}
		if(tpReDa == 0){
			recDan = false;
		}

		// Ground check: a ray of length altPier straight down against layer mask 1, ignoring
		// triggers.
		if(Physics.Raycast(transform.position, -Vector3.up, altPier, 1, QueryTriggerInteraction.Ignore)){
			tocSue = true;
		}else{
			tocSue = false;
		}

		if(powUp){
			powUpCd += powUpTi;
			powUp = false;
		}

		if(powUpCd < 0){
			powUpCd = 0f;
		}
		if(powUpCd > 0){
			powUpCd -= Time.deltaTime;
		}

		try{
			// The speed trail shows only while powUpCd is nonzero.
			if(powUpCd == 0){
				traRen.gameObject.SetActive(false);
			}else{
				traRen.gameObject.SetActive(true);
			}
		}catch{
			print("norendertrail");
		}

	}

	/// <summary>
	/// Spends one crystal, spawns objIns[gCScr.itemBuy] at objSal and starts the summon cooldown;
	/// itemBuy must index objIns.
	/// </summary>
	IEnumerator CreatePowerUp(){
		gCScr.numCri--;
		Instantiate(objIns[gCScr.itemBuy], objSal.position, objSal.rotation);
		tpCrOb = cdCrOb;
		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// Speed priority: the power-up boost wins, then the damage boost, and otherwise walk/run
	/// speed.
	/// </summary>
	void FixedUpdate (){
		if(powUpCd > 0){
			moveSpe = speBoos;
		}
		if(recDan == true && powUpCd <= 0){
			moveSpe = damBoos;
		}
		if(recDan == false && powUpCd == 0){
			moveSpe = momeSpe;
		}

		if(pueMov == true){

			// The 0.71 factor limits diagonal speed only when both axes are positive; keyboard and
			// touch translations are both applied and add up.
			if(Input.GetAxis("Horizontal") > 0 && Input.GetAxis("Vertical") > 0){
				transform.Translate(Input.GetAxis("Horizontal")*Time.deltaTime*moveSpe*.71f,0,Input.GetAxis("Vertical")*Time.deltaTime*moveSpe*.71f);
			}else{
				transform.Translate(Input.GetAxis("Horizontal")*Time.deltaTime*moveSpe,0,Input.GetAxis("Vertical")*Time.deltaTime*moveSpe);
			}

			if(touScr.facX > 0 && touScr.facY > 0){
				transform.Translate(touScr.facX*Time.deltaTime*moveSpe*.71f,0,touScr.facY*Time.deltaTime*moveSpe*.71f);
			}else{
				transform.Translate(touScr.facX*Time.deltaTime*moveSpe,0,touScr.facY*Time.deltaTime*moveSpe);
			}

		// While jumpCu is nonzero, gravity is off and the hero is moved up in world space; at 0,
		// gravity resumes.
		if(jumpCu != 0f){
rigBod.useGravity = false;
			jumpHe = 2*jumpTr*jumpCu;
			transform.Translate(Vector3.up * jumpHe * Time.deltaTime, Space.World);
		}
		if(jumpCu == 0f){
rigBod.useGravity = true;
}
	}

	}

/// <summary>
/// Moves the shared particle object above the hero for 1.4 s, then parks it at (50, 50, 50).
/// </summary>
IEnumerator PowPar(){
	powPar.transform.position = this.transform.position + new Vector3(0, 2, -0.5f);
	yield return new WaitForSeconds(1.4f);
	powPar.transform.position = new Vector3(50, 50, 50);
}

	void OnTriggerEnter(Collider other){
		// Camera-height zones set alturaCamara.camPos to 0, 1 or 2.
		if(other.transform.CompareTag("CameraHe0")){
			alturaCamara aLC = (alturaCamara) avCaPo.GetComponent ("alturaCamara");
			aLC.camPos = 0;
		}
		if(other.transform.CompareTag("CameraHe1")){
			alturaCamara aLC = (alturaCamara) avCaPo.GetComponent ("alturaCamara");
			aLC.camPos = 1;
		}
		if(other.transform.CompareTag("CameraHe2")){
			alturaCamara aLC = (alturaCamara) avCaPo.GetComponent ("alturaCamara");
			aLC.camPos = 2;
		}

		// The particle and camera effects run on every enemy contact; the sound, the hit and 1.5 s
		// of immunity apply only when the hero is not already immune.
		if(other.transform.CompareTag("Enemy")){
			StartCoroutine(PowPar());
			StartCoroutine(agiCam());
			if(recDan == false){
			if(auSou){
				auSou.clip = herido;
				auSou.Play();
			}
			recDan = true;
			gCScr.hits--;
			tpReDa = cdReDa;
			}
		}

		if(other.transform.CompareTag("Tornillo")){
			if(auSou){
				auSou.clip = sonPik;
				auSou.Play();
			}
		}

		if(other.transform.CompareTag("Dead") && kaput == false){
			alturaCamara aLC = (alturaCamara) avCaPo.GetComponent ("alturaCamara");
			aLC.camPos = 0;
			gCScr.hits--;
			Dead();

		}
		}
	
/// <summary>
/// Standing on a moving or falling platform parents the hero to it so the hero rides along;
/// OnTriggerExit unparents.
/// </summary>
void OnTriggerStay(Collider other){
		if(other.transform.CompareTag("SueloMovil")){
			transform.SetParent(other.gameObject.transform);
			caida = false;
			tocSue = true;
		}
		if(other.transform.CompareTag("FallingPlatform")){
			caida = false;
			tocSue = true;
			transform.SetParent(other.transform);
		}
	}
	
	void OnTriggerExit(Collider other){
		if(other.transform.CompareTag("SueloMovil")){
			transform.parent = null;
		}
		if(other.transform.CompareTag("FallingPlatform")){
			transform.parent = null;
		}
	}

	/// <summary>
	/// Narrows the field of view to 50 and raises shoDam for 1.4 s; the Lerp factor 0.5*Time.time
	/// is clamped to 1 once Time.time reaches 2, giving 60.
	/// </summary>
	IEnumerator agiCam(){
	avMaCa.GetComponent<Camera>().fieldOfView = 50;
	gCScr.shoDam = true;
	yield return new WaitForSeconds(1.4f);
	avMaCa.GetComponent<Camera>().fieldOfView = Mathf.Lerp (50, 60, .5f * Time.time);
	gCScr.shoDam = false;
	}

	/// <summary>
	/// The death effect spawns only if the hero was not already dead; movement, camera follow,
	/// physics and renderers are stopped until espTre respawns the hero.
	/// </summary>
	public void Dead(){
		if(auSou){
			auSou.clip = muerto;
			auSou.Play();
		}
		if (muertes){
			if(kaput == false){
				Instantiate(muertes, transform.position, transform.rotation);
			}
		}
	kaput = true;
	skiPro.GetComponent<Renderer>().enabled = false;
	for(int i = 0; i < objToHide.Length; ++i){
			objToHide[i].GetComponent<Renderer>().enabled = false;
		}
	pueMov = false;
	camFol cF = (camFol) avMaCa.GetComponent ("camFol");
	cF.camLer = false;
	rigBod.Sleep();
	avSomb.GetComponent<Renderer>().enabled = false;
	StartCoroutine (espTre());
	}

	/// <summary>
	/// Clears patada on the MovimientoCorporal of the Player-tagged object.
	/// </summary>
	void resPat(){
		movCor = GameObject.FindGameObjectWithTag("Player");
		MovimientoCorporal mC = (MovimientoCorporal) movCor.GetComponent ("MovimientoCorporal");
		mC.patada = false;
	}

	/// <summary>
	/// After one second restores the renderers, teleports to posIni, wakes physics and re-enables
	/// movement; camera follow returns 0.5 s later.
	/// </summary>
	IEnumerator espTre(){
	yield return new WaitForSeconds(1f);
	skiPro.GetComponent<Renderer>().enabled = true;
	for(int i = 0; i < objToHide.Length; ++i){
			objToHide[i].GetComponent<Renderer>().enabled = true;
		}
	avSomb.GetComponent<Renderer>().enabled = true;
	transform.position = posIni;
	rigBod.WakeUp();
	kaput = false;
	pueMov = true;
	resPat();
	yield return new WaitForSeconds(0.5f);
	//Reactiva camara
	camFol cF = (camFol) avMaCa.GetComponent ("camFol");
	cF.camLer = true;
	}
}
