/*
 * Draws an on-screen joystick and three action buttons with OnGUI and turns touches into direction
 * values facX and facY and the pressed flags botUno, botDos and botTre, left public for other
 * components to read. Start reads the layout touPos and size camTam from PlayerPrefs and derives
 * the cell size botTam. The first Update then builds the touch hit rectangles once through touArr
 * or touAba. Each later Update sends every moving or held touch to posiciones and clears state
 * when a touch ends. OnGUI draws the matching textures and handles the options and camera buttons
 * for layouts 0 and 1.
 */
using UnityEngine;

public class touchScript : MonoBehaviour {

    public GUISkin avSkinJoystick;

    public Texture texJoy;
    public Texture texJoU;
    public Texture texRoj;
    public Texture teRoPu;
    public Texture texAzu;
    public Texture teAzPu;
    public Texture texVer;
    public Texture teVePu;
    public Texture texOpc;
    public Texture texCam;

    public float facX;
    public float facY;
    public bool botUno;
    public bool botDos;
    public bool botTre;
    /// <summary>
    /// Side of one joystick cell in pixels; every hit rectangle and drawn control is a multiple of
    /// it.
    /// </summary>
    private float botTam;
    /// <summary>
    /// Layout read from the "touchPad" key: 0 puts the joystick at the bottom, 1 at the top; a
    /// missing key reads as 0.
    /// </summary>
    public int touPos;
    /// <summary>
    /// The third button is drawn and tested only while this is true.
    /// </summary>
    public bool showB3 = false;

    /// <summary>
    /// Hit rectangles in touch coordinates, whose origin is the bottom-left corner, unlike GUI
    /// rectangles which start at the top-left: joystick zones plus the three action buttons.
    /// </summary>
    Rect bot01, bot02, bot03, boArIz, boArCe, boArDe, boCeIz, boCeCe, boCeDe, boAbIz, boAbCe, boAbDe;
    GameObject avCaPo;
    /// <summary>
    /// Stays true until touArr or touAba has built the rectangles, so Update builds them only once.
    /// </summary>
    bool cambio = true;

    /// <summary>
    /// A larger value gives smaller controls; Start replaces it with the stored value.
    /// </summary>
    public int camTam = 14;

    void Start ()
    {

        // These quality settings are global, so they apply to every scene after this one.
        QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
        QualitySettings.antiAliasing = 0;

        cambio = true;
        touPos = PlayerPrefs.GetInt("touchPad");
        try
        {
            // A missing key returns 0, which fails the 11 to 15 range test and falls back to 13.
            camTam = PlayerPrefs.GetInt("touchSize");

            if (camTam < 11 || camTam > 15)
                camTam = 13;
        }
        catch
        {
            camTam = 13;
        }

        // Both operands are int, so the result is truncated: a 1280-pixel-wide screen with camTam
        // 13 gives 98, not 98.46.
        botTam = Screen.width / camTam;

        // The camera button reads alturaCamara from this object.
        avCaPo = GameObject.FindGameObjectWithTag("CameraPosition");
    }

    // Update is called once per frame
    void Update ()
    {

        // Layouts 0 and 2 use the same rectangles from touAba.
        if (cambio == true && touPos == 0)
            touAba();

        if (cambio == true && touPos == 1)
            touArr();

        if (cambio == true && touPos == 2)
            touAba();

        if (Input.touchCount > 0)
        {


            for (int i = 0; i < Input.touchCount; i++)
            {


                Touch t = Input.GetTouch(i);



                switch (t.phase)
                {

                    case TouchPhase.Began:

                        //Touch begins
                        break;


                    // Moving and held touches are both re-checked every frame, so a resting finger
                    // keeps its direction or button; a touch in its Began frame counts from the
                    // next frame.
                    case TouchPhase.Moved:

						posiciones(t);

                        //Touchs moves
                        break;
                    case TouchPhase.Stationary:

                        posiciones(t);
                        //Touch does not moves
                        break;
                    // Clearing depends on the screen half: the left releases the joystick, the
                    // right releases all three buttons. A touch ending exactly at Screen.width / 2
                    // clears neither.
                    case TouchPhase.Ended:

                        // Touch finishes
                        if (t.position.x < Screen.width / 2)
                        {

                            facX = 0;
                            facY = 0;


                        }

                        else if (t.position.x > Screen.width / 2)
                        {

                            botUno = false;
                            botDos = false;
                            botTre = false;

                        }

                        break;
                    case TouchPhase.Canceled:

                        //Touch cancels
                        break;
                }
            }




        }





    }


