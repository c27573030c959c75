using UnityEngine;

public class destroy : MonoBehaviour
{


    public float destrucTime;

    void Start()
    {
    }


    /// <summary>
    /// Each frame schedules destruction destrucTime seconds ahead, so the first call decides when
    /// it happens.
    /// </summary>
    void Update()
    {
        Destroy(gameObject, destrucTime);
    }
}
