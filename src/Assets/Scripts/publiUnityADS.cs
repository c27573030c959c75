/*
 * Initializes Unity Ads in test mode at Start and draws a small "publi" button at the bottom
 * center of the screen. Pressing it shows the default ad.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class publiUnityADS : MonoBehaviour 
{

	public publiUnityADS()
	{



	}

	// Use this for initialization
	void Start () 
	{

		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", true);


	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI()
	{


				// A twelfth of the screen in each dimension, centred horizontally against the
				// bottom edge.
				if (GUI.Button ((new Rect (Screen.width / 2 - Screen.width/24, Screen.height - Screen.height/12, Screen.width/12, Screen.height/12)), "publi")) 
		{


			ShoAd();

		}

	}

	void ShoAd()
	{


		// When no ad is ready the press simply does nothing.
		if (Advertisement.IsReady ()) 
		{


						Advertisement.Show ();

				}

	}

}
