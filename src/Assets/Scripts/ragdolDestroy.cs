using UnityEngine;

public class ragdolDestroy : MonoBehaviour {

    public ragdolDestroy()
    {



    }

	// Update is called once per frame
	void Update () 
    {

        if (transform.position.y < -30)
        {

            // Removes the grandparent, so this must sit two levels deep.
            Destroy(transform.parent.parent.gameObject);



        }


    }
}
