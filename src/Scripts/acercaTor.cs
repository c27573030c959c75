using UnityEngine;

public class acercaTor : MonoBehaviour
{
    public GameObject avHero;

    public bool atrae;

    public int velAtr = 2;
    // Start is called before the first frame update
    void Start()
    {
        avHero = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        if(atrae){
            // Each frame closes the fraction velAtr*deltaTime of the gap, about 2*0.016 ≈ 3%. It
            // eases toward a point 1 unit above the player.
            transform.position = Vector3.Lerp(transform.position, avHero.transform.position + new Vector3(0, 1f, 0), velAtr*Time.deltaTime);
        }
    }

    private void OnTriggerEnter(Collider other){
        if(other.transform.CompareTag("Player")){
            // Once set, attraction never stops in this class.
            atrae = true;
        }
    }
}
