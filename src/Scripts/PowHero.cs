using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PowHero : MonoBehaviour
{
    GameObject powHer;
    GameObject mirCam;
    // Start is called before the first frame update
    void Start()
    {
        powHer = GameObject.FindGameObjectWithTag("PowHeroe");
        mirCam = GameObject.FindGameObjectWithTag("MainCamera");
    }

    // Update is called once per frame
    void Update()
    {
        // Turns to face the main camera every frame, like a billboard.
        transform.LookAt(mirCam.transform.position);
    }

    /// <summary>
    /// Must be run with StartCoroutine. It shows the shared PowHeroe object just above and in front
    /// of the hit for 0.5 s, then parks it at (100,100,100).
    /// </summary>
    public IEnumerator PowPar(Transform impacto){
            powHer.transform.position = impacto.position+new Vector3(0f, 0.5f, -0.5f);
            yield return new WaitForSeconds(0.5f);
            powHer.transform.position = new Vector3(100f, 100f, 100f);


    }
}
