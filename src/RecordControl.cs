/*
 * A click plays _animUp and then _animDown, then switches the visible table one step in _dirSt's
 * direction.
 */
using UnityEngine;

public class RecordControl : MonoBehaviour {
 public enum DirectSt{right,left}
 public DirectSt _dirSt;
 public GameObject[] table;
 public AnimationClip _animUp, _animDown;
 
 void OnMouseDown() {
  animation.Play(_animUp.name);
  Invoke("NextAct",_animUp.length);
 }

 void NextAct(){
   animation.Play(_animDown.name);
   Invoke("NextAct2",_animDown.length);
 }
 
 void NextAct2(){
 // curTable ends as the last active index, or 0 if none is active. Example: moving right with
 // table[1] active shows table[2]; at either end nothing changes.
 int curTable=0;
  for(int i=0; i<table.Length;i++){
   if(table[i].activeInHierarchy)
    curTable=i;
  }
  if(_dirSt==DirectSt.right){
   if(curTable!=table.Length-1){
    table[curTable+1].SetActive(true);
    table[curTable].SetActive(false);
   }
  }
  else if(_dirSt==DirectSt.left){
   if(curTable!=0){
    table[curTable-1].SetActive(true);
    table[curTable].SetActive(false);
   }
  } 
 }
}
