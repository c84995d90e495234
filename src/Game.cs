/*
 * Publishes the scene's score popup prefabs through static fields and fills static upgrade price
 * tables. Statics persist across scenes, and ProgressSaver fills BeeLevels from saved "upgrades".
 */
using UnityEngine;

public class Game : MonoBehaviour {
	
	public int level;
	
	public static GameObject score100;
	public static GameObject score1000;
	public GameObject _score100,_score1000;
	
	
	
	
	public static int[] BeeLevels=new int[9];
	
	
	//SOTS
	public static int[] levelsPriceSot_L1=new int[10];
	public static int[] levelsPriceSot_L2=new int[10];
	public static int[] levelsPriceSot_L3=new int[10];
	
	
	//BOCHKI
	public static int [] levelsPriceBochki_L3=new int[10];
	
	
	void Awake (){
		
		// A null prefab leaves the previous static in place, so a scene without one keeps the last
		// scene's popup.
		if(_score100!=null)
			score100=_score100;
			
		if(_score1000!=null)
			score1000=_score1000;
		
		// Only indexes 0–7 get prices; 8 and 9 stay 0.
		for(int p=0;p<8;p++)
		{
		levelsPriceSot_L1[p]=10;
		levelsPriceSot_L2[p]=15;
		levelsPriceSot_L3[p]=20;
		}
		
		for(int o=0;o<5;o++)
		levelsPriceBochki_L3[o]=1;

		
		}
	
	void Start () {
	
	
	}

	

}
