using UnityEngine;
using UnityEngine.Advertisements;

//Publicidad a cambio de vidas cuando el jugador se queda sin ellas en el mapa
public class CompraCristales : MonoBehaviour {

	MapScript mapScr;

	void Start(){
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", true);
		mapScr = GameObject.FindGameObjectWithTag("GameController").GetComponent<MapScript>();
	}

	public void ShowAd2(){
		// Lives return to 3 only when an ad is ready; SavePantallaMap then persists them.
		if(Advertisement.IsReady()){
			Advertisement.Show();
			mapScr.lives = 3;
			mapScr.SavePantallaMap();
		}
	}
}
