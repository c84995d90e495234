/*
 * Fills a UI label with one of the two currency counts and, per upgrade slot, shows tick images
 * and hides black bee images for bees whose level in Game.BeeLevels reaches 1, 2 or 3.
 */
using UnityEngine;

public class CurSotsWrite : MonoBehaviour {

	
	public bool isBochka;
	
	
	public GameObject[] tickL1;
	public GameObject[] tickL2;
	public GameObject[] tickL3;
	
	
	public GameObject[] blackBee;
	public GameObject[] blackBee2;
	public GameObject[] blackBee3;
	
	
	
	
	
	void Start(){
	Invoke("NextStart",0.2f);
	}
	
	void NextStart () {
		
		
		if(!isBochka)
		GetComponent<UILabel>().text=CurSots.curSotaAndBoch[0]+string.Empty;

		else
		GetComponent<UILabel>().text=CurSots.curSotaAndBoch[1]+string.Empty;
		
		// Index i of each tick array pairs with index i of the matching blackBee array and of
		// Game.BeeLevels; BeeLevels[i]=2 lights the row 1 and row 2 ticks but not row 3.
		if(tickL1.Length>0)
		for(int i=0;i<tickL1.Length;i++)
		if(Game.BeeLevels[i]>=1){
		tickL1[i].SetActive(true);
		blackBee[i].SetActive(false);
		}
		
		if(tickL2.Length>0)
		for(int i=0;i<tickL2.Length;i++)
		if( Game.BeeLevels[i]>=2){
		tickL2[i].SetActive(true);
		blackBee2[i].SetActive(false);
		}
		
		if(tickL3.Length>0)
		for(int i=0;i<tickL3.Length;i++)
		if(Game.BeeLevels[i]==3){
		tickL3[i].SetActive(true);
		blackBee3[i].SetActive(false);		
		}
		
		
		
		
	}
	
}
