/*
 * Activates the single achievement object and then starts its default animation.
 */
using UnityEngine;

public class Achivment_ctrl_3 : MonoBehaviour {
	public GameObject achiv;
	
	void AchivUp () {
		achiv.SetActive(true);
		achiv.animation.Play();
	}
}
