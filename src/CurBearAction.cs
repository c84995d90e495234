/*
 * One second after start, checks each frame whether Complite._curBear equals curBearForAction.
 * When it does, it activates every object in rigidKinemOffGo and deactivates its own object.
 */
using UnityEngine;

public class CurBearAction : MonoBehaviour {
 public int curBearForAction;
 public GameObject[] rigidKinemOffGo;
 private bool _startGame;

 void Start(){
  Invoke("_StartAction",1);
 }
 
 void Update(){
  if(Complite._curBear==curBearForAction & _startGame){
   Action();
  }
 }
 void Action(){
  for(int i=0;i<rigidKinemOffGo.Length;i++){
   rigidKinemOffGo[i].SetActive(true);
  }
  gameObject.SetActive(false);
 }
 void _StartAction(){
  _startGame=true;
 }
}
