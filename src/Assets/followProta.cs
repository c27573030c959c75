using UnityEngine;

public class followProta : MonoBehaviour
{

    private GameObject avProt;

    // Use this for initialization
    void Start()
    {
        avProt = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        // Copies only the Player's position, 1.56 units higher, every frame; rotation is left as
        // it is.
        transform.position = new Vector3(avProt.transform.position.x, avProt.transform.position.y + 1.56f, avProt.transform.position.z);
    }
}
