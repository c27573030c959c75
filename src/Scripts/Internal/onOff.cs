/*
 * Toggles aVObjeto forever: whenever the timer reaches 0 it flips visibility, staying shown for
 * timeShown and hidden for timeHidden.
 */
using UnityEngine;

public class onOff : MonoBehaviour {
	public Transform aVObjeto;
	private float tiPu;
	public float timeShown = 2f;
	public float timeHidden = 2f;
	private bool seMuestra;

	void Start(){
		
	}

	void Update(){
		if(tiPu == 0 && seMuestra){
			tiPu = timeHidden;
			aVObjeto.gameObject.SetActive(false);
			seMuestra = false;
		}
		if(tiPu == 0 && !seMuestra){
			tiPu = timeShown;
			aVObjeto.gameObject.SetActive(true);
			seMuestra = true;
		}
		// A timer that goes negative is clamped to 0 on the next frame, and the toggle happens on
		// the frame after that.
		if(tiPu < 0){
			tiPu = 0f;
		}
		if(tiPu > 0){
			tiPu -= Time.deltaTime;
		}

	}
}
