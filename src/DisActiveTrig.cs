/*
 * Makes any Player-tagged body entering this trigger kinematic, so physics stops moving it.
 */
using UnityEngine;

public class DisActiveTrig : MonoBehaviour
{
	
	void OnTriggerEnter2D(Collider2D o)
    	{
	
	    if(o.CompareTag("Player"))
	    o.rigidbody2D.isKinematic=true;
	
	}
	
}
