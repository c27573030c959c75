/*
 * A collectible that, on player contact, plays sonPik through the player's AudioSource, calls
 * gCScr.TorPic and then destroys its parent object.
 */
using UnityEngine;

public class tornillo : MonoBehaviour {

	public AudioSource auSou;
	public AudioClip sonPik;
	private gamConScr gCScr;
	private GameObject avPlay;

	public tornillo()
	{



	}

	// Use this for initialization
	void Start () {
	
		gCScr = (gamConScr) GameObject.FindGameObjectWithTag ("GameController").GetComponent ("gamConScr");
		avPlay = GameObject.FindGameObjectWithTag ("Player");
		// This replaces any AudioSource assigned in the Inspector with the one found on the player
		// or its parents.
		auSou = avPlay.GetComponentInParent<AudioSource> ();  
	

	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnTriggerEnter(Collider other)
	{

		if (other.transform.CompareTag ("Player") == true) 
		{
		
		
				
			// Without an AudioSource on the player the pickup is still counted, just silently.
			if(auSou)
			{
				auSou.clip = sonPik;
				auSou.Play();		
			}
		
		
		
		}

		if (other.transform.CompareTag ("Player") == true) 
		{
		
		
			gCScr.TorPic();
			// The collider lives on a child; removing the parent also removes this object.
			Destroy(this.transform.parent.gameObject);
			
			
		}

	}

}
