/*
 * Shows a dialogue panel while the player stands in this trigger: a portrait picked by personaje
 * (0, 1 or 2, each with its label colour), the text elRoll and a close icon. Clicking the
 * invisible button sets sinHist, so the panel never shows again for this object.
 */
using UnityEngine;

public class historia : MonoBehaviour {
public bool laHist;

public Texture heroTe;
public Texture teniTe;
public Texture maloTe;
public Texture cierre;
public string elRoll;

public GUISkin laSkin;

public int personaje;
private GameObject gCScr;
public bool sinHist;

	// Use this for initialization
	void Start () {
	sinHist = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerStay(Collider other){
		if(other.transform.CompareTag("Player")){
			laHist = true;
		}
	}
	
	void OnTriggerExit(Collider other){
		if(other.transform.CompareTag("Player")){
			laHist = false;
		}
	}
	
	void OnGUI() {
	GUI.skin = laSkin;
	// Font size scales with the screen: at 1080 pixels high it is 54.
	GUI.skin.label.fontSize = Screen.height / 20;
		if(sinHist == false && laHist == true){

			if(personaje == 0){
			// The colour is set on the shared skin before the label is drawn below.
			laSkin.label.normal.textColor = Color.blue;
			GUI.DrawTexture (new Rect(0 * Screen.width, 0.4f * Screen.height, Screen.width / 4, 0.6f * Screen.height), heroTe);
			}

			if(personaje == 1){
			laSkin.label.normal.textColor = Color.black;
			GUI.DrawTexture (new Rect(0 * Screen.width, 0.4f * Screen.height, Screen.width / 4, 0.6f * Screen.height), teniTe);
			}

			if(personaje == 2){
			laSkin.label.normal.textColor = Color.red;
			GUI.DrawTexture (new Rect(0 * Screen.width, 0.4f * Screen.height, Screen.width / 4, 0.6f * Screen.height), maloTe);
			}

			GUI.depth = -1;

			//Botón cierre invisible
			if (GUI.Button(new Rect(0.25f * Screen.width, 0.5f * Screen.height, Screen.width - (0.4f * Screen.width), 0.5f * Screen.height), string.Empty)){
				sinHist = true;
			}

			GUI.depth = -2;

			GUI.Label(new Rect(0.3f * Screen.width, 0.6f * Screen.height, Screen.width - (0.5f * Screen.width), 0.4f * Screen.height), string.Empty + elRoll);

			GUI.depth = -3;
			GUI.DrawTexture (new Rect(Screen.width - (0.2f * Screen.width), Screen.height - (0.5f * Screen.height), 0.05f * Screen.width, 0.05f * Screen.width), cierre);

		}
	}
}
