/*
 * Destroys this door when the player enters its trigger once aVLlave is destroyed or unset.
 */
using UnityEngine;

public class PuertaApert : MonoBehaviour {
    public Transform aVLlave;
    private void OnTriggerEnter (Collider other) {
        if (other.transform.CompareTag ("Player")) {
            if(!aVLlave){
                Destroy(gameObject);
            }
        }
    }
}
