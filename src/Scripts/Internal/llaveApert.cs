/*
 * Destroys this object when a Player-tagged collider enters.
 */
using UnityEngine;

public class llaveApert : MonoBehaviour {

	void OnTriggerEnter(Collider other){
if(other.transform.CompareTag("Player")){
Destroy(this.gameObject);
}
	}
	
}
