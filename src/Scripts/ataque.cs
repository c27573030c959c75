using UnityEngine;

public class ataque : MonoBehaviour
{
    public hero herScr;
    Collider boxCol;
    
    // Start is called before the first frame update
    void Start()
    {
        boxCol = gameObject.GetComponent<Collider>();
        // The Damage tag is what bolaFueg reacts to. The collider is enabled only while
        // hero.ataMel is true.
        transform.tag = "Damage";
        herScr = GameObject.FindGameObjectWithTag("Player").GetComponentInParent<hero>();
    }

    // Update is called once per frame
    void Update()
    {
        
        if(herScr.ataMel == true){
            boxCol.enabled = true;
        }else{
            boxCol.enabled = false;
        }


    }



}
