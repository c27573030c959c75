/*
 * Grants an achievement when a watched object is gone: Update polls ObjParaDestruir each frame,
 * calls Achieve once on null, then removes this component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LogroPorDestruccion : MonoBehaviour
{
    public GameObject ObjParaDestruir;
    public string elLogro;
    conectGooglePlay callPlay;

    // Start is called before the first frame update
    void Start()
    {
        callPlay = GameObject.FindGameObjectWithTag("GooglePlayTag").GetComponent<conectGooglePlay>();
        if(elLogro == string.Empty)
        {
            Debug.LogWarning("falta poner string del logro todos los barriles");
        }
    }


    // Update is called once per frame
    void Update()
    {
        if (ObjParaDestruir == null)
        {
            callPlay.Achieve(elLogro);
            StartCoroutine(BorrarEsto());
            // Stops Update so Achieve fires once; the started coroutine still runs and destroys
            // this component three seconds later.
            enabled = false;
            
        }
    }
    IEnumerator BorrarEsto()
    {
        yield return new WaitForSeconds(3);
        Destroy(this);
    }
}
