/*
 * Destroys its own object when a collider tagged tagADestruir, "Damage" by default, enters its
 * trigger.
 */
using UnityEngine;

public class trigerDestroy : MonoBehaviour {

    public string tagADestruir = "Damage";

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.CompareTag(tagADestruir) == true)
        {

            Destroy(this.transform.gameObject);
			
        }
    }
}
