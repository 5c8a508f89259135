/*
 * Tints its renderer's material with mColor once, at Awake.
 */
using UnityEngine;

public class TextColor : MonoBehaviour {
	
	public Color	mColor;    
	
	void Awake() {
			renderer.material.color=mColor;
	}
}
