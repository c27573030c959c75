using UnityEngine;

public class estallido : MonoBehaviour
{
    public GameObject aVPuerta;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerStay(Collider other)
    {
        if (other.transform.CompareTag("Player"))
        {
            // Knocks the door along -z with an impulse, then removes this trigger so later frames
            // don't push again.
            aVPuerta.GetComponent<Rigidbody>().AddForce(0, 0, -12, ForceMode.Impulse);
            Destroy(gameObject);
        }
    }
}
