/*
 * Aims a boss's turret and two arms at the player when close enough. Distances are compared as
 * squared magnitudes, so distanciaActivacion 500 means about 22.4 units and distanciaAtaque 400
 * means 20 units. Inside the attack range the weapon timer trWeap counts down each frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class bossCarroNavaja : MonoBehaviour
{
        public Transform Torreta;
        public Transform brazoI;
        public Transform brazoD;

        public GameObject elHeroe;
        public Vector3 laAyuda, vecHelp;
        public float distanciaAtaque = 400f;
        public float distanciaActivacion = 500f;
        public float cdWeap = 1.3f;
        float trWeap;


        // Start is called before the first frame update
        void Start()
        {
            elHeroe = GameObject.FindGameObjectWithTag("Player");
            
        }

        // Update is called once per frame
        void Update()
        {
            vecHelp = Torreta.position - elHeroe.transform.position;
            if(vecHelp.sqrMagnitude < distanciaActivacion){
                // Targets use the player's X and Z with fixed heights, so the turret looks at y 5
                // and the arms at y 6 however high the player stands.
                laAyuda = new Vector3( elHeroe.transform.position.x, 0f ,elHeroe.transform.position.z);
                Torreta.LookAt(laAyuda + new Vector3(0f, 5f, 0f));
                brazoI.LookAt(laAyuda + new Vector3(0f, 6f, 0f));
                brazoD.LookAt(laAyuda + new Vector3(0f, 6f, 0f));
                if(vecHelp.sqrMagnitude < distanciaAtaque){
                    trWeap -= Time.deltaTime;

                }


            }
        }
        
}
