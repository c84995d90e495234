/*
 * Eases the camera's x toward the current bullet while that bullet lies between minX and maxX, and
 * holds the camera at minX when the bullet is left of that range or b.attack is set.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour {
 public Bullet b;
 private Transform _tr;
 private GameObject Target;
 public float minX,maxX;
 
 void Awake(){
  _tr=transform;
  Target=b.bullet[b._numberBullet];
 }
 
 void Update(){
  if(b._numberBullet<b.bullet.Length){
   if(b.attack==false){
    if(Target.transform.position.x<maxX & Target.transform.position.x>minX){
     _tr.position=new Vector3(Mathf.Lerp(_tr.position.x,Target.transform.position.x,Time.deltaTime*4),_tr.position.y,_tr.position.z);
    }else if(Target.transform.position.x<minX){
     _tr.position=new Vector3(Mathf.Lerp(_tr.position.x,minX,Time.deltaTime*4),_tr.position.y,_tr.position.z);
    }else if(Target.transform.position.x>maxX){
     // Once the bullet passes maxX, Target is read again from b.bullet at b._numberBullet.
     Target=b.bullet[b._numberBullet];
    }
   }else{
    _tr.position=new Vector3(Mathf.Lerp(_tr.position.x,minX,Time.deltaTime*4),_tr.position.y,_tr.position.z);
   }
  }
 }
}
