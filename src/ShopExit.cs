/*
 * Closes the buy menu after a click sound and the up and down clips. AfterDown re-enables
 * colliders only on tiles not yet bought, unlocks scrolling, and hides the description that
 * ShopBuyMenu assigned along with the old panel.
 */
using UnityEngine;

public class ShopExit : MonoBehaviour {
	public GameObject old;
	public AnimationClip _animUp;
	public AnimationClip _animDown;
	public GameObject opisanie;

	void Start () {
		gameObject.AddComponent<AudioSource>();
	}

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
		// Every entry of ShopCam._buttons must carry a ShopBuyMenu component for this lookup.
		for(int i=0;i<ShopCam._buttons.Length;i++)
			if(!ShopCam._buttons[i].GetComponent<ShopBuyMenu>().bought)
				ShopCam._buttons[i].collider2D.enabled=true;
		ShopCam._allowMove=true;
		opisanie.SetActive(false);
		old.SetActive(false);
	}
}
