using UnityEngine;

public class camFol : MonoBehaviour
{
    GameObject avHero;
    GameObject avCamPos;
    public Vector3 nuePos = new Vector3 (0f,4f, -5f);
    public float curSpe;
    public float folSpe = 3f;
    public bool camLer = true;
    public bool folProt = true;
    public bool lookAt = true;
    

    // Start is called before the first frame update
    void Start()
    {
        avHero = GameObject.FindGameObjectWithTag("Player");
        avCamPos = GameObject.FindGameObjectWithTag("CameraPosition");
    }

    // Update is called once per frame
    void Update()
    {
        // curSpe rises by 1 per second up to folSpe. The step is curSpe*10 units per second, for
        // example 3*10 = 30.
        if(curSpe < folSpe){curSpe+= Time.deltaTime;}
        //interpola el movimiento de la camara con velocidad en curso
        if(camLer){transform.position = Vector3.MoveTowards(transform.position, avCamPos.transform.position, curSpe*Time.deltaTime*10);}
        //si no hay que interpolar se activan los follow simple siguiendo al personaje
        if(!camLer){transform.position = avCamPos.transform.position;}
        // This runs last and overrides the lines above: X/Z follow the hero plus nuePos, and the
        // height stays fixed at nuePos.y.
        if(folProt){transform.position = new Vector3(avHero.transform.position.x+nuePos.x, nuePos.y ,avHero.transform.position.z+nuePos.z); }
        // Looks at a point 2 units above the hero.
        if(lookAt){transform.LookAt(new Vector3(avHero.transform.position.x, avHero.transform.position.y+2f, avHero.transform.position.z));}
        

    }
}
