/*
 * On Start, takes this level's 2-star (star1) or 3-star mark from All_world; on the Other message,
 * shows activeObject once the current score reaches it, a score equal to the mark included.
 */
using UnityEngine;

public class ScoreActive : MonoBehaviour {

	public int score;
	public GameObject activeObject;
	public bool star1;
	
	void Start(){
	if(star1)
	score=All_world.score2star_ep1[LevelRestart._levelN-1];
	else
	score=All_world.score3star_ep1[LevelRestart._levelN-1];
	}
	
	void Other(){
	
	
		
		if(All_world.curScore>=score && activeObject!=null)
		activeObject.SetActive(true);
		

	}
	
}
