/*
 * Mass plays a random click sound and _animUp. It then plays _animDown, chaining each step with
 * Invoke using the clip lengths. Finally it activates DonMenu and sends "Mass" on to messGo.
 */
using UnityEngine;

public class DonatButton : MonoBehaviour {
 public AnimationClip _animUp;
 public AnimationClip _animDown;
 public GameObject DonMenu;
 public GameObject messGo;

 void Start(){
  gameObject.AddComponent<AudioSource>();
 }
 void Mass(){
  audio.PlayOneShot(Lib._buttonClick[Random.Range(0,Lib._buttonClick.Length)]);
  animation.Play(_animUp.name);
  Invoke("AfterUp",_animUp.length);
 }
 void AfterUp(){
  animation.Play(_animDown.name);
  Invoke("AfterDown",_animDown.length);
 }
 void AfterDown(){
  DonMenu.SetActive(true);
  messGo.SendMessage("Mass");
 }
}
