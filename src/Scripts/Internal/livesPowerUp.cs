/*
 * Adds three lives to the game controller when the player enters, then removes the pickup.
 */
using UnityEngine;

public class livesPowerUp : MonoBehaviour {
	private gamConScr gCScr;
	
	void Start () {
	gCScr = (gamConScr) GameObject.FindGameObjectWithTag("GameController").GetComponent ("gamConScr");
	}

	void OnTriggerEnter(Collider other){
		if(other.transform.CompareTag("Player")){
			gCScr.lives += 3;
			Destroy(this.transform.gameObject);
		}
	 }
}
