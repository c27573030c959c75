/*
 * Once timeExp seconds have passed since level load, spawns four explos and one bolaFue at this
 * spot and destroys itself; creado makes this happen only once.
 */
using UnityEngine;

public class explosionNave : MonoBehaviour
{
public Transform explos;
public Transform bolaFue;
public bool creado;
public float timeExp = 14f;
	
	void Start ()
	{
	
	}

	
	void Update ()
	{
if(Time.timeSinceLevelLoad > timeExp && creado == false){
Instantiate(explos, transform.position, transform.rotation);
Instantiate(explos, transform.position, transform.rotation);
Instantiate(explos, transform.position, transform.rotation);
Instantiate(explos, transform.position, transform.rotation);
Instantiate(bolaFue, transform.position, transform.rotation);
creado = true;
			Destroy(this.gameObject);
}
	}
}
