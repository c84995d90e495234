using UnityEngine;

public class ExitGame : MonoBehaviour {

	public AnimationClip animUp;
	public AnimationClip animDown;
	
	
	
	/// <summary>
	/// Button press plays the up animation, then the down animation, and quits only after both
	/// finish.
	/// </summary>
	void OnMouseDown(){
	animation.Play(animUp.name);
	Invoke("Fun1",animUp.length);
	}
	
	void Fun1(){
	animation.Play(animDown.name);
	Invoke("Fun2",animDown.length);	
	}
	
	void Fun2(){
		Application.Quit();
	}
}
