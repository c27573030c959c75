/*
 * A pickup that sets powUp on the hero component found in Start when the player enters its
 * trigger, then destroys itself.
 */
using UnityEngine;

public class botasPowerUp : MonoBehaviour
{
    hero herScr;
    // Start is called before the first frame update
    void Start()
    {
        herScr = GameObject.FindGameObjectWithTag("Player").GetComponentInParent<hero>();
    }

    private void OnTriggerEnter(Collider other){
        if(other.transform.CompareTag("Player")){
            herScr.powUp = true;
            Destroy(transform.gameObject);
        }
    }
}
