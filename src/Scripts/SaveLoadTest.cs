/*
 * Keeps per-screen progress (screws, barrels, keys, secret, hitMax, time) in a JSON file under
 * Application.persistentDataPath, and mirrors the current screen's entry in the cur* fields. Awake
 * calls Load. Load reads the screen number from the active scene's name, deserialises the
 * DatosGuardado container and copies the matching DatosPantalla into the cur* fields. SavePantalla
 * rebuilds the entry at index curPantalla from the cur* fields and calls Save, which writes the
 * whole list back. Releasing the Menu key triggers that save.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

//donde guardamos
/*
----------  ANDROID:/storage/emulated/0/Android/data/<packagename>/files
----------  iOS	    /var/mobile/Containers/Data/Application/<guid>/Documents
----------  iOS TV	/var/mobile/Containers/Data/Application/<guid>/Library/Caches
----------  Linux	Application.persistentDataPath -   $XDG_CONFIG_HOME or ~/.config directory.
----------  macOS	Application.persistentDataPath -   ~/Library
----------  Metro	ApplicationData.current.LocalFolder.Path
----------  Switch	Application.persistentDataPath - sd:/Users/<userhash>
----------  tvOS	Application.persistentDataPath - /var/mobile/Containers/Data/Application/<guid>/Library/Caches
----------  Wii	    Application.persistentDataPath
----------  Windows	Application.persistentDataPath - %userprofile%/AppData/LocalLow/<companyname>/<productname>
 
 */

[System.Serializable]
public class DatosPantalla {
    /// <summary>
    /// Screen number; Load matches it against the number parsed from the scene name.
    /// </summary>
    public int pantallaName;
    public int tornillos;
    public bool barril1;
    public bool barril2;
    public bool barril3;
    public bool barril4;
    public bool barril5;
    public bool llave1;
    public bool llave2;
    public bool llave3;
    public bool llave4;
    public bool llave5;
    public bool hitMax;
    public bool secreto;
    public float totalTime;

    /// <summary>
    /// Parameter order differs from field order: time comes third and secreto precedes hitMax, so
    /// callers must pass them in that order.
    /// </summary>
    public DatosPantalla(int newName, int newTornillos,float newTime, bool newBarril1, bool newBarril2, bool newBarril3, bool newBarril4, bool newBarril5,
    bool newLlave1, bool newLlave2, bool newLlave3, bool newLlave4, bool newLlave5, bool newSecreto, bool newHitMax){
        pantallaName = newName;
        tornillos = newTornillos;
        totalTime = newTime;
        barril1 = newBarril1;
        barril2 = newBarril2;
        barril3 = newBarril3;
        barril4 = newBarril4;
        barril5 = newBarril5;
        llave1 = newLlave1;
        llave2 = newLlave2;
        llave3 = newLlave3;
        llave4 = newLlave4;
        llave5 = newLlave5;
        secreto = newSecreto;
        hitMax = newHitMax;
    }

}

//contenedor para guardar la lista en JSON
[System.Serializable]
public class DatosGuardado {
    /// <summary>
    /// JsonUtility cannot serialise a bare List as its root, so the list is wrapped in this
    /// container.
    /// </summary>
    public List<DatosPantalla> pantallas;
}

public class SaveLoadTest : MonoBehaviour
{
    /// <summary>
    /// Parsed from the active scene's name in Load and used as a list index in SavePantalla.
    /// </summary>
    public int curPantalla;

    public int curTornillos;
    public float curTime;
    public bool curBarril1; 
    public bool curBarril2;
    public bool curBarril3;
    public bool curBarril4;
    public bool curBarril5;
    public bool curLlave1;
    public bool curLlave2;
    public bool curLlave3;
    public bool curLlave4;
    public bool curLlave5;
    public bool curSecreto;
    public bool curHitMax;

    /// <summary>
    /// The whole save contents: replaced by the deserialised list in Load and written out in full
    /// by Save.
    /// </summary>
    public List<DatosPantalla> listaPantallas;

    /// <summary>
    /// Any exception that escapes Load is only logged here, so Awake still completes.
    /// </summary>
    void Awake(){
        try{
            Load();
        }catch{
            Debug.Log("error al adquirir pantalla");
        }
    }
    void Start()
    {
    }

    public void SavePantalla(){

        // Replacing by index keeps the list order, so index curPantalla must already exist; with
        // three entries, curPantalla 2 replaces the last one and 3 throws.
        listaPantallas.RemoveAt(curPantalla);
        listaPantallas.Insert(curPantalla, new DatosPantalla(curPantalla, curTornillos, curTime, curBarril1, curBarril2, curBarril3, curBarril4, curBarril5, curLlave1, curLlave2, curLlave3, curLlave4, curLlave5, curSecreto, curHitMax));
        Save();
        

    }

    public void Save(){
        DatosGuardado guardado = new DatosGuardado();
        guardado.pantallas = listaPantallas;
        // Overwrites the whole file each time with the serialised container; nothing is appended.
        File.WriteAllText(Application.persistentDataPath+"/savePant.sve", JsonUtility.ToJson(guardado));
    }

    public void Load(){

        // With no save file, Load does nothing and the cur* fields and listaPantallas keep their
        // inspector values.
        if(File.Exists(Application.persistentDataPath+"/savePant.sve")){
            try{
                Scene curScene = SceneManager.GetActiveScene(); //obtenemos escena actual para saber numero de pantalla
                // Scene names must be integers: a scene named 3 gives curPantalla 3, while a
                // non-numeric name throws FormatException, caught below, and the rest of the load
                // is skipped.
                curPantalla = System.Convert.ToInt32(curScene.name); 

                DatosGuardado guardado = JsonUtility.FromJson<DatosGuardado>(File.ReadAllText(Application.persistentDataPath+"/savePant.sve"));
                listaPantallas = guardado.pantallas;

                // Every entry with a matching pantallaName is copied, so with duplicates the last
                // one wins; totalTime is not copied back into curTime.
                for(int i=0;i<listaPantallas.Count;i++){
                    if(listaPantallas[i].pantallaName == curPantalla){
                        curBarril1 = listaPantallas[i].barril1;
                        curBarril2 = listaPantallas[i].barril2;
                        curBarril3 = listaPantallas[i].barril3;
                        curBarril4 = listaPantallas[i].barril4;
                        curBarril5 = listaPantallas[i].barril5;
                        curLlave1 = listaPantallas[i].llave1;
                        curLlave2 = listaPantallas[i].llave2;
                        curLlave3 = listaPantallas[i].llave3;
                        curLlave4 = listaPantallas[i].llave4;
                        curLlave5 = listaPantallas[i].llave5;
                        curTornillos = listaPantallas[i].tornillos;
                        curSecreto = listaPantallas[i].secreto;
                        curHitMax = listaPantallas[i].hitMax;
                        
                    }
                }
            }catch(System.FormatException){
                Debug.Log("error al adquirir pantalla");
            }catch{
                // Any other failure, such as unreadable JSON, rewrites the file from the current
                // listaPantallas.
                Save();
                Debug.LogError("No text");
            }
            
        }

    }
    // Update is called once per frame
    void Update()
    {
        // GetKeyUp fires once per release, so holding the key saves only once.
        if(Input.GetKeyUp(KeyCode.Menu)){
            print("saved");
            SavePantalla();
        }
    }
}
