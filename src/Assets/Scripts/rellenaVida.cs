/*
 * A health pickup that, when the player touches it, sets gamConScr.hits back to maxHit and then
 * removes itself. Update decides whether it can be taken, but only while the player is close.
 */
using UnityEngine;

public class rellenaVida : MonoBehaviour {

	private GameObject avHero;
	private gamConScr gCScr;
	private bool cogible;

 public rellenaVida ()
	{


	}
	
// Use this for initialization
	void Start () 
	{	
	
		gCScr = (gamConScr) GameObject.FindGameObjectWithTag ("GameController").GetComponent ("gamConScr");
		avHero = GameObject.FindGameObjectWithTag ("Player");
	}
	
// Update is called once per frame
	void Update () 
	{
	

		// Only horizontal distance is checked; outside 3 units cogible keeps its last value.
		if (Mathf.Abs (avHero.transform.position.x - this.transform.position.x) < 3) 
		{
		
			// With hits already at maxHit the pickup cannot be taken and stays in the scene.
			if(gCScr.maxHit == gCScr.hits)
			{

				cogible = false;

			}

			else
			{
			
				cogible = true;
			
			}
		}
		
	}

	void OnTriggerEnter(Collider other)
	{

		if (cogible && other.transform.CompareTag ("Player") == true) 
		{
		
		
			gCScr.hits = gCScr.maxHit;

			// With no parent, transform.parent is null and reading gameObject throws, so the catch
			// removes only this object.
			try
			{

				Destroy(this.transform.parent.gameObject);

			}
			catch
			{

				Destroy(this.transform.gameObject);

			}
		}
	}

}
