/*
 * Fills the array with random ints from -100 to 99 (the integer Range excludes its max) and prints
 * the sum of their absolute values.
 */
using UnityEngine;

public class OtherScr : MonoBehaviour {
 public static int n=10000;
 
 public int[] _chisla = new int[n];
 public int _summ;
 void Start(){
  for(int i=0; i<_chisla.Length;i++){
   _chisla[i]=Random.Range(-100,100);
  }
  for(int i=0; i<_chisla.Length;i++){
   _summ+=Mathf.Abs(_chisla[i]);
  }
  print(_summ);
 }
 
}
