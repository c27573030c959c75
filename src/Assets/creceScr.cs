/*
 * Grows the uniform scale from 0.1 toward tamMax at velCrecimiento units per second.
 */
using UnityEngine;

public class creceScr : MonoBehaviour
{

    public int tamMax = 1;
    private float tamano;

    public int velCrecimiento = 1;
    public bool unaVez;

    // Use this for initialization
    void Start()
    {
        tamano = 0.1f;
        unaVez = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (tamano < tamMax)
        {
            tamano = tamano + Time.deltaTime * velCrecimiento;
        }
        // On the frame tamano overshoots, no scale is applied. With tamMax 1, the final scale
        // stays at the last value below 1, such as 0.98.
        if (tamano > tamMax)
        {
            unaVez = false;
        }
        if (unaVez) {
            transform.localScale = new Vector3(tamano, tamano, tamano);
        }
    }
}
