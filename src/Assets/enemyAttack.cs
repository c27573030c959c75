/*
 * Turns the enemy to face the player on the horizontal plane and alternates attack and walk phases
 * over a cdBb cycle. During the attack phase, the AqVaPie box collider is enabled; during the walk
 * phase, the enemy slides along z between its start position and 5 units beyond it. The Animator
 * gets the Attack bool and Walk float each frame.
 */
using UnityEngine;

public class enemyAttack : MonoBehaviour
{

    public GameObject AqVaPie;
    public bool atacando = true;

    public float cdBb = 5;
    private Animator animator;
    private float acti;

    public float altVis;
    private GameObject avHero;

    public float oldPos;
    public float seMuev;
    private float dist;
    private float ayud;

    

    // Use this for initialization
    void Start()
    {
        avHero = GameObject.FindGameObjectWithTag("Player");
        oldPos = transform.position.z;
        animator = gameObject.GetComponentInChildren<Animator>();
        acti = 0;
    }

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(new Vector3(avHero.transform.position.x, transform.position.y, avHero.transform.position.z));
        if (seMuev == 1)
        {
            // ayud only advances while walking, so the sliding position pauses during attacks.
            ayud += Time.deltaTime;
        }
        // PingPong keeps the offset between 0 and 5: at ayud 7 the offset is 3.
        dist = Mathf.PingPong(ayud, 5);
        transform.position = new Vector3(transform.position.x, transform.position.y, oldPos + dist);

        if (atacando)
        {
            AqVaPie.GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            AqVaPie.GetComponent<BoxCollider>().enabled = false ;
        }

        animator.SetBool("Attack", atacando);
        animator.SetFloat("Walk", seMuev);

        if (acti > 0)
        {
            acti -= Time.deltaTime;
        }
        if (acti < 0)
        {
            acti = 0;
        }
        // acti starts at 0, so the first frame begins an attack phase and resets the timer to
        // cdBb.
        if (acti == 0)
        {
            atacando = true;
            seMuev = 0;
            acti = cdBb;
        }
        // With cdBb 5, the enemy attacks while acti falls from 5 to 2.5 and walks from 2.5 to 0.
        if (acti < cdBb / 2)
        {
            atacando = false;
            seMuev = 1;
        }
    }
}
