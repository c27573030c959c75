using UnityEngine;

public class constantForceApply : MonoBehaviour
{

    /// <summary>
    /// Fuerza que se aplica usando constant force
    /// </summary>
    public float fuerzaX;
    public float fuerzaY;
    public float fuerzaZ;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Runs every physics step while a body stays inside, so the push keeps adding up for as long
    /// as it overlaps.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        // Colliders with no Rigidbody are skipped.
        if (other.attachedRigidbody)
        {
            other.attachedRigidbody.AddForce(new Vector3(fuerzaX, fuerzaY, fuerzaZ), ForceMode.Force);
        }
    }

}
