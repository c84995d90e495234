/*
 * Lets the player drag _Queen with the mouse. A press while _q.shoot is false makes _Queen
 * kinematic, and each frame it slerps toward the pointer. Following pauses while the pointer is
 * outside this collider. Releasing the button restores physics with zero velocity.
 */
using UnityEngine;

public class Queen : MonoBehaviour {
 public Transform _Queen;
 private Vector3 _mousePos;
 private bool _start,_move;
 public QueenCollDetect _q;
 
 void OnMouseDown(){
  if(_q.shoot==false){
   _Queen.rigidbody2D.isKinematic=true;
   _start=true;
   _move=true;
   _q.shoot=true;
   _q._goBack=false;
  }
 }
 
 void OnMouseExit(){
  _move=false;
 }
 
 void OnMouseEnter(){
  if(Input.GetMouseButton(0)){
   _move=true;
   _q.shoot=true;
   _q._goBack=false;
  }
 }
 
 void Update(){
  if(_start==true){
   if(_move){
    _mousePos=new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x,Camera.main.ScreenToWorldPoint(Input.mousePosition).y,0);
    _Queen.position=Vector3.Slerp(_Queen.position,_mousePos,Time.deltaTime*6);
   }
   if(Input.GetMouseButtonUp(0)){
    _Queen.rigidbody2D.isKinematic=false;
    _Queen.collider2D.enabled=true;
    _Queen.rigidbody2D.velocity=Vector2.zero;
    _start=false;
   }
  }
 }
}
