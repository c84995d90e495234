/*
 * Runs in the editor too, so the sorting set here shows while editing; objects with a TextMesh get
 * their own layer and order, others only a layer.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LayerCorrect : MonoBehaviour {

	void Start () {

	if(GetComponent("TextMesh")){
	TextMesh tm= GetComponent<TextMesh>();
	    tm.renderer.sortingLayerID = 7;
	    tm.renderer.sortingOrder = 12;
	}
	else
	renderer.sortingLayerID=5;
    
	}
	
}
