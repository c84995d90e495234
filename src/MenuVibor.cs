/*
 * When allow is nonzero, hides old and shows _new[allow-1], so allow 1 picks the first entry.
 */
using UnityEngine;

public class MenuVibor : MonoBehaviour {
 public static int allow=0;
 public GameObject old;
 public GameObject[] _new;
 
 void Start(){
  if(allow!=0){
  if(old !=null){
   old.SetActive(false);
  }
  if(_new[allow-1]!=null){
   _new[allow-1].SetActive(true);
  }
  }
 }
}
