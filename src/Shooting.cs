/*
 * Lets the player drag the Bee within a circle of Radius around this object and then fling it back
 * toward the centre, like a slingshot. Each frame the first touch or the mouse drives three steps:
 * the press makes the Bee kinematic, the drag places it at the pointer clamped to the circle, and
 * the release restores physics and pushes it toward this object.
 */
using UnityEngine;

public class Shooting : MonoBehaviour {

	private Transform _tr;
	public GameObject Bee;
	private Vector3 _beetr;
	private Vector3 _BeePos;
	public Camera myCam;
	public float Radius;
	private float posX;
	private float posY;
	private float distance;
	public bool isMobile;



	void Awake () {
		_tr = transform;
		_beetr = myCam.ScreenToWorldPoint(Input.mousePosition);
	}

	void Update () {
		print (Bee.rigidbody2D.velocity.magnitude);

			if(!isMobile){
				if (Input.GetMouseButtonDown(0)) 
				{
					// Kinematic while held, so gravity and collisions don't move the Bee away from
					// the pointer.
					Bee.rigidbody2D.isKinematic = true;
				}

				if (Input.GetMouseButton(0)) 
				{
					_beetr = myCam.ScreenToWorldPoint(Input.mousePosition);
					posX = _beetr.x;
					posY = _beetr.y;
					// This is the 2D distance from this object to the pointer, ignoring z.
					if (Mathf.Sqrt((_tr.position.x - posX) * (_tr.position.x - posX) + (_tr.position.y - posY) * (_tr.position.y - posY)) <= Radius)
					{
						Bee.transform.position = new Vector2(posX, posY);

					}
					else
					{ 
						// Clamp to the rim: anchor (0,0), Radius 2, pointer (3,4) gives direction
						// (0.6,0.8) and a Bee position of (1.2,1.6).
						_BeePos = ((Vector2)(_beetr - _tr.position)).normalized * Radius;
						Bee.transform.position = new Vector2(_tr.position.x + _BeePos.x, _tr.position.y + _BeePos.y );
					}

				}

				if (Input.GetMouseButtonUp(0)) 
				{
					Bee.rigidbody2D.isKinematic = false;
					distance = Vector2.Distance(_tr.position, Bee.transform.position );
					// The vector from Bee to anchor has length distance, so the force grows with
					// distance squared: Radius 2 at full stretch gives 250*2*2/2 = 500.
					Bee.rigidbody2D.AddForce(new Vector2(_tr.position.x - Bee.transform.position.x, _tr.position.y - Bee.transform.position.y)*250*distance/Radius);

				}
			}
			else if (Input.touchCount > 0){
				
				if (Input.GetTouch(0).phase ==TouchPhase.Began) 
				{
					Bee.rigidbody2D.isKinematic = true;
				}
				
				// Only a Moved phase repositions the Bee, so a touch held still leaves it where it
				// is.
				if (Input.GetTouch(0).phase ==TouchPhase.Moved) 
				{
					_beetr = myCam.ScreenToWorldPoint(Input.GetTouch(0).position);
					posX = _beetr.x;
					posY = _beetr.y;
					if (Mathf.Sqrt((_tr.position.x - posX) * (_tr.position.x - posX) + (_tr.position.y - posY) * (_tr.position.y - posY)) <= Radius)
					{
						Bee.transform.position = new Vector2(posX, posY);
						
					}
					else
					{ 
						_BeePos = ((Vector2)(_beetr - _tr.position)).normalized * Radius;
						Bee.transform.position = new Vector2(_tr.position.x + _BeePos.x, _tr.position.y + _BeePos.y );
					}
					
				}
				
				if (Input.GetTouch(0).phase ==TouchPhase.Ended) 
				{
					Bee.rigidbody2D.isKinematic = false;
					distance = Vector2.Distance(_tr.position, Bee.transform.position );
					Bee.rigidbody2D.AddForce(new Vector2(_tr.position.x - Bee.transform.position.x, _tr.position.y - Bee.transform.position.y)*250*distance/Radius);
					
				}
			}
	}
}
