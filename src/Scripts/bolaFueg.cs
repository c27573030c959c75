/*
 * A fireball that flies toward a point fixed at spawn: the player's position offset by a random
 * whole-number X and Z, at height 0.5. On arrival it is retagged NoDamage. When a Damage-tagged
 * collider hits it, its target switches to the LavaTank object and it becomes Damage itself. It is
 * destroyed after destroT seconds, or at once when the LavaTank object is gone.
 */
using UnityEngine;

public class bolaFueg : MonoBehaviour
{
    public GameObject avHero;

    public GameObject lavTank;

    public float speed = 5f;
    public float destroT = 10f;

    Vector3 posHer;
    bool posQui;

    int punX,punZ;

    bool ataca;
    // Start is called before the first frame update
    void Start()
    {
        avHero = GameObject.FindGameObjectWithTag("Player");
        lavTank = GameObject.FindGameObjectWithTag("LavaTank");
        posQui = true;
        posHer = avHero.transform.position;
        // Range with ints excludes the upper bound, so each offset runs from -3 to 2.
        punX = UnityEngine.Random.Range(-3,3);
        punZ = UnityEngine.Random.Range(-3,3);

        ataca = true;
    }

    // Update is called once per frame
    void Update()
    {
        if(posQui){
            posQui = false;
        }
        Destroy(gameObject,destroT);

        Vector3 auxPun = new Vector3(punX,0.5f,punZ);
        transform.position = Vector3.MoveTowards(transform.position, posHer + auxPun, speed*Time.deltaTime);
        // MoveTowards stops exactly on the target, so equality is reached; ataca makes the retag
        // happen only once.
        if(transform.position==posHer+auxPun && ataca){
            transform.tag = "NoDamage";
            ataca = false;
        }

        //si el jefe desaparece es por haber terminado la partida
        if(!lavTank){
            Destroy(transform.gameObject);
        }
    } 

    private void OnTriggerEnter(Collider other){
        if(other.transform.CompareTag("Damage")){
            if(lavTank){
                // The deflected ball keeps its random offset, so it aims near the tank rather than
                // at its centre.
                posHer = lavTank.transform.position;
            }
            
            transform.tag = "Damage";
        }
    }
}
