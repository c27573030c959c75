/*
 * After timeExp seconds, eases this object toward nuePos, covering curSpe*deltaTime of the
 * remaining distance each frame.
 */
using UnityEngine;

public class movCapsula : MonoBehaviour
{
public Transform nuePos;
public bool creado;
public float timeExp = 10f;
public float curSpe = 6f;
	
	void Start ()
	{
	
	}

	
	void Update ()
	{

if(Time.timeSinceLevelLoad > timeExp){
transform.position = Vector3.Lerp(transform.position, nuePos.position, curSpe * Time.deltaTime);
}

	}
}
