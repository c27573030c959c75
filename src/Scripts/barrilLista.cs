/*
 * A barrel pickup that, when the player enters its trigger, reports barrel numObj to the game
 * controller's sumaBar, logs an analytics event, plays the pickup clip on the player's AudioSource
 * and destroys itself.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class barrilLista : MonoBehaviour
{
    public int numObj;
    gamConScr gCScr;
    public AudioSource auSou;
    public AudioClip sonPik;
    // Start is called before the first frame update
    void Start()
    {
        gCScr = (gamConScr)GameObject.FindGameObjectWithTag("GameController").GetComponent("gamConScr");
        auSou = GameObject.FindGameObjectWithTag("Player").GetComponentInParent<AudioSource>();

        // Values outside 1 to 5 only print a warning; the pickup is not disabled.
        if( numObj < 1 || numObj > 5 ){
            print("Numero de barril erroneo");
        }
    }


    private void OnTriggerEnter(Collider other){
        if(other.transform.CompareTag("Player")){
            gCScr.sumaBar(numObj);
            
            Analytics.CustomEvent("Pantalla "+gCScr.curPantalla + " barril "+numObj);
            try{
                // The destroy after this block runs whether or not playback throws.
                if(auSou){
                    auSou.clip = sonPik;
                    auSou.Play();
                }
            }catch{
                Destroy(transform.gameObject);
            } 
            Destroy(transform.gameObject);
        }
    }
}
