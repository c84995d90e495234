/*
 * Scrolls a row of episode buttons, four visible at a time. A click plays an up then a down
 * animation, and after both, a right control shifts the window one button forward and a left
 * control one back. clickCount is static, so both controls share one offset.
 */
using UnityEngine;
 
public class EpisodesController : MonoBehaviour {
	
	public Transform[] button;
	private Vector3[] buttonPos;
	public static int clickCount;
	public AnimationClip _animUp,_animDown;
	public enum Direct{right,left};
	public Direct direct;
	
	
	// Use this for initialization
	void Start () {
	gameObject.AddComponent<AudioSource>();
	clickCount=0;
	buttonPos=new Vector3[button.Length];

	// Positions are recorded once; slots 0–3 of buttonPos are the on-screen spots buttons move
	// into.
	for(int i=0;i<button.Length;++i)
	buttonPos[i]=button[i].position;
	
		
	}
	
	
	void OnMouseDown(){
		
	audio.PlayOneShot(Lib._buttonClick[Random.Range(0,Lib._buttonClick.Length)]);
	animation.Play(_animUp.name);
	Invoke("AfterUp",_animUp.length);
	}
	
	void AfterUp(){
	animation.Play(_animDown.name);
	Invoke("AfterAnim",_animDown.length);
	}
	
	void AfterAnim(){
	if(direct==Direct.right)	
	if(clickCount<button.Length-4){
		++clickCount;
		
	button[clickCount-1].gameObject.SetActive(false);
	button[clickCount+3].gameObject.SetActive(true);
	
	
	// Every button from clickCount onward takes the recorded position of slot i-clickCount.
	for(int i=clickCount;i<button.Length;i++)
	button[i].position=buttonPos[i-clickCount];
	}
	
	
	if(direct==Direct.left)
	if(clickCount>0){
		--clickCount;
		
	button[clickCount+4].gameObject.SetActive(false);
	button[clickCount].gameObject.SetActive(true);
	
	
	for(int i=clickCount;i<button.Length;i++)
	button[i].position=buttonPos[i-clickCount];
	}

		
	}
	
}
