/*
 * Pressing plays the up clip. Releasing plays the down clip, shows a random message in the target
 * label and starts nextAnim on another object.
 */
using UnityEngine;

public class ButtonNew : MonoBehaviour {
	public AnimationClip _animUp;
	public AnimationClip _animDown;
	public AnimationClip nextAnim;
	public GameObject targetui;
	public GameObject targetanim;
	public string[] _message;
	UILabel _lab;

	void Start() {
		_lab=targetui.GetComponent<UILabel>();
	}

	void OnMouseDown () {
		animation.Play(_animUp.name);
	}

	void OnMouseUp () {
		animation.Play(_animDown.name);

		// Integer Random.Range excludes its maximum, so any index from 0 to Length-1 can be
		// picked.
		_lab.text=_message[Random.Range(0,_message.Length)];

		targetanim.animation.Play(nextAnim.name);

	}
}
