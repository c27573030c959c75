/*
 * After timeExp seconds the light pulses: intensity ping-pongs between 0 and 8, rising over one
 * second and falling over the next.
 */
using UnityEngine;

public class luces : MonoBehaviour
{
public Transform luzRoja;
public bool creado;
public Light li;
public float timeExp = 8f;
	
	void Start ()
	{
	li = GetComponent<Light>();
	}

	
	void Update ()
	{
if (Time.timeSinceLevelLoad > timeExp && creado == false) {
			li.intensity = 0f;
			creado = true;

}
	
if(creado == true){
	li.intensity = Mathf.PingPong(Time.time * 8f, 8f);
}
	}
}
