/*
 * Scrolls the main texture offset by Time.time times each speed, e.g. -2 on x after 4 s at -0.5;
 * the renderer stays hidden until Update runs with moviendose.
 */
using UnityEngine;

public class ligthSpeed : MonoBehaviour {
	public bool moviendose;
	public float scrollSpeed = -0.5f;
	public float scrSpeedY;
	public Renderer rend;
	
	void Start () {
	moviendose = true;
	rend = GetComponent<Renderer>();
	rend.enabled = false;
	}
	
	void Update () {
		if(moviendose){
			rend.enabled = true;
		float offset = Time.time * scrollSpeed;
		float offsetY = Time.time * scrSpeedY;
		rend.material.SetTextureOffset ("_MainTex", new Vector2(offset, offsetY));
		}
	}
}
