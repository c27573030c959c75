/*
 * Works as a checkpoint. It records its own position at Start, and when the player walks into its
 * trigger it makes that the hero's posIni and shows the usedTele texture.
 */
using UnityEngine;

public class teleporter : MonoBehaviour {

	private Vector3 estPos;
	private GameObject avHero;
	private hero avHe;
	public Texture usedTele;

	public teleporter()
	{


	
	}

	// Use this for initialization
	void Start () {

		estPos = this.transform.position;
		avHero = GameObject.FindGameObjectWithTag ("Player");
		// Looks for hero on the Player-tagged object or one of its parents.
		avHe = avHero.GetComponentInParent<hero>();

	
	}

	void OnTriggerEnter(Collider other)
	{


		if (other.transform.CompareTag("Player") == true) 
		{

						avHe.posIni = estPos;
						// The renderer may start disabled; entering the trigger turns it on.
						gameObject.GetComponent<Renderer>().enabled = true;
						// Accessing material gives this renderer its own material instance, so
						// only this teleporter changes look.
						gameObject.GetComponent<Renderer>().material.mainTexture = usedTele;
						
				}



	}


	// Update is called once per frame
	void Update () {
	
	}
}
