/*
 * Calls Achieve on the conectGooglePlay component once curTor on the GameController's MapScript
 * exceeds 1000.
 */
using UnityEngine;

public class logroTornillos:MonoBehaviour
{
    MapScript aVGamCtrl;
    conectGooglePlay callPlay;
    bool hecho;

    public string elLogro;


    void Start()
    {

        aVGamCtrl = GameObject.FindGameObjectWithTag("GameController").GetComponent<MapScript>();
        callPlay = GameObject.FindGameObjectWithTag("GooglePlayTag").GetComponent<conectGooglePlay>();
        if (elLogro == string.Empty)
        {
            Debug.LogWarning("falta poner string del logro en el mapa");
        }
    }
    void Update()
    {
        // Strictly greater: 1000 does not qualify, 1001 does; the call repeats each frame while it
        // holds.
        if(aVGamCtrl.GetComponent<MapScript>().curTor > 1000)
        {
            callPlay.Achieve(elLogro);
        }
    }
}
