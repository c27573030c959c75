/*
 * Fades a music layer in while the player stays inside this trigger and out after the player
 * leaves, keeping it sample-aligned with the BaseMusical track. The volume moves 0.3 per second,
 * up toward sonidoMaximo or down toward about 0.1. With muteBase set, the base track's volume is
 * the inverse of this layer's, and it is muted while this layer is above 0.2.
 */
using UnityEngine;

public class canciones : MonoBehaviour {
	public float sonidoMaximo = .9f;
	public bool muteBase;
	public AudioSource m_MyAudioSource;
	private float m_MySliderValue;
	private bool sube;
	public GameObject songObj;
	public AudioSource baseSong;
	Renderer elRend;
	void Start () {
		m_MyAudioSource = GetComponent<AudioSource> ();
		elRend = GetComponent<Renderer> ();
		//Start the music
		m_MyAudioSource.Play ();
		songObj = GameObject.FindGameObjectWithTag ("BaseMusical");
		baseSong = songObj.GetComponent<AudioSource> ();
	}  

	void Update () {

		// Copying timeSamples every frame keeps both clips on the same sample position.
		m_MyAudioSource.timeSamples = baseSong.timeSamples;
		// The renderer is hidden every frame, so the trigger volume stays invisible in play.
		elRend.enabled = false;
		m_MyAudioSource.volume = m_MySliderValue;

		//el sonido no esta del todo relacionado con cuando mueres asi que hacemos esto
		if (m_MySliderValue < .2f) {
			m_MyAudioSource.mute = true;
			if (muteBase) {
				baseSong.mute = false;
			}
		}

		// At exactly 0.2 neither branch runs, and the mute states stay as they were.
		if (m_MySliderValue > .2f) {
			m_MyAudioSource.mute = false;
			if (muteBase) {
				
				baseSong.mute = true;
			}
		}

		if (sube) {
			if (m_MySliderValue < sonidoMaximo) {
				// Rising from 0 to 0.9 at 0.3 per second takes three seconds; the last step can
				// overshoot sonidoMaximo slightly.
				m_MySliderValue += .3f * Time.deltaTime;
				if (muteBase) {
					baseSong.volume = 1f - m_MySliderValue;
				}

			}
		} else {
			if (m_MySliderValue > .1f) {
				m_MySliderValue -= .3f * Time.deltaTime;
				if (muteBase) {
					baseSong.volume = 1f - m_MySliderValue;
				}
			}

		}
	}

	void OnTriggerStay (Collider other) {
		if (other.CompareTag ("Player")) {
			sube = true;

		}
	}

	void OnTriggerExit (Collider other) {
		if (other.CompareTag ("Player")) {
			sube = false;
		}
	}
}
