/*
 * A secret pickup: when the player enters its trigger it sets the controller's curSecreto, asks
 * the conectGooglePlay object to unlock the achievement named in logro, sends an analytics event
 * and plays the pickup clip. The object is removed two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class brainPickup : MonoBehaviour
{
    public string logro;
    gamConScr gCScr;
    conectGooglePlay cGPScr;
    public AudioSource auSou;
    public AudioClip sonPik;
    // Start is called before the first frame update
    void Start()
    {
        gCScr = (gamConScr)GameObject.FindGameObjectWithTag("GameController").GetComponent("gamConScr");

        // An empty logro only logs a warning; the pickup still calls Achieve with it.
        if(logro == null || logro == string.Empty){
            Debug.LogWarning("falta poner logro del cerebro");
        }

    }

    private void OnTriggerEnter(Collider other){
        if(other.transform.CompareTag("Player")){
            gCScr.curSecreto = true;
            // Looked up on each pickup rather than in Start, so the GooglePlayTag object only has
            // to exist when the brain is collected.
            cGPScr = (conectGooglePlay)GameObject.FindGameObjectWithTag("GooglePlayTag").GetComponent("conectGooglePlay");
            cGPScr.Achieve(logro);
            
            Analytics.CustomEvent("cerebro cogido en pantalla " + gCScr.curPantalla);

            try{
                if(auSou){
                    auSou.clip = sonPik;
                    auSou.Play();
                }
            }catch{
                StartCoroutine(EsperaDosSegundos());
                Destroy(transform.gameObject, 2f);
            } 
            StartCoroutine(EsperaDosSegundos());
            // The object stays for two seconds, during which another trigger entry by the player
            // repeats these steps.
            Destroy(transform.gameObject, 2f);
        }
    }

    IEnumerator EsperaDosSegundos(){
        yield return new WaitForSeconds(2f);
    }
}
