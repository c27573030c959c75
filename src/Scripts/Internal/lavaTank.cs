/*
 * Shields the boss: the boss rigidbody ignores collisions until Damage-tagged triggers bring
 * livesTank below 1, then the tank and this object are destroyed and the boss gets collisions and
 * gravity.
 */
using UnityEngine;

public class lavaTank : MonoBehaviour {
public int livesTank;
public Transform lavTank;
public Transform elBoss;
private Rigidbody rB;

	void Start () {
	
		rB = elBoss.GetComponent<Rigidbody>();
		
		rB.detectCollisions = false;
	}
	
	void Update () {

	if(livesTank < 1){
	Destroy(lavTank.gameObject);
	rB.detectCollisions = true;
	rB.useGravity = true;
	Destroy(this.gameObject);
	}

	}
	
	void OnTriggerEnter(Collider other){
	if(other.transform.CompareTag("Damage")){
	livesTank --;
	}
	}
}
