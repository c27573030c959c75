/*
 * Tracks an enemy's remaining hits. Each contact with a Damage-tagged trigger plays a hurt clip
 * and shows the PowHeroe object at the impact point for half a second. If the acti cooldown is
 * zero, the contact also removes a hit and restarts the cooldown. While the Player is within 8
 * units, it calls girPat on the player's MovimientoCorporal. At zero hits it clears that script's
 * patada flag, spawns avPart if set, and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class enemy : MonoBehaviour
{

    public int hits = 3;
    public float cdBb = 0.3f;
    private GameObject avHero;
    private MovimientoCorporal moCoSr;
    /// <summary>
    /// Remaining cooldown in seconds; damage only counts when it is exactly 0.
    /// </summary>
    private float acti;
    public Transform avPart;
    private float disHer;
    public AudioSource auSou;
    private GameObject powHer;

    public AudioClip herido;


    // Use this for initialization
    void Start()
    {
        acti = 0;
        avHero = GameObject.FindGameObjectWithTag("Player");
        moCoSr = avHero.GetComponent<MovimientoCorporal>();
        powHer = GameObject.FindGameObjectWithTag("PowHeroe");
    }

    // Update is called once per frame
    void Update()
    {
        if (acti > 0)
        {
            acti -= Time.deltaTime;
        }
        // Going negative is clamped to exactly 0 on the next frame, so with cdBb 0.3, hits closer
        // together than about 0.3 s are ignored.
        if (acti < 0)
        {
            acti = 0;
        }
        if (hits < 0)
        {
            hits = 0;
        }


        disHer = Vector3.Distance(transform.position, avHero.transform.position);
        if (disHer < 8.0)
        {
            moCoSr.girPat(transform.position);

        }

        if (hits == 0)
        {
            moCoSr.patada = false;
            if (avPart)
            {
                Instantiate(avPart, transform.position, transform.rotation);
            }
            Destroy(gameObject);

        }


    }

    IEnumerator PowPar(Transform impacto)
    {
        // Places the effect half a unit above the impact and half a unit toward negative z.
        powHer.transform.position = impacto.position + new Vector3(0, 0.5f, -0.5f);
        yield return new WaitForSeconds(0.5f);
        // Moves the effect to a far-off point to hide it until the next hit.
        powHer.transform.position = new Vector3(50, 50, 50);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.CompareTag("Damage"))
        {
            if (auSou)
            {
                if (!auSou.isPlaying)
                {
                    auSou.clip = herido;
                    auSou.Play();
                }
            }

            try
            {
                PowHero powScr = (PowHero)powHer.GetComponent("PowHero");
                // The coroutine runs on the PowHero component, so it still finishes after this
                // enemy destroys itself.
                powScr.StartCoroutine(PowPar(other.transform));
            }
            catch
            {
                Debug.Log("fallo hit");
            }
            if (acti == 0)
            {


                RecDan();

            }
        }
    }
    void RecDan()//paso a una funcion distinta por motivos: hay triggers y colliders en este objeto, es mejor recibir el trigger como definitivo
    {
        hits--;
        acti = cdBb;
    }

}
