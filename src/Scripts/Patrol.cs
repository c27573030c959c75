using UnityEngine;

public class Patrol : MonoBehaviour {
    public Vector3 puntoA;
    Vector3 puntoB;
    public bool seMueve;
    public bool patrulla = true;
    public float velocidad = 4f;
    public bool estaActiva = true;

    // Start is called before the first frame update
    void Start () {
        // puntoB is taken from the spawn position, so the patrol runs between where the object
        // starts and puntoA.
        puntoB = transform.position;
    }

    // Update is called once per frame
    void Update () {
        //al tener las dos variables activadas cumplira con el objetivo de ir y venir entre los puntos
        if (patrulla && estaActiva) {
            // Unity's Vector3 == tolerates tiny differences, and MoveTowards lands exactly on its
            // target, so these checks flip direction on arrival.
            if (transform.position == puntoA) {
                seMueve = false;
            }
            if (transform.position == puntoB) {
                seMueve = true;
            }
            //hacemos un calculo de la velocidad en tiempo real
            float stepPat = velocidad * Time.deltaTime;
            if (seMueve) {
                transform.position = Vector3.MoveTowards (transform.position, puntoA, stepPat);
            }
            if (!seMueve) {
                transform.position = Vector3.MoveTowards (transform.position, puntoB, stepPat);
            }
        }
        //en el caso de que solo tenga la variable activa sin patrulla se movera al punto A y le dejara estatico en vez 
        //de regresar a su punto inicial
        if (!patrulla && estaActiva) {
            if (transform.position == puntoA) {
                seMueve = false;
            }
            float stepPat = velocidad * Time.deltaTime;
            if (seMueve) {
                transform.position = Vector3.MoveTowards (transform.position, puntoA, stepPat);
            }
        }
    }

    /// <summary>
    /// Any collision turns movement back on; this class never sets estaActiva to false.
    /// </summary>
    private void OnCollisionEnter (Collision other) {
        estaActiva = true;
    }
}
