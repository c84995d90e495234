/*
 * Pages through _textur with one entry active at a time. The exit waits for its clip, then resets
 * MenuVibor.allow and loads scene 0.
 */
using UnityEngine;

public class ddGUI : MonoBehaviour {
 
 public Texture2D[] Text;
 public int curart;
 public GameObject[] _textur;
 public GUISkin _mySkin;
 public GameObject leftButton, rightButton, exitButton;
 public AnimationClip _anim;
 
 void Start(){
  // Screen.width/Screen.height is integer division: at 1920x1080 it gives 7680/1080=7, so the size
  // becomes 5.3.
  Camera.main.orthographicSize=12.3f-4*Screen.width/Screen.height;
 }
 
 void next(){
  rightButton.animation.Play(_anim.name);
  if(curart<_textur.Length-1){
    _textur[curart].SetActive(false);
    curart++;
    _textur[curart].SetActive(true);
   }
 }
 
 void after(){
   leftButton.animation.Play(_anim.name);
  if(curart>0){
    _textur[curart].SetActive(false);
    curart--;
    _textur[curart].SetActive(true);
   }
 }
 
 void goMainMenu(){
  exitButton.animation.Play(_anim.name);
  Invoke("goMainMenu2",_anim.length);
 }
 
 void goMainMenu2(){
  MenuVibor.allow=0;
  Application.LoadLevel(0);
 }

 
 void OnGUI () {
    GUI.skin = _mySkin;
 }
}
