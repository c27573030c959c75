/*
 * A pickup that raises gCScr.maxHit by one and refills hits; 0.3 s after start it destroys itself
 * if curHitMax is already set, so it can be taken only once.
 */
using UnityEngine;
using System.Collections;

public class hitPointPermanent : MonoBehaviour {
	private gamConScr gCScr;
	public int numPow = 1;
	
	void Start () {
	gCScr = (gamConScr) GameObject.FindGameObjectWithTag("GameController").GetComponent ("gamConScr");
	StartCoroutine(LateStart()); 	
	}
	IEnumerator LateStart(){
	yield return new WaitForSeconds(0.3f);
	if(gCScr.curHitMax == true){
	Destroy(this.gameObject);
	}
	}
	
	void OnTriggerEnter(Collider other){
		if(other.transform.CompareTag("Player")){
			gCScr.curHitMax = true;
			gCScr.maxHit ++;
			gCScr.hits = gCScr.maxHit;
			Destroy(this.gameObject);
		}
	}
}
