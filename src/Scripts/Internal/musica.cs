/*
 * Restarts cancion on auSou whenever it is not playing, so the song loops; nothing happens if
 * auSou is unset.
 */
using UnityEngine;

public class musica : MonoBehaviour
{
public AudioSource auSou;
public AudioClip cancion;
public float PlaDel = 1f;
	
	void Start ()
	{
	
	}

	
	void Update ()
	{
		if (auSou && !auSou.isPlaying) {
						auSou.clip = cancion;
						auSou.Play ();
				}

	}

	void OnTriggerEnter(){
	}

}
