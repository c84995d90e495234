/*
 * Rewrites the label every frame with the current All_world.curScore.
 */
using UnityEngine;

public class NGUI_text : MonoBehaviour {
 private UILabel _ui;
 
 void Awake(){
  _ui=GetComponent<UILabel>();
 }
 
 void Update(){
  _ui.text="Score: "+All_world.curScore;
 }
}