    void OnGUI()
    {

        GUI.skin = avSkinJoystick;

        // Layout 0: options and camera buttons near the top, joystick bottom-left, action buttons
        // bottom-right.
        if (touPos == 0)
        {


            // The button has empty text and the icon is drawn over the same rectangle right after,
            // so the texture shows while the button takes the press.
            if (GUI.Button(new Rect(Screen.width / 2 - 0.1f * Screen.width, (Screen.height / 20), Screen.height/8, Screen.height/8), string.Empty))
            {

                gamConScr avGame = GameObject.FindGameObjectWithTag("GameController").GetComponent<gamConScr>();
                avGame.showQu = true;


            }

            GUI.DrawTexture(new Rect(Screen.width / 2 - 0.1f * Screen.width, (Screen.height / 20), Screen.height / 8, Screen.height / 8), texOpc);


            if (GUI.Button(new Rect(Screen.width - 0.1f * Screen.width, (0.25f * Screen.height), Screen.height / 8, Screen.height / 8), string.Empty))
            {


                // Cycles camPos through 0, 1, 2 and back to 0, for example 2 becomes 3 and is
                // reset to 0; the second check also turns any negative value into 2.
                alturaCamara avAlt = (alturaCamara)avCaPo.GetComponent("alturaCamara");
                avAlt.camPos++;
                if (avAlt.camPos > 2)
                    avAlt.camPos = 0;
                if (avAlt.camPos < 0)
                    avAlt.camPos = 2;



            }
            GUI.DrawTexture(new Rect(Screen.width - 0.1f * Screen.width, (0.25f * Screen.height), Screen.height / 8, Screen.height / 8), texCam);





            // In GUI coordinates, which start at the top: with botTam 98 on a 720-pixel-high
            // screen the joystick square starts at (49, 377) and is 294 pixels wide.
            GUI.DrawTexture(new Rect(botTam / 2, Screen.height - 3 * botTam - botTam / 2, 3 * botTam, 3 * botTam), texJoy);


            // texJoU is drawn over the base while the joystick has any direction.
            if (facX != 0 || facY != 0)
                GUI.DrawTexture(new Rect(botTam / 2, Screen.height - 3 * botTam - botTam / 2, 3 * botTam, 3 * botTam), texJoU);


            // The red and blue buttons fill the bottom-right corner and the green one sits to
            // their left, over the areas bot01, bot02 and bot03 cover in touAba.
            if (botUno == true)
                GUI.DrawTexture(new Rect(Screen.width - 2 * botTam, Screen.height - 2 * botTam, 2 * botTam, 2 * botTam), teRoPu);

            else
                GUI.DrawTexture(new Rect(Screen.width - 2 * botTam, Screen.height - 2 * botTam, 2 * botTam, 2 * botTam), texRoj);

            if (botDos == true)
                GUI.DrawTexture(new Rect(Screen.width - 2 * botTam, Screen.height - 4 * botTam, 2 * botTam, 2 * botTam), teAzPu);

            else
                GUI.DrawTexture(new Rect(Screen.width - 2 * botTam, Screen.height - 4 * botTam, 2 * botTam, 2 * botTam), texAzu);

            if (showB3)
            {
                if (botTre == true)
                    GUI.DrawTexture(new Rect(Screen.width - 3.8f * botTam, Screen.height - 1.6f * botTam, 1.6f * botTam, 1.6f * botTam), teVePu);

                else
                    GUI.DrawTexture(new Rect(Screen.width - 3.8f * botTam, Screen.height - 1.6f * botTam, 1.6f * botTam, 1.6f * botTam), texVer);
            }
        }
        // Layout 1 mirrors layout 0 vertically: joystick and action buttons at the top, options
        // and camera buttons near the bottom.
        if (touPos == 1)
        {

            if (GUI.Button(new Rect(Screen.width / 2 - 0.1f * Screen.width, (Screen.height - Screen.height/6), Screen.height / 8, Screen.height / 8), string.Empty))
            {

                gamConScr avGame = GameObject.FindGameObjectWithTag("GameController").GetComponent<gamConScr>();

                avGame.showQu = true;
            }

            GUI.DrawTexture(new Rect(Screen.width / 2 - 0.1f * Screen.width, (Screen.height - Screen.height / 6), Screen.height / 8, Screen.height / 8), texOpc);







            if (GUI.Button(new Rect(Screen.width - 0.1f * Screen.width, (Screen.height - 0.3f * Screen.height), Screen.height / 8, Screen.height / 8), string.Empty))
            {


                alturaCamara avAlt = (alturaCamara)avCaPo.GetComponent("alturaCamara");
                avAlt.camPos++;
                if (avAlt.camPos > 2)
                    avAlt.camPos = 0;
                if (avAlt.camPos < 0)
                    avAlt.camPos = 2;





            }
            GUI.DrawTexture(new Rect(Screen.width - 0.1f * Screen.width, (Screen.height - 0.3f * Screen.height), Screen.height / 8, Screen.height / 8), texCam);



            





            // The joystick is drawn half a cell in from the top-left corner.
            GUI.DrawTexture(new Rect(botTam / 2, (botTam / 2), 3 * botTam, 3 * botTam), texJoy);


            if (facX != 0 || facY != 0)
                GUI.DrawTexture(new Rect(botTam / 2, (botTam / 2), 3 * botTam, 3 * botTam), texJoU);


            // In this layout the button images sit a quarter cell below the top edge.
            if (botUno == true)
                GUI.DrawTexture(new Rect(Screen.width - 2 * botTam, (botTam / 4), 2 * botTam, 2 * botTam), teRoPu);

            else
                GUI.DrawTexture(new Rect(Screen.width - 2 * botTam, (botTam / 4), 2 * botTam, 2 * botTam), texRoj);

            if (botDos == true)
                GUI.DrawTexture(new Rect(Screen.width - 2 * botTam, (2 * botTam + botTam / 4), 2 * botTam, 2 * botTam), teAzPu);

            else
                GUI.DrawTexture(new Rect(Screen.width - 2 * botTam, (2 * botTam + botTam / 4), 2 * botTam, 2 * botTam), texAzu);

            if (showB3)
            {
                if (botTre == true)
                    GUI.DrawTexture(new Rect(Screen.width - 3.8f * botTam, (botTam / 4), 1.6f * botTam, 1.6f * botTam), teVePu);

                else
                    GUI.DrawTexture(new Rect(Screen.width - 3.8f * botTam, (botTam / 4), 1.6f * botTam, 1.6f * botTam), texVer); 
            }
        }

    }



