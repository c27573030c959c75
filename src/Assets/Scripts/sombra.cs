/*
 * Places and orients this object on the surface below the player every frame. It casts a ray
 * straight down from altSom above the player, so it follows the floor under jumps and slopes.
 */
using UnityEngine;

public class sombra : MonoBehaviour {

public float altSom;
private GameObject avProt;
private float caRaLe = 10;
private Ray camRay;
private  RaycastHit floHit;
private Vector3 point;

	// Use this for initialization
	void Start () 
	{	
		avProt = GameObject.FindGameObjectWithTag ("Player");
	}
	
	// Update is called once per frame
	void Update () 
	{

        SomPos();
    }

    public void SomPos()
    {
        // Example: player at y 2 with altSom 1 gives a ray from y 3 that can reach down to y -7.
        point = new Vector3(avProt.transform.position.x, avProt.transform.position.y + altSom, avProt.transform.position.z);

        camRay = new Ray(point, -Vector3.up);
        // The ray is limited to caRaLe, 10 units.
        if (Physics.Raycast(camRay, out floHit, caRaLe))
        {
            transform.position = floHit.point;

           // LookRotation points the object's forward axis along the surface normal.
           transform.rotation = Quaternion.LookRotation(floHit.normal);

            
        }
        else
            transform.position = new Vector3(500, 500, 0);

    }




}
