/*
 * The first collision after a drag clears shoot and schedules transl two seconds later. Unless a
 * new drag has set shoot again, transl makes the body kinematic and sets _goBack. Update then
 * slerps the body back to the start position saved in Start.
 */
using UnityEngine;

public class QueenCollDetect : MonoBehaviour {
 private Transform _tr;
 public bool shoot;
 public bool _goBack;
 private Vector3 _pos;
 
 void Start(){
  _tr=transform;
  _pos=transform.position;
 }
 
 void Update(){
  if(_goBack==true & shoot==false){
   _tr.position=Vector3.Slerp(_tr.position,_pos,Time.deltaTime*3);
  }
 }
 
 void OnCollisionEnter2D(Collision2D gr){
  if(shoot){
   Invoke("transl",2);
   shoot=false;
  }
 }
 
 void transl(){
  if(shoot==false){
   rigidbody2D.isKinematic=true;
   collider2D.enabled=false;
   _goBack=true;
  }
 }
 
}