    /// <summary>
    /// Builds the hit rectangles for layout 1. Because touch y counts from the bottom, the
    /// Screen.height minus offsets put every zone against the top edge. The rows setting facY to 1,
    /// 0 and -1 run from top to bottom. Example with botTam 98 and height 720: boArIz is (0, 573,
    /// 147, 147).
    /// </summary>
    public void touArr()
    {

        boArIz = new Rect(0 , (Screen.height - 1.5f * botTam), (botTam * 1.5f), (botTam * 1.5f));
        boArCe = new Rect((1.5f * botTam), (Screen.height - 1.5f * botTam), (botTam), (botTam * 1.5f));
        boArDe = new Rect((2.5f * botTam), (Screen.height - 1.5f * botTam), (botTam * 1.5f), (botTam * 1.5f));
        boCeIz = new Rect(0 , (Screen.height - 2.5f * botTam), (botTam * 2f), (botTam));
        boCeDe = new Rect((2 * botTam), (Screen.height - 2.5f * botTam), (botTam * 2.5f), (botTam));
        boAbIz = new Rect(0 , (Screen.height - 4f * botTam), (botTam * 1.5f), (botTam * 1.5f));
        boAbCe = new Rect((1.5f * botTam), (Screen.height - 4f * botTam), (botTam), (botTam * 1.5f));
        boAbDe = new Rect((2.5f * botTam), (Screen.height - 4f * botTam), (botTam * 1.5f), (botTam * 1.5f));

        
        // Action buttons take the top-right corner: bot01 against the top, bot02 below it, bot03
        // to the left of bot01.
        bot02 = new Rect((Screen.width - 2 * botTam), (Screen.height - 4 * botTam), (2 * botTam),(2 * botTam));
        bot03 = new Rect((Screen.width - 3.8f * botTam), (Screen.height - 1.6f * botTam), (1.6f * botTam), (1.6f * botTam));
        bot01 = new Rect((Screen.width - 2 * botTam), (Screen.height - 2 * botTam), (2 * botTam), (2 * botTam));

        cambio = false;

    }

