/*
 * Pressing plays the up clip. Releasing plays the down clip and starts the bundled intro movie
 * full screen on black, which any input cancels.
 */
using UnityEngine;

public class moviePlay : MonoBehaviour {
	public AnimationClip _up;
	public AnimationClip _down;
	void OnMouseDown () {
		animation.Play(_up.name);
	}
	
	void OnMouseUp () {
		animation.Play(_down.name);
		
		
		Handheld.PlayFullScreenMovie("Introduction_VIDEO_READY.mp4",Color.black,FullScreenMovieControlMode.CancelOnInput);
		
		
	}
	
	void Anim2 () {
		
	}
}
