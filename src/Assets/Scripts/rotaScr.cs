using UnityEngine;

public class rotaScr : MonoBehaviour {

public int rotX;
public int rotY;
public int rotZ;

    // Use this for initialization
    void Start()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Values are degrees per second; deltaTime keeps the speed frame-rate independent.
        transform.Rotate(new Vector3(rotX * Time.deltaTime, rotY * Time.deltaTime, rotZ * Time.deltaTime));
	}
}
