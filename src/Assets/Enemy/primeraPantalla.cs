/*
 * Feeds fixed grounded values to an Animator every frame, so the character stays standing or
 * crouched on the ground. Only Forward and Crouch change, taken from moving and crouch. The parent
 * object is destroyed once this one drops below y -6.
 */
using UnityEngine;

public class primeraPantalla : MonoBehaviour {

    Animator animator;
    public float moving;
    public float botWid;
    public float botHei;
    public bool crouch = true;


    // Use this for initialization
    void Start () {

        // Both operands are int, so each size is truncated to whole pixels.
        botWid = Screen.width / 6;
        botHei = Screen.height / 6;
        animator = transform.GetComponent<Animator>();

    }
	
	// Update is called once per frame
	void Update () {
        

        // Destroys the parent, so this object has to sit under one.
        if (transform.position.y < -6)
        {

            Destroy(transform.parent.gameObject);
        }

        // Parameters are written only when an Animator sits on this same object.
        if (animator)
        {

            animator.SetFloat("Forward", moving);
            animator.SetBool("Crouch", crouch);
            animator.SetBool("Falling", false);
            animator.SetBool("OnGround", true);
            animator.SetFloat("JumpLeg", 0);
            animator.SetBool("Attack", false);
            animator.SetBool("CreateObject", false);
        }
    }





}