    /// <summary>
    /// Builds the hit rectangles for layouts 0 and 2, with zones measured up from y 0, the bottom
    /// edge in touch coordinates, so they cover the joystick drawn bottom-left. Example with botTam
    /// 98: boArIz is (0, 245, 147, 147), and the zones together span 392 by 392 pixels.
    /// </summary>
    public void touAba()
    {


        boArIz = new Rect(0 , (2.5f * botTam), (botTam * 1.5f), (1.5f * botTam));
        boArCe = new Rect((1.5f * botTam), (2.5f * botTam), (botTam), (1.5f * botTam));
        boArDe = new Rect((2.5f * botTam), (2.5f * botTam), (botTam * 1.5f), (1.5f * botTam));
        boCeIz = new Rect(0 , (1.5f * botTam), (botTam * 2f), (botTam));
        boCeDe = new Rect((2 * botTam), (1.5f * botTam), (botTam * 2.5f), (botTam));
        boAbIz = new Rect(0 , 0 , (botTam * 1.5f), (1.5f * botTam));
        boAbCe = new Rect((1.5f * botTam), 0 , (botTam), (1.5f * botTam));
        boAbDe = new Rect((2.5f * botTam), 0 , (botTam * 1.5f), (1.5f * botTam));



        bot01 = new Rect((Screen.width - 2 * botTam), 0 , (2 * botTam), (2 * botTam));
        bot02 = new Rect((Screen.width - 2 * botTam), (2 * botTam), (2 * botTam), (2 * botTam));
        bot03 = new Rect((Screen.width - 3.8f * botTam), 0 , (1.6f * botTam), (1.6f * botTam));
        cambio = false;

    }

    /// <summary>
    /// Maps one touch to a joystick direction and button flags. A touch on the left half first
    /// zeroes the direction, so sliding out of every zone stops movement. Each zone test then
    /// overwrites facX and facY, and a later match wins. Example with touAba and botTam 98: a touch
    /// at (60, 300) lies in boArIz and gives facX -1, facY 1. Touches on the right half leave the
    /// direction unchanged.
    /// </summary>
    void posiciones(Touch locTouch)
    {

        if (locTouch.position.x < Screen.width / 2)
        {

            facX = 0;
            facY = 0;
        }


        if (boArIz.Contains(locTouch.position))
        {

            facX = -1;
            facY = 1;
        }

        if (boArCe.Contains(locTouch.position))
        {

            facX = 0;
            facY = 1;

        }

        if (boArDe.Contains(locTouch.position))
        {

            facX = 1;
            facY = 1;

        }

        if (boCeIz.Contains(locTouch.position))
        {

            facX = -1;
            facY = 0;

        }

        if (boCeCe.Contains(locTouch.position))
        {

            facX = 0;
            facY = 0;

        }

        if (boCeDe.Contains(locTouch.position))
        {

            facX = 1;
            facY = 0;

        }

        if (boAbIz.Contains(locTouch.position))
        {

            facX = -1;
            facY = -1;

        }

        if (boAbCe.Contains(locTouch.position))
        {

            facX = 0;
            facY = -1;

        }

        if (boAbDe.Contains(locTouch.position))
        {

            facX = 1;
            facY = -1;


        }

        // Set from this touch alone, so with several touches in one frame the last one processed
        // decides botUno and botDos.
        if (bot01.Contains(locTouch.position))
            botUno = true;
        else
            botUno = false;

        if (bot02.Contains(locTouch.position))
            botDos = true;
        else
            botDos = false;

        // While showB3 is false botTre is not updated here and is only cleared when a right-half
        // touch ends.
        if (showB3 == true)
        {
            
            if (bot03.Contains(locTouch.position))
                botTre = true;
            else
                botTre = false;

        }


    }

}
