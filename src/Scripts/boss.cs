using UnityEngine;

public class boss : MonoBehaviour
{
    public float cdBb = 3f;
    public Transform bolaFuego;
    public Transform salida1, salida2;

    float acti;
    public GameObject avHero;
    // Start is called before the first frame update
    void Start()
    {
        acti = 0f;
        avHero = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        if(acti > 0f){
            acti -=Time.deltaTime;
        }
        if(acti < 0f){
            acti = 0f;
        }
    }

    //si el heroe esta dentro de la zona esta disparara contra el
    private void OnTriggerStay(Collider other){
        // Fires one ball from each exit at most once every cdBb seconds. Update clamps acti to
        // exactly 0, so this == 0 test can pass.
        if(other.transform.CompareTag("Player") && acti == 0f ){
            Instantiate(bolaFuego, salida1.position, transform.rotation );
            Instantiate(bolaFuego, salida2.position, transform.rotation );
            acti = cdBb;
        }
    }
}
