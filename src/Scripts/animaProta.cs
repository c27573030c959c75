/*
 * Feeds the hero's state flags and a movement amount into this object's Animator each frame. Start
 * picks the input source: test true reads the Horizontal and Vertical axes, false reads the touch
 * joystick's facX and facY. The movement amount is |x| + |y| capped at 1, and it drives Forward in
 * both modes.
 */
using UnityEngine;

public class animaProta : MonoBehaviour
{
    public bool test = true;
    public GameObject joySti;
    public touchScript touScr;
    private Animator animator;

    public hero herScr;

    public bool punio;

    public float movPer;
    public float movX, movY;

    // Start is called before the first frame update
    void Start()
    {
        joySti = GameObject.FindGameObjectWithTag("Joystick");
        touScr = (touchScript)GameObject.FindGameObjectWithTag("Joystick").GetComponent("touchScript");
        herScr = GameObject.FindGameObjectWithTag("Player").GetComponentInParent<hero>();
        animator = GetComponent<Animator>();

        

        // test starts true and stays true on WebGL.
        try{
            if(Application.platform == RuntimePlatform.WebGLPlayer){
                test = true;
            }
        }catch{
            test = false;
        }

        // With at least one joystick name, test is true; with none, indexing throws and test
        // becomes true only on WebGL, so touch input is used otherwise.
        try{
            if(Input.GetJoystickNames()[0]!=null){
                test = true;
            }
        }
        catch{
            test = Application.platform == RuntimePlatform.WebGLPlayer;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(animator && test){
            movX = Input.GetAxis("Horizontal");
            movY = Input.GetAxis("Vertical");
            float auxMov =0f;
            // Example: x 0.8 and y 0.6 sum to 1.4, which is capped to 1; x 0.3 and y 0.2 give 0.5.
            if( Mathf.Abs(movX) + Mathf.Abs(movY)  > 1f ){
                auxMov = 1f;
            }
            else{
                auxMov = Mathf.Abs(movX) + Mathf.Abs(movY);
            }

            movPer = auxMov;
            animator.SetBool("Falling", herScr.caida); 
            animator.SetFloat("Forward", movPer);
            animator.SetFloat("JumpLeg", movPer);
            animator.SetBool("OnGround", herScr.tocSue);
            animator.SetBool("Attack", herScr.ataMel);
            
            // Crouch shows the hero's recDan flag.
            animator.SetBool("Crouch", herScr.recDan);
            animator.SetBool("CreateObject", herScr.creObj);
        }

        if(animator && !test){
            movX = touScr.facX;
            movY = touScr.facY;
            float auxMov =0f;
            if( Mathf.Abs(movX) + Mathf.Abs(movY)  > 1f ){
                auxMov = 1f;
            }
            else{
                auxMov = Mathf.Abs(movX) + Mathf.Abs(movY);
            }

            movPer = auxMov;
            animator.SetBool("Falling", herScr.caida); 
            animator.SetFloat("Forward", movPer);
            animator.SetBool("Attack", herScr.ataMel);
            // Touch mode drives JumpLeg at a fixed 1 instead of the movement amount.
            animator.SetFloat("JumpLeg", 1f);
            animator.SetBool("OnGround", herScr.tocSue);
            
            animator.SetBool("Crouch", herScr.recDan);
            animator.SetBool("CreateObject", herScr.creObj);
        }
    }
}
