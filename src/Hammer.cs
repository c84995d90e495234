/*
 * Trigger that takes 500 health from any Destroyd it touches while attack is on; CollOn and
 * CollOff switch the flag and the collider together.
 */
using UnityEngine;

public class Hammer : MonoBehaviour {

	bool attack=false;
	
	void OnTriggerEnter2D(Collider2D other){
		if(attack)
		if(other.GetComponent("Destroyd")){

			other.GetComponent<Destroyd>().Health-=500;

			
		}
	}
	
	void CollOn(){
	attack=true;
	collider2D.enabled=true;
	}
	
	void CollOff(){
	attack=false;
	collider2D.enabled=false;
	}
}
