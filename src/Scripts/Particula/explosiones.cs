/*
 * Once timeExp seconds have passed since level load, spawns one explos and one fuego here; creado
 * stops repeats, and the object stays.
 */
using UnityEngine;

public class explosiones : MonoBehaviour {
public float timeExp;
public Transform explos;
public Transform fuego;
public bool creado;
	
	void Start () {
	
	}

	void Update () {

if(Time.timeSinceLevelLoad > timeExp && creado == false){
Instantiate(explos, transform.position, transform.rotation);
Instantiate(fuego, transform.position, transform.rotation);
creado = true;
}

	}
}
