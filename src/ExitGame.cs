/*
 * Quits the application after playing the up and down clips in turn, each chained by Invoke for
 * the clip's length.
 */
using UnityEngine;

public class ExitGame : MonoBehaviour {

	public AnimationClip animUp;
	public AnimationClip animDown;
	
	
	
	void OnMouseDown(){
	animation.Play(animUp.name);
	Invoke("AfterUp",animUp.length);
	}
	
	void AfterUp(){
	animation.Play(animDown.name);
	Invoke("AfterDown",animDown.length);	
	}
	
	void AfterDown(){
		Application.Quit();
	}
}
