/*
 * Reports an achievement when a Player-tagged collider enters this trigger: with crece false it
 * calls Achieve, with crece true IncrementAchieve by paso, and it does so on every entry.
 */
using UnityEngine;

public class consigueLogro : MonoBehaviour
{
    public string elLogro;
    public conectGooglePlay callPlay;
    public bool crece;
    public int paso;
    void Start()
    {


        // Replaces any inspector-assigned callPlay with the component found on the GooglePlayTag
        // object.
        callPlay = GameObject.FindGameObjectWithTag("GooglePlayTag").GetComponent<conectGooglePlay>();
        if (elLogro == string.Empty)
        {
            Debug.LogWarning("falta poner la cadena del logro" + name);
        }
        if(callPlay == null)
        {
            Debug.LogError("falta poner el conector de google play en el logro");
        }
    }
    void Update()
    {
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.transform.CompareTag("Player"))
        {
            if (!crece)
            {
                callPlay.Achieve(elLogro);
            }
            if (crece)
            {
                callPlay.IncrementAchieve(elLogro, paso);
            }
        }
    }

}
