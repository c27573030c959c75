/*
 * On start, finds the Joystick-tagged object and switches off its showB3 flag.
 */
using UnityEngine;

public class desactivaPowerUps : MonoBehaviour
{

    public GameObject JoyStick;
    public touchScript JoyScr;
    void Start()
    {

        JoyStick = GameObject.FindGameObjectWithTag("Joystick");
        JoyScr = JoyStick.GetComponent<touchScript>();
        JoyScr.showB3 = false;
    }
}
