using UnityEngine;

public class SnakeBoss : MonoBehaviour
{
    float tiempPunt;
    public float elCD = 4f;
    Collider thisCollider;
    // Start is called before the first frame update
    void Start()
    {
        tiempPunt = elCD;
        thisCollider = GetComponent<Collider>();
    }

    // Update is called once per frame
    void Update()
    {
        if(tiempPunt > 0){
            tiempPunt -= Time.deltaTime;
        }

        if(tiempPunt < 0){
            tiempPunt = elCD;
        }

        // This repeats every elCD seconds: the object is Enemy for the first half and Untagged for
        // the second. With elCD 4, that is 2 s harmful and 2 s harmless.
        if(tiempPunt > elCD/2){
            thisCollider.gameObject.tag="Enemy";
        }
        else{
            thisCollider.gameObject.tag="Untagged";
        }
    }
}
