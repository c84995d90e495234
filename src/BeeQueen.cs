/*
 * Lets the player drag the queen. A click on this object, accepted only while Bullet_v2._nextOn is
 * false, makes the queen kinematic with no collider. Dragging eases the queen toward the point
 * under the cursor on a QueenPlant surface, and releasing gives physics back with zero velocity.
 */
using UnityEngine;

public class BeeQueen : MonoBehaviour {
	
	public GameObject Queen;
	
	private Vector3 _mousePos;
	public static bool startShooting;
	//Луч магнита
	private Ray ray;
	private RaycastHit hit;
	//Звук тычинки в матку
	public AudioClip queenTouch;
	
	void Update () {
		// Refreshes the shared hit every frame while the button is held, and OnMouseDrag reads it.
		if (Input.GetMouseButton(0) && startShooting) {
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit)) {
	}
}
	}
	
	void OnMouseDown () {
		if (Bullet_v2._nextOn == false) {
			if (queenTouch != null) {
				audio.PlayOneShot(queenTouch);
			}
			Queen.GetComponent<CollDetect>().translT = 0;
			Queen.GetComponent<CollDetect>()._oneShot = false;
			Queen.rigidbody2D.isKinematic = true;
			Queen.collider2D.enabled = false;
			startShooting = true;
		}
	}
	void OnMouseDrag () {	
		if (!startShooting) {
			return;
		}
		// If the ray misses a QueenPlant surface, the previous target is kept, and before any hit
		// that target is the origin.
		if (hit.transform != null && hit.transform.CompareTag("QueenPlant")) {
			_mousePos = new Vector3(hit.point.x, hit.point.y, 0);
		}
		Queen.transform.position = Vector3.Slerp (Queen.transform.position, _mousePos, Time.deltaTime * 6);
	}
	void OnMouseUp () {
		if (!startShooting) {
			return;
		}
		Queen.rigidbody2D.isKinematic = false;
		Queen.collider2D.enabled = true;
		Queen.rigidbody2D.velocity = Vector2.zero;
		startShooting = false;
	}
}
