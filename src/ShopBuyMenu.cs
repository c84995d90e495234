/*
 * Represents one bee level in the scrolling shop. A press plays a click and the up clip and
 * records the input position. After the up clip, the menu opens only if the input was released or
 * moved less than Screen.height/45 pixels, so drags that scroll ShopCam do not open it. AfterDown
 * passes the bee and level to Shop, shows the buy menu and its description, locks the shop, and
 * writes the price labels for that level.
 */
using UnityEngine;

public class ShopBuyMenu: MonoBehaviour {
	public int BeeNumber;
	public int BuyLevelNumber;
	public Shop _shop;
	public GameObject buyMenu;
	public UILabel writeName;
	public string _name;
	public AnimationClip _upAnim;
	public AnimationClip _downAnim;
	public GameObject opisanie;
	public bool bought;
	Vector2 posInput;
	float distInput;

	void Start () {
		gameObject.AddComponent<AudioSource>();
		Invoke("AfterStart",0.2f);
	}

	void AfterStart () {
		// Example: with BeeLevels at 2, the tiles for levels 1 and 2 are marked bought and lose
		// their colliders, but level 3 does not.
		if(Game.BeeLevels[BeeNumber]>=BuyLevelNumber)
		{
			bought=true;
			collider2D.enabled=false;
		}
	}

	void OnMouseDown () {
		audio.PlayOneShot(Lib._buttonClick[Random.Range(0,Lib._buttonClick.Length)]);
		animation.Play(_upAnim.name);

		if(Input.GetMouseButtonDown(0))
		{
			posInput=new Vector2(Input.mousePosition.x,Input.mousePosition.y);
		}
		else if(Input.touchCount>0)
		{
			posInput=Input.GetTouch(0).position;
		}

		Invoke("AfterUp",_upAnim.length);
	}

	void AfterUp() {
		animation.Play(_downAnim.name);

		if(Input.touchCount>0)
		{
			distInput=(Input.GetTouch(0).position-posInput).magnitude;
		}
		else if(Input.GetMouseButton(0))
		{
			distInput=(new Vector2(Input.mousePosition.x,Input.mousePosition.y)-posInput).magnitude;
		}

		// Screen.height/45 is integer division, so a 1080-pixel screen gives 24. If the input is
		// already released, distInput is not updated, but the release alone opens the menu.
		if((!Input.GetMouseButton(0)&&!(Input.touchCount>0))
		   ||distInput<Screen.height/45)
			Invoke("AfterDown",_downAnim.length);
	}

	void AfterDown () {
		buyMenu.SetActive(true);
		writeName.text=_name;
		_shop.BeeNumber=BeeNumber;
		_shop.BuyLevelNumber=BuyLevelNumber;
		opisanie.SetActive(true);
		// Shop and ShopExit receive this description object so they can hide it when the menu
		// closes.
		_shop.opisanie=opisanie;
		_shop.exit.opisanie=opisanie;
		for(int i=0;i<ShopCam._buttons.Length;i++)
			ShopCam._buttons[i].collider2D.enabled=false;
		ShopCam._allowMove=false;

		// These prices are literal text set per level here, not read from Game's price arrays.
		if(BuyLevelNumber==1)
		{
			ShopCam cam=Camera.main.gameObject.GetComponent<ShopCam>();
			cam._uiCurSot.text="10";
			cam._uiCurBoch.text="0";
		}
		else if(BuyLevelNumber==2)
		{
			ShopCam cam=Camera.main.gameObject.GetComponent<ShopCam>();
			cam._uiCurSot.text="15";
			cam._uiCurBoch.text="0";
		}
		else if(BuyLevelNumber==3)
		{
			ShopCam cam=Camera.main.gameObject.GetComponent<ShopCam>();
			cam._uiCurSot.text="20";
			cam._uiCurBoch.text="1";
		}
	}
}
