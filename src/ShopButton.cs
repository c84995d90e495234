/*
 * Opens a panel. After the click sound and the up and down clips, AfterDown disables every shop
 * tile collider, locks ShopCam scrolling and activates _new.
 */
using UnityEngine;

public class ShopButton : MonoBehaviour {
	public GameObject _new;
	public AnimationClip _animUp;
	public AnimationClip _animDown;

	void Mass () {
		audio.PlayOneShot(Lib._buttonClick[Random.Range(0,Lib._buttonClick.Length)]);
		animation.Play(_animUp.name);
		Invoke("AfterUp",_animUp.length);
	}

	void AfterUp () {
		animation.Play(_animDown.name);
		Invoke("AfterDown",_animDown.length);
	}

	void AfterDown () {
		for(int i=0;i<ShopCam._buttons.Length;i++)
			ShopCam._buttons[i].collider2D.enabled=false;
		ShopCam._allowMove=false;
		_new.SetActive(true);
	}
}
