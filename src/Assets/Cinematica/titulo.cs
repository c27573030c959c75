/*
 * Loads the scene named by pantalla in the background as soon as the title starts, holding it back
 * from activating. After timeExp seconds a full-screen button appears, and pressing it lets the
 * loaded scene activate.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class titulo : MonoBehaviour
{

	public GUISkin laSkin;
	public float timeExp = 14.2f;
	public string pantalla = "000";
	public bool creado; 
	public Texture laText;
	
	private bool startedLoading;
	private AsyncOperation async;

	// Use this for initialization
	void Start ()
	{
		startedLoading = true;
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	

		if (startedLoading)
		{
			// Run from the first Update rather than from Start; the flag below keeps it to a
			// single load.
			StartCoroutine("LoadLev");
			startedLoading = false; //don't call coroutine again
		}
	

		// Once true, creado stays true, so the play button never hides again.
		if(Time.timeSinceLevelLoad > timeExp)
		{
		
			creado = true;
		}
	}

	void OnGUI()
	{

		GUI.skin = laSkin;
		if(creado == true)
		{


						if (GUI.Button (new Rect (0, 0, Screen.width, Screen.height), laText)) 
			{

								// async is set by the coroutine on the first frame, long before
								// the button can appear after timeExp.
								async.allowSceneActivation = true;
			
			}
			
			GUI.Label (new Rect (Screen.width / 2 - Screen.width / 6, Screen.height - 0.1f * Screen.height , Screen.width / 3, Screen.height / 3), "Press to Play");

		}




	}
	
	IEnumerator LoadLev()
	{
		async = SceneManager.LoadSceneAsync	(pantalla);
		// The load can finish in the background, but the scene switches only once this flag is set
		// back to true.
		async.allowSceneActivation = false;
		yield return async; 
	}
}
