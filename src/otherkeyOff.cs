/*
 * On any key or mouse press, hides _old and, if _new is set, shows it.
 */
using UnityEngine;

public class otherkeyOff : MonoBehaviour {
 public GameObject _old;
 public GameObject _new;
 
 void Update () {
  if (Input.anyKeyDown) {
   _old.SetActive(false);
   if (_new!=null) {
    _new.SetActive(true);
   }
  }
 }
 
}
