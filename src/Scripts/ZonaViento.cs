using UnityEngine;

public class ZonaViento : MonoBehaviour
{
    public Vector3 dirVie;
    public int fueVie;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //aplique en suelo que el heroe recorre de forma natural
    private void OnTriggerStay(Collider other){
        if(other.transform.CompareTag("Player")){
            // Pushes every physics step while the player stays inside. The force is dirVie times
            // fueVie, so the length of dirVie scales it too.
            other.attachedRigidbody.AddForce(dirVie*fueVie,ForceMode.Force);
        }
    }
}
