/*
 * Moves this object toward three waypoints, each during its own time window counted from level
 * load, and keeps the screen awake. Each window eases toward its target with Lerp, so nuePos needs
 * at least 3 entries and tiempo at least 5; between windows the object holds still.
 */
using UnityEngine;

public class pantallaCinematica : MonoBehaviour
{

	public Transform[] nuePos;
	public float[] tiempo;
	public float curSpe;

	// Use this for initialization
	void Start ()
	{
		// The device screen is kept from dimming for the rest of the game, not only during this
		// sequence.
		UnityEngine.Screen.sleepTimeout = UnityEngine.SleepTimeout.NeverSleep;
	}
	
	// Update is called once per frame
	void Update ()
	{


		if (Time.timeSinceLevelLoad < tiempo [0]) 
		{

						// Lerp takes a fixed fraction of the remaining distance each frame, so
						// motion slows on approach: with curSpe 2 at 50 frames per second, 4
						// percent of the gap is closed per frame.
						transform.position = Vector3.Lerp (transform.position, nuePos [0].position, curSpe * Time.deltaTime);
		
		}
	

		if (Time.timeSinceLevelLoad > tiempo [1] && Time.timeSinceLevelLoad < tiempo [2]) 
		{


						transform.position = Vector3.Lerp (transform.position, nuePos [1].position, curSpe * Time.deltaTime);
		
		}
	

		if (Time.timeSinceLevelLoad > tiempo [3] && Time.timeSinceLevelLoad < tiempo [4]) 
		{
			
			
						transform.position = Vector3.Lerp (transform.position, nuePos [2].position, curSpe * Time.deltaTime);
						
		}

	}


}
