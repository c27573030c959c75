/*
 * After timeExp seconds, sets y to bob between 0 and 0.3 using PingPong of Time.time*5, keeping x
 * and z.
 */
using UnityEngine;

public class movNave : MonoBehaviour
{
	public bool creado;
	public float timeExp = 8f;
	
	void Start ()
	{
	
	}

	
	void Update ()
	{

if(Time.timeSinceLevelLoad > timeExp){
transform.position = new Vector3(transform.position.x, Mathf.PingPong(Time.time * 5f, 0.3f), transform.position.z);
}

	}
}
