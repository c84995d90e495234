/*
 * Declares a MassCam handler whose body is empty, so calls do nothing.
 */
using UnityEngine;

public class Cam_enable : MonoBehaviour {
	void MassCam () {
	}
}
