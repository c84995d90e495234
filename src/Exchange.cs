/*
 * Button that, after its press animation, turns one unit of curSotaAndBoch[1] into 10 of
 * curSotaAndBoch[0], saves the balance as "first:second" and refreshes both labels.
 */
using UnityEngine;

public class Exchange : MonoBehaviour {
	
	public UILabel curSotUI,curBochUI;
	
	
	public AnimationClip _animUp,_animDown;
	
	
	
	
	
	void OnMouseDown(){
		
	audio.PlayOneShot(Lib._buttonClick[Random.Range(0,Lib._buttonClick.Length)]);
	animation.Play(_animUp.name);
	Invoke("NextUp",_animUp.length);
	}
	
	void NextUp(){
	animation.Play(_animDown.name);
	Invoke("NextDown",_animDown.length);
	}
	
	void NextDown(){
	
	// Nothing changes when the second balance is zero.
	if(CurSots.curSotaAndBoch[1]>0){
	CurSots.curSotaAndBoch[1]--;
	CurSots.curSotaAndBoch[0]+=10;
	Camera.main.SendMessage("CoderLevels",SendMessageOptions.DontRequireReceiver);
	
	PlayerPrefs.SetString("balance",CurSots.curSotaAndBoch[0]+":"+CurSots.curSotaAndBoch[1]);
	
	curSotUI.text=CurSots.curSotaAndBoch[0]+string.Empty;
	curBochUI.text=CurSots.curSotaAndBoch[1]+string.Empty;}
	}
	
	
	
}
