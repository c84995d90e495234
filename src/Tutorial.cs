/*
 * While this object is shown, Cam_v2 is disabled. A click re-enables Cam_v2 and sets its _posSt to
 * pos1, then plays the animation and hides this object after 0.66 seconds.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {
 void Awake(){
  Camera.main.GetComponent<Cam_v2>().enabled=false;
 }
 
 void OnMouseDown(){
  Camera.main.GetComponent<Cam_v2>().enabled=true;
  Cam_v2._posSt=Cam_v2.PosState.pos1;
  animation.Play();
  Invoke("KillinIt",0.66f);
 }
 
 void KillinIt(){
  gameObject.SetActive(false);
 }
}
