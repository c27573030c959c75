/*
 * A Player entering the trigger shows objetoCreado and flattens this object for cd seconds; when
 * the timer expires, the object is hidden and the scale is restored.
 */
using UnityEngine;

public class creaPuente : MonoBehaviour
{

    public bool show;
    public Transform objetoCreado;
    private float timePassed;
    public float cd = 30;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The timer can overshoot below zero by up to one frame, so it is clamped to exactly 0 on
        // the next frame, which lets the equality check below fire.
        if (timePassed < 0)
        {
            timePassed = 0;
        }
        if (timePassed > 0)
        {
            timePassed -= Time.deltaTime;
        }
        // timePassed starts at 0, so show is forced off on the first frame even if it was set in
        // the inspector.
        if (timePassed == 0)
        {
            show = false;
        }
        if (!show)
        {
            objetoCreado.gameObject.SetActive(false);
            gameObject.transform.localScale = new Vector3(3, 0.5f, 3);
        }
        if (show)
        {
            objetoCreado.gameObject.SetActive(true);
            gameObject.transform.localScale = new Vector3(3, 0.2f, 3);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.CompareTag("Player"))
        {
            timePassed = cd;
            show = true;
        }
    }
}
