/*
 * At Start, writes either All_world.curScore or the rounded levelTime into the label. Scores above
 * 99999 use font size 50.
 */
using UnityEngine;

public class EndScoreAndTimer : MonoBehaviour {
 
 public enum EndState{timer,score}
 public EndState _state;
 private UILabel _label;
 
 void Start(){
  _label=GetComponent<UILabel>();
  if(_state==EndState.score){
   if(All_world.curScore>99999){
    _label.fontSize=50;
   }
   _label.text=""+(All_world.curScore);
  }else if(_state==EndState.timer){
   _label.text=""+(Mathf.Round(All_world.levelTime));
  }
 }
}
