/*
 * Awards two achievements, one when all five barrel flags and one when all five key flags on the
 * GameController's gamConScr are set. Start looks up both components by tag and checks once, so
 * sets already complete at load are caught; Update keeps polling any unfinished check each frame.
 * Each check clears its flag after calling Achieve, and once both are cleared the object is
 * scheduled for destruction.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LogroTodosBarriles : MonoBehaviour
{
    gamConScr aVGamCtrl;
    conectGooglePlay callPlay;
    /// <summary>
    /// True while the barrel achievement is still pending; LograBarriles sets it false after
    /// calling Achieve.
    /// </summary>
    bool logBarB = true;
    bool logLlaB = true;

    public string logBar;
    public string logLla;

    void Start()
    {
        aVGamCtrl = GameObject.FindGameObjectWithTag("GameController").GetComponent<gamConScr>();
        callPlay = GameObject.FindGameObjectWithTag("GooglePlayTag").GetComponent<conectGooglePlay>();

        if (logBar == string.Empty)
        {
            Debug.LogWarning("falta poner string del logro todos los barriles " + name);
        }
        if (logLla == string.Empty)
        {
            Debug.LogWarning("falta poner string del logro todas los llaves " + name);
        }

        LograBarriles();
        LograLlaves();
    }
    void Update()
    {
        if(!logBarB && !logLlaB)
        {
            StartCoroutine(EsperaDosSegundos());

            // Destroys the whole GameObject two seconds later; disabling stops Update from
            // reaching this block again.
            Destroy(this.gameObject, 2f);
            enabled = false;
        }
        if (logBarB)
        {
            LograBarriles();
        }
        if (logLlaB)
        {
            LograLlaves();
        }
    }
    void LograBarriles()
    {


        if (aVGamCtrl.GetComponent<gamConScr>().curBarril1 && aVGamCtrl.GetComponent<gamConScr>().curBarril2 && aVGamCtrl.GetComponent<gamConScr>().curBarril3 && aVGamCtrl.GetComponent<gamConScr>().curBarril4 && aVGamCtrl.GetComponent<gamConScr>().curBarril5)
        {
            callPlay.Achieve(logBar);
            StartCoroutine(EsperaDosSegundos());
            logBarB = false;
        }

    }
    void LograLlaves()
    {
        if (aVGamCtrl.GetComponent<gamConScr>().curLlave1 && aVGamCtrl.GetComponent<gamConScr>().curLlave2 && aVGamCtrl.GetComponent<gamConScr>().curLlave3 && aVGamCtrl.GetComponent<gamConScr>().curLlave4 && aVGamCtrl.GetComponent<gamConScr>().curLlave5)
        {
            callPlay.Achieve(logLla);
            StartCoroutine(EsperaDosSegundos());
            logLlaB = false;
        }
    }

    IEnumerator EsperaDosSegundos()
    {
        yield return new WaitForSeconds(2);

    }
}
