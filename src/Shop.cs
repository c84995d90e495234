/*
 * Confirms purchase of one bee level. Mass plays a click and the up clip, then Invoke chains Mass2
 * (the down clip) and Mass3, each after the previous clip's length. Mass3 buys level
 * BuyLevelNumber only if the bee is exactly one level below it and the balances cover the price.
 * Slot 0 of curSotaAndBoch pays every level, and slot 1 also pays for level 3. Whatever the
 * outcome, it closes the menu, unlocks shop tiles and scrolling, and saves the balance.
 * ShopBuyMenu fills in BeeNumber and BuyLevelNumber before this menu opens.
 */
using UnityEngine;

public class Shop: MonoBehaviour {
	public int BeeNumber;
	public int BuyLevelNumber;
	public AnimationClip _animUp;
	public AnimationClip _animDown;
	CurSotsWrite cs;
	public GameObject curSotObj;
	UILabel _curSots;
	public UILabel curBochUI;
	public UILabel _levelUI;
	public GameObject opisanie;
	public ShopExit exit;

	void Start () {
		// An AudioSource is added at runtime so that audio.PlayOneShot in Mass has a source.
		gameObject.AddComponent<AudioSource>();
		cs=curSotObj.GetComponent<CurSotsWrite>();
		_curSots=curSotObj.GetComponent<UILabel>();
		_curSots.text=CurSots.curSotaAndBoch[0]+"";
	}

	void Update () {
		// The label is reassigned only when its text differs, though the comparison string is
		// rebuilt every frame.
		if(_levelUI.text!="Level "+BuyLevelNumber)
			_levelUI.text="Level "+BuyLevelNumber;
	}


	void Mass () {
		audio.PlayOneShot(Lib._buttonClick[Random.Range(0,Lib._buttonClick.Length)]);
		animation.Play(_animUp.name);
		Invoke("Mass2",_animUp.length);
	}

	void Mass2 () {
		animation.Play(_animDown.name);
		Invoke("Mass3",_animDown.length);
	}

	void Mass3 () {
		// A level of -1 is treated as 0 so that the first level can be bought.
		if(Game.BeeLevels[BeeNumber]==-1)
			Game.BeeLevels[BeeNumber]=0;

		// Example: a bee at level 1, with 20 in slot 0 and a level-2 price of 15, ends at level 2
		// with 5 left.
		if(BuyLevelNumber==1&&Game.BeeLevels[BeeNumber]==0
		   &&CurSots.curSotaAndBoch[0]>=Game.levelsPriceSot_L1[BeeNumber])
		{
			print("Куплен первый уровень для пчелы номер "+BeeNumber+"!");
			Game.BeeLevels[BeeNumber]++;
			CurSots.curSotaAndBoch[0]-=Game.levelsPriceSot_L1[BeeNumber];
			cs.tickL1[BeeNumber].SetActive(true);
			// Disabling the collider on the tick's parent keeps a bought level from being opened
			// again.
			cs.tickL1[BeeNumber].transform.parent.collider2D.enabled=false;
			_curSots.text=CurSots.curSotaAndBoch[0]+"";
		}
		else if(BuyLevelNumber==2&&Game.BeeLevels[BeeNumber]==1
		       &&CurSots.curSotaAndBoch[0]>=Game.levelsPriceSot_L2[BeeNumber])
		{
			print("Куплен второй уровень для пчелы номер "+BeeNumber+"!");
			Game.BeeLevels[BeeNumber]++;
			CurSots.curSotaAndBoch[0]-=Game.levelsPriceSot_L2[BeeNumber];
			cs.tickL2[BeeNumber].SetActive(true);
			cs.tickL2[BeeNumber].transform.parent.collider2D.enabled=false;
			_curSots.text=CurSots.curSotaAndBoch[0]+"";			
		}
		else if(BuyLevelNumber==3&&Game.BeeLevels[BeeNumber]==2
		       &&CurSots.curSotaAndBoch[0]>=Game.levelsPriceSot_L3[BeeNumber]
		       &&CurSots.curSotaAndBoch[1]>=Game.levelsPriceBochki_L3[BeeNumber])
		{
			print("Куплен третий уровень для пчелы номер "+BeeNumber+"!");
			Game.BeeLevels[BeeNumber]++;
			CurSots.curSotaAndBoch[0]-=Game.levelsPriceSot_L3[BeeNumber];
			CurSots.curSotaAndBoch[1]-=Game.levelsPriceBochki_L3[BeeNumber];			
			cs.tickL3[BeeNumber].SetActive(true);
			cs.tickL3[BeeNumber].transform.parent.collider2D.enabled=false;
			_curSots.text=CurSots.curSotaAndBoch[0]+"";	
			curBochUI.text=CurSots.curSotaAndBoch[1]+"";
			AddAchiv();
		}

		// Closing and unlocking run even when no purchase happened.
		transform.parent.gameObject.SetActive(false);
		opisanie.SetActive(false);
		for(int i=0;i<ShopCam._buttons.Length;i++)
			ShopCam._buttons[i].collider2D.enabled=true;
		ShopCam._allowMove=true;

		Camera.main.SendMessage("CoderLevels");
		// The balance is stored as "slot0:slot1", for example "5:1".
		PlayerPrefs.SetString("balance",CurSots.curSotaAndBoch[0]+":"+CurSots.curSotaAndBoch[1]);
	}

	void AddAchiv () {
		// BeeNumber doubles as the achievement index passed to the main camera's AchivUp handlers.
		Camera.main.SendMessage("AchivUp",BeeNumber);
	}
}
