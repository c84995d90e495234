/*
 * Sticks the object to the first non-Player body it hits. After 0.02 s the object becomes a
 * kinematic child of that body with its collider off, and about 4 s after sticking it deactivates
 * itself.
 */
using UnityEngine;

public class AddParant : MonoBehaviour {
	
	private bool _add;
	private Transform _ptr;
	
	void Update () {
		if (_add) {
			Invoke("Disactive", 4f);
		}
	}
	
	void OnCollisionEnter2D (Collision2D other) {
		if (!_add && !other.transform.CompareTag("Player")){
			_ptr = other.transform;
			Invoke("addTr", 0.02f);
			_add = true;
		}
	}
	
	void Disactive () {
		GetComponent<AddParant>().enabled = false;
		gameObject.SetActive(false);
	}
	
	void addTr () {
		transform.parent = _ptr;
		rigidbody2D.isKinematic = true;
		collider2D.enabled = false;
	}
}
