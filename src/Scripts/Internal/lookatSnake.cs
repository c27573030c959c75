/*
 * Blinks the material on an elCD-second cycle: red for the first half, the starting colour for the
 * second; with elCD 4 it is red while the timer runs from 4 to 2.
 */
using UnityEngine;

public class lookatSnake : MonoBehaviour {
public Renderer elRend;
private float tiempPunt;
private Color startColor;
private Color enrageColor;
public float elCD = 4;
	// Use this for initialization
	void Start () {
	tiempPunt = elCD;
	elRend = GetComponent<Renderer>();
	startColor = elRend.material.color;
	enrageColor = Color.red;
	}
	
	// Update is called once per frame
	void Update () {
	if(tiempPunt > 0){
		tiempPunt -= Time.deltaTime;
	}
	if(tiempPunt < 0){
	tiempPunt = elCD;
	}
	
	if(tiempPunt > elCD / 2){
	elRend.material.color = enrageColor;
	}else{
	elRend.material.color = startColor;
	}

	}
}
