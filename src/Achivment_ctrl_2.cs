/*
 * When AchivUp is called, plays achievement id's animation together with a one-shot sound.
 */
using UnityEngine;

public class Achivment_ctrl_2 : MonoBehaviour {
	public GameObject [] _achiv;
	public AudioClip _achivSound;
	
	void AchivUp (int id) {
		_achiv[id].animation.Play();
		audio.PlayOneShot(_achivSound);
	}
}
