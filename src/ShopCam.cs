/*
 * Scrolls the shop camera vertically by drag. Awake copies the tiles into static _buttons and sets
 * static _allowMove, which the other shop scripts toggle to lock tiles and scrolling while a menu
 * is open. Update records the press point and the current point in world coordinates from the
 * mouse or the first touch. It then lerps y toward y+(downpos.y−mpos.y) at rate _speed, which
 * decays after release.
 */
using UnityEngine;

public class ShopCam: MonoBehaviour {
	public float speed = 5f;
	Transform _tr;
	public float minY;
	public float maxY;
	Vector2 downpos, mpos;
	float _speed = 0;
	bool offSpeed;
	public GameObject [] buttons;
	public static GameObject[] _buttons;
	public GameObject shopMenu;
	public static bool _allowMove;

	public UILabel _uiCurSot;
	public UILabel _uiCurBoch;

	void Awake () {
		// The static copy lets scripts with no reference reach the tiles. If several ShopCam
		// objects exist, the last Awake to run overwrites it.
		_buttons=new GameObject[buttons.Length];
		for(int i=0;i<buttons.Length;i++)
			_buttons[i]=buttons[i];
		_tr=transform;
		_allowMove=true;
	}
	
	void Update () {
		if(!_allowMove)
		   return;

		//Controller
		if(Input.GetMouseButtonDown(0))
		{
			_speed=speed;
			offSpeed=false;
			downpos=new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x,Camera.main.ScreenToWorldPoint(Input.mousePosition).y);
		}
		if(Input.GetMouseButton(0))
		{
			mpos=new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x,Camera.main.ScreenToWorldPoint(Input.mousePosition).y);
		}
		if(Input.GetMouseButtonUp(0))
		{
			offSpeed=true;
		}

		//Touch
		if(Input.touchCount>0)
		{
			if(Input.GetTouch(0).phase==TouchPhase.Began)
			{
				_speed=speed;
				offSpeed=false;
				downpos=new Vector2(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).x,Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).y);
			}
			if(Input.GetTouch(0).phase==TouchPhase.Moved)
			{
				mpos=new Vector2(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).x,Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).y);
			}
			if(Input.GetTouch(0).phase==TouchPhase.Ended)
			{
				offSpeed=true;
			}
		}

		// After release, _speed falls by 5 per second, so the default of 5 reaches zero in about
		// one second. Any negative value is clamped to 0.
		if(offSpeed)
		{
			if(_speed>0)
				_speed-=Time.deltaTime*5;
			else if(_speed<0)
				_speed=0;
		}

		// Example: press at y=2 and drag to y=1, and the target is one unit higher. Each frame
		// closes deltaTime*_speed of the gap, about 0.016*5 = 0.08. Outside (minY,maxY), only a
		// step heading back past the crossed bound is applied.
		if(_tr.position.y>minY&&_tr.position.y<maxY)
			_tr.position=new Vector3(_tr.position.x,
			                                   Mathf.Lerp(_tr.position.y,_tr.position.y+downpos.y-mpos.y,
			           							Time.deltaTime*_speed),
			                                   _tr.position.z);

		else if(_tr.position.y<minY&&_tr.position.y+downpos.y-mpos.y>minY||
		        (_tr.position.y>maxY&&_tr.position.y+downpos.y-mpos.y<maxY))
			_tr.position=new Vector3(_tr.position.x,
			                         Mathf.Lerp(_tr.position.y,_tr.position.y+downpos.y-mpos.y,
			           				Time.deltaTime*_speed),
			                         _tr.position.z);
	}
}
