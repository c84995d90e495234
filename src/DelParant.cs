/*
 * Moves the object to the scene root on Start by clearing its parent.
 */
using UnityEngine;

public class DelParant : MonoBehaviour {
    void Start() { 
        transform.parent = null;
    }
	void Update () {
	
	}
}
