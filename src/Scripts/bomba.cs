using UnityEngine;
public class bomba : MonoBehaviour
{
    public float movX;
    public float movZ;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        // Moves along its own local X and Z at movX and movZ units per second.
        transform.Translate(new Vector3(movX,0f,movZ)*Time.deltaTime, Space.Self);
    }
}
