/*
 * Hides its game object as soon as it is clicked or tapped.
 */
using UnityEngine;

public class Ammo : MonoBehaviour 
{
	
	
	void OnMouseDown () {
		gameObject.SetActive(false);
	}
}
