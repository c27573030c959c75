/*
 * A Player entering the trigger starts cD at cDTime. While cD is between 0 and tiempoCaida, the
 * platform moves toward caida below its start point. Below tiempoInvisible, laPlataforma's
 * collider and renderer are off. At 0 they come back and the platform snaps to its start. With the
 * defaults, it waits 1.5 s, sinks for 1.5 s, and is hidden for the last 0.7 s.
 */
using UnityEngine;

public class fallingPlatform : MonoBehaviour
{
    public Transform laPlataforma;

    private Vector3 puntoB;
    public float caida = 5f;
    public float velocidad = 4f;

    private float cD = 3f;
    public float cDTime = 3f;
    public float tiempoCaida = 1.5f;
    public float tiempoInvisible = 0.7f;
   

    // Use this for initialization
    void Start()
    {
        puntoB = transform.position;
        cD = 0;
      
    }

    // Update is called once per frame
    void Update()
    {
        float step = velocidad * Time.deltaTime; // calculate distance to move

        if (cD < 0)
        {
            cD = 0;
        }
        // At zero this runs every frame, holding the platform at its start point.
        if (cD == 0)
        {
            laPlataforma.GetComponent<BoxCollider>().enabled = true;
            laPlataforma.GetComponent<Renderer>().enabled = true;
            transform.position = puntoB;
        }
        if (cD > 0)
        {
            cD -= Time.deltaTime;
        }
        if (cD > 0 && cD < tiempoCaida)
        {
            // At 4 units per second over 1.5 s it could cover 6 units, but MoveTowards stops it at
            // the 5-unit drop.
            transform.position = Vector3.MoveTowards(transform.position, puntoB + new Vector3(0, -1 * caida, 0), step);
        }
        if (cD < tiempoInvisible && cD > 0)
        {
            laPlataforma.GetComponent<BoxCollider>().enabled = false;
            laPlataforma.GetComponent<Renderer>().enabled = false;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // Triggering again before the timer ends restarts the countdown at cDTime.
            cD = cDTime;
        }
    }
}
