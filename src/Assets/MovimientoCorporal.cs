/*
 * Turns the character to face one of eight 45° headings chosen from the on-screen joystick and
 * then from the keyboard axes. The keyboard is checked second, so it overrides the joystick in the
 * same frame. When girPat reports an enemy within 7 units, the character turns toward that enemy
 * instead, 2.5 times faster.
 */
using UnityEngine;
//ESTE SCRIPT ES PARA QUE EL PERSONAJE PROTAGONISTA rote para mirar a su alrededor
public class MovimientoCorporal : MonoBehaviour {

	/// <summary>
	/// Target yaw in degrees, always one of 0, 45, …, 315.
	/// </summary>
	float nuePos;
	public int velGir=15;
	public bool patada;
	Vector3 laDir;
	Quaternion elLook;
	touchScript touScr;
	// Use this for initialization
	void Start () {
		nuePos = 0;
		touScr = (touchScript )GameObject.FindGameObjectWithTag("Joystick").GetComponent("touchScript");
		patada = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(!patada){
			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0, nuePos, 0), Time.deltaTime * velGir);
		}
		if(patada){
			transform.rotation = Quaternion.Slerp(transform.rotation, elLook, Time.deltaTime * velGir*2.5f);
		}
		// Straight directions require the other axis to be exactly 0. For example, facX 0.7 with
		// facY −0.6 selects 135; facX 0.7 with facY 0.3 matches no case and keeps the previous
		// heading.
		if(touScr.facY >= 0.5f && touScr.facX == 0){
			nuePos = 0;
		}
		else if(touScr.facX >= 0.5f && touScr.facY >= 0.5f){
			nuePos = 45f;
		}
		else if(touScr.facX >= 0.5f && touScr.facY == 0){
			nuePos = 90f;
		}
		else if(touScr.facX >= 0.5f && touScr.facY <= -0.5f){
			nuePos = 135f;
		}
		else if(touScr.facY <= -0.5f && touScr.facX == 0){
			nuePos = 180f;
		}
		else if(touScr.facX <= -0.5f && touScr.facY <= -0.5f){
			nuePos = 225f;
		}
		else if(touScr.facX <= -0.5f && touScr.facY == 0){
			nuePos = 270f;
		}
		else if(touScr.facX <= -0.5f && touScr.facY >= 0.5f){
			nuePos = 315f;
		}

		if(Input.GetAxis("Vertical")>= 0.5f && Input.GetAxis("Horizontal") == 0){
			nuePos = 0;
		}
		else if(Input.GetAxis("Horizontal") >= 0.5f && Input.GetAxis("Vertical") >= 0.5f){
			nuePos = 45f;
		}
		else if(Input.GetAxis("Horizontal") >= 0.5f && Input.GetAxis("Vertical") == 0){
			nuePos = 90f;
		}
		else if(Input.GetAxis("Horizontal") >= 0.5f && Input.GetAxis("Vertical") <= -0.5f){
			nuePos = 135f;
		}
		else if(Input.GetAxis("Vertical") <= -0.5f && Input.GetAxis("Horizontal") == 0){
			nuePos = 180f;
		}
		else if(Input.GetAxis("Horizontal") <= -0.5f && Input.GetAxis("Vertical") <= -0.5f){
			nuePos = 225f;
		}
		else if(Input.GetAxis("Horizontal") <= -0.5f && Input.GetAxis("Vertical") == 0){
			nuePos = 270f;
		}
		else if(Input.GetAxis("Horizontal") <= -0.5f && Input.GetAxis("Vertical") >= 0.5f){
			nuePos = 315f;
		}
	}

	public void girPat(Vector3 avEnem){
		float dist = Vector3.Distance(transform.position, avEnem);
		if(dist < 7){
			patada = true;
		}else{
			patada = false;
		}
		// The enemy position is flattened to y 0, and the y of the result is cleared after
		// normalizing, so the look rotation stays level. This is also why normalizing before the
		// clear can leave it slightly under unit length.
		laDir = (new Vector3(avEnem.x, 0, avEnem.z) - transform.position).normalized;
		laDir.y = 0;
		elLook = Quaternion.LookRotation(laDir);
	}
}
