/*
 * Drives a launched bee once _start is set. It disables itself after moving slowly for about two
 * seconds. Each frame it also dispatches to the ability for its kind. With a tap or key, the sting
 * kind fires a projectile downward and kicks the bee up and to the right. With a click or touch,
 * the speeder kind dashes toward the pointer and keeps pushing for one second. Each use of an
 * ability spends one CurAmmo.
 */
using UnityEngine;

public class Bee : MonoBehaviour {

	private Rigidbody2D _rg;
	private Transform _tr;

	//0 - Standart
	//1 - Sting
	//2 - OldBee
	//3 - Speeder

	public enum beeKind{standart,sting,oldBee, speeder};
	public beeKind bk = beeKind.standart;

	public int CurAmmo;
	public Transform _sting;
	private Vector2 _mousePos, _pos, _vec;

	public bool _start;

	private float _deathTimer, _timer;

	void Start () {
		_rg=rigidbody2D;
		_tr=transform;
	}
	
	void Update () {
		if(_start)
		{
			// Moving at 0.8 or faster resets _deathTimer to 2, so the bee is disabled only after
			// about two continuous seconds below that speed. The timer starts at 0, so a bee that
			// is already slow on its first launched frame is disabled at once.
			if(_rg.velocity.magnitude<0.8f)
			{
				if(_deathTimer>0)
				{
					_deathTimer-=Time.deltaTime;
				}
				else
				{
					gameObject.SetActive(false);
				}
			print("A");
			print(_deathTimer);
			}
			else if(_deathTimer!=2)
			{
				_deathTimer=2;
			}
			// The speeder branch does not check CurAmmo, because BeeSpeed still has to run down
			// _timer after the last dash.
			if(bk==beeKind.sting&&CurAmmo>0)
			{
				BeeSting();
			}
			else if(bk==beeKind.speeder)
			{
				BeeSpeed();
			}
			else if(bk==beeKind.oldBee&&CurAmmo>0)
			{
				OldBee();
			}
		}
	}

	void BeeSting () {
		if(Settings.Mobile&&Input.touchCount>0)
		{
			if(Input.GetTouch(0).phase==TouchPhase.Began)
			{
				// The sting spawns 2 units below the bee and is pushed down with 1600. The bee
				// gets a recoil of 500 up and 600 right.
				Transform tempSting=(Transform)Instantiate(_sting.transform,transform.position-Vector3.up*2f,Quaternion.identity);
				tempSting.rigidbody2D.AddForce(-Vector2.up*1600f);
				_rg.AddForce(Vector2.up*500+Vector2.right*600);
				CurAmmo--;
			}
		}
		else if(!Settings.Mobile&&Input.anyKeyDown)
		{
			Transform tempSting=(Transform)Instantiate(_sting.transform,transform.position-Vector3.up*2f,Quaternion.identity);
			tempSting.rigidbody2D.AddForce(-Vector2.up*1600f);
			_rg.AddForce(Vector2.up*500+Vector2.right*600);
			CurAmmo--;
		}
	}

	void BeeSpeed () {
		if(CurAmmo>0)
		{
			if(!Settings.Mobile)
			{
				if(Input.GetMouseButtonDown(0))
				{
					_mousePos = new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x,
					                        Camera.main.ScreenToWorldPoint(Input.mousePosition).y);
					_pos = _tr.position;

					// The direction is normalized, so dash speed is always 20. For example, a
					// click at (3,4) from a bee at the origin gives (0.6,0.8)*20 = (12,16).
					_vec = (_mousePos-_pos).normalized;
					_rg.velocity = _vec*20;
					_timer=1f;
					CurAmmo--;
				}
			}
			else if(Input.touchCount>0)
			{
				if(Input.GetTouch(0).phase==TouchPhase.Began)
				{
					_mousePos = new Vector2(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).x,
					                        Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).y);
					_pos = _tr.position;
								
					_vec = (_mousePos-_pos).normalized;
					_rg.velocity = _vec*20;
					_timer=1f;
					CurAmmo--;
				}
			}

			
		}
		// For one second after each dash, a force of 500 along the dash direction is added every
		// frame.
		if(_timer>0)
		{
			_timer-=Time.deltaTime;
			rigidbody2D.AddForce(_vec*500);
		}
	}

	void OldBee () {
		if(!Settings.Mobile)
		{
		}
		else
		{
		}
	}
}
