/*
 * Places this object each frame at the player's position plus one of three offsets picked by
 * camPos: 0 normal, 1 plataf, 2 mele.
 */
using UnityEngine;

public class alturaCamara : MonoBehaviour
{
    public GameObject avHero;
    Vector3 nuePos;
    public int camPos;

    public Vector3 normal = new Vector3(0f, 12f, -6f);
    public Vector3 plataf = new Vector3(0f, 15f, -4f);
    public Vector3 mele = new Vector3(0f, 4f, -6f);
    // Start is called before the first frame update
    void Start()
    {
        camPos = 0;
        avHero = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        // Any other camPos keeps the last offset chosen; for example 3 after 1 stays at plataf (0,
        // 15, -4).
        if(camPos == 0){
            nuePos = normal;
        }

        if(camPos == 1){
            nuePos = plataf;
        }

        if(camPos == 2){
            nuePos = mele;
        }

        transform.position = avHero.transform.position+nuePos;
    }
}
