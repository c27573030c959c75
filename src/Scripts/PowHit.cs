using UnityEngine;

public class PowHit : MonoBehaviour
{
    GameObject mirCam;

    // Start is called before the first frame update
    void Start()
    {
        mirCam = GameObject.FindGameObjectWithTag("MainCamera");
    }

    // Update is called once per frame
    void Update()
    {
        
        // Faces the main camera every frame, like a billboard.
        transform.LookAt(mirCam.transform.position);
    }
}
