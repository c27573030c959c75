/*
 * Key pickup: on player contact it reports numObj to gCScr.sumaLLa, plays sonPik on the player's
 * AudioSource, and destroys itself.
 */
using UnityEngine;

public class llaveLista : MonoBehaviour {
public int numObj;
private gamConScr gCScr;
public AudioSource auSou;
public AudioClip sonPik;

	// Use this for initialization
	void Start () {
	gCScr = (gamConScr) GameObject.FindGameObjectWithTag("GameController").GetComponent ("gamConScr");
	auSou = GameObject.FindGameObjectWithTag("Player").GetComponentInParent<AudioSource>();
	// Keys are numbered 1 to 5; a value outside that range only logs a warning.
	if(numObj < 1 || numObj > 5){
		Debug.LogWarning("Numero de llave erroneo");
	}
	}

	void OnTriggerEnter(Collider other){
		if(other.transform.CompareTag("Player")){
			gCScr.sumaLLa(numObj);
			try{
			if(auSou){
				auSou.clip = sonPik;
				auSou.Play();
				}
			}catch{
			Destroy(this.transform.gameObject);
			}
			Destroy(this.transform.gameObject);
		}
	}
}
