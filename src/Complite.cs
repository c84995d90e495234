/*
 * Tracks how a level ends. Awake resets the shared level timer, score and time scale and copies
 * the bee objects from the Cam_v2 on the same object, and Start stores the bear and bee counts in
 * statics that other scripts change. When isfail is called, after the given delay it either shows
 * the fail panel (no bees left but bears remain) or sets _complite (no bears left). Once _complite
 * is set, Update starts a one-time chain: scoreBee pays for surviving bees after 0.9 s, then
 * EndPanel 1.5 s later swaps the panels, saves an improved level score and currency, and checks
 * the achievement block.
 */
using UnityEngine;
public class Complite : MonoBehaviour {

	public int curBear;
	public static int curBee;
	
	public static int _curBear;
	public static int _curBearInStart;
	public static int _curBeeInStart;
	public static bool _complite;
	
	public GameObject[] finalInterface;
	public GameObject[] startInterface;
	public GameObject failInterface;
	
	private bool _oneShoot;

	
	public GUISkin mySkin;
	public  GameObject QueenPlants;
	public GameObject[] beezz;
	
	void Awake () {
		
		// _complite is static and outlives scene loads, so it is cleared here or a finished state
		// from the last level would end this one at once.
		_complite=false;
		All_world.levelTime=0;
		All_world.curScore=0;
		Time.timeScale=1f;
		QueenPlants=(GameObject.FindWithTag("QueenPlant"));
	
		
		Cam_v2 _cam=GetComponent<Cam_v2>();
		// Cam_v2 must sit on this same object; its b._bullet array defines the bees, and curBee
		// starts at that count.
		beezz=new GameObject[_cam.b._bullet.Length];
	for(int i=0;i<_cam.b._bullet.Length;i++)
		beezz[i]=_cam.b._bullet[i];
		
		curBee=beezz.Length;
	}
	
	// Use this for initialization
	void Start () {
	// LevelSettings writes curBear in its Awake, which runs before this Start, so the level's bear
	// count is what gets copied here.
	_curBear=curBear;
	_curBearInStart=curBear;
	_curBeeInStart=beezz.Length;

	TableOfRecordController.get_table=true;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	// _oneShoot keeps this block to a single run per level even though _complite stays true
	// afterwards.
	if(_complite && !_oneShoot){
			if(finalInterface!=null)
			Invoke("scoreBee",.9f);
			
			Cam_v2.followBee=false;
			Cam_v2._posSt=Cam_v2.PosState.pos1;
			
			if(QueenPlants!=null)
			QueenPlants.collider.enabled=false;
			
			_oneShoot=true;
		}
		
	// The level timer stops once the level is complete.
	if(!_complite)
	All_world.levelTime+=Time.deltaTime;
	}


void scoreBee(){

	// Each bee still active and not dying adds 1000, e.g. two surviving bees raise curScore by
	// 2000 before the end panel opens.
	if(beezz.Length>0){
	for(int i=0;i<beezz.Length;i++)
	{
	
		if(beezz[i].activeInHierarchy && !beezz[i].GetComponent<BeeDestroy>()._startDeath){
		
			if(Game.score1000!=null)
			Instantiate(Game.score1000,beezz[i].transform.position + Vector3.up*1.5f,Quaternion.identity);
			All_world.curScore+=1000;}
	
	}
	}
	
	
	if(finalInterface!=null)
	Invoke("EndPanel",1.5f);
	
	

}
	void EndPanel(){
		
	for(int i=0;i<finalInterface.Length;i++)
	finalInterface[i].SetActive(true);
	
	for(int i=0;i<startInterface.Length;i++)
	startInterface[i].SetActive(false);
	
	
	
	
	
// Scene index _levelN maps to array slot _levelN-1. Currency and the saved score change only when
// this run beats the stored best for the level.
if(All_world.curScore>All_world.Ep_one_score[LevelRestart._levelN-1])
	{
	
	// Each mark crossed for the first time adds one to curSotaAndBoch[0]: a previous best of 0 and
	// a new score above both star marks adds 3 across these three checks.
	if(All_world.Ep_one_score[LevelRestart._levelN-1]<=0 && All_world.curScore>0)
	{
	CurSots.curSotaAndBoch[0]+=1;
	print(CurSots.curSotaAndBoch[0]);
	}
	
	if(All_world.Ep_one_score[LevelRestart._levelN-1]<=All_world.score2star_ep1[LevelRestart._levelN-1] && All_world.curScore>All_world.score2star_ep1[LevelRestart._levelN-1])
	{
	CurSots.curSotaAndBoch[0]+=1;
	print(CurSots.curSotaAndBoch[0]);
	}
	
	if(All_world.Ep_one_score[LevelRestart._levelN-1]<=All_world.score3star_ep1[LevelRestart._levelN-1] && All_world.curScore>All_world.score3star_ep1[LevelRestart._levelN-1])
	{
	CurSots.curSotaAndBoch[0]+=1;
	print(CurSots.curSotaAndBoch[0]);
	}
	
	
	// The balance is saved as "first:second", the format ProgressSaver's My_Parse reads back.
	PlayerPrefs.SetString("balance",CurSots.curSotaAndBoch[0]+":"+CurSots.curSotaAndBoch[1]);
	
	All_world.Ep_one_score[LevelRestart._levelN-1]=All_world.curScore;
	// Any Coder1 handler on this object, such as ProgressSaver's, writes the updated score array
	// to storage; nothing happens if none is attached.
	gameObject.SendMessage("Coder1",SendMessageOptions.DontRequireReceiver);
	
	
	}
	
	
	
	
	
	if(All_world.curScore>TableOfRecordController.rec_score){
	TableOfRecordController.score=All_world.curScore;
	TableOfRecordController.send_score=true;
	TableOfRecordController.rec_score=All_world.curScore;
	}
	
	
	
	///scoapchivki
	
	int min=0;
	int max=15;
	int countach=0;
	
	if(LevelRestart._levelN-1 >=15 && LevelRestart._levelN-1 <30){
	min=15;
	max=30;
	}
	else if(LevelRestart._levelN-1 >=30 && LevelRestart._levelN-1 <45){
	min=30;
	max=45;
	}
	
	else if(LevelRestart._levelN-1 >=45 && LevelRestart._levelN-1 <60){
	min=45;
	max=60;
	}
	
	else if(LevelRestart._levelN-1 >=60 && LevelRestart._levelN-1 <75){
	min=60;
	max=75;
	}
	
	for(int i=min;i<max;i++)
	{
	if(All_world.Ep_one_score[i]>0)
	countach++;
	
	if(All_world.Ep_one_score[i]>All_world.score2star_ep1[i])
	countach++;
	
	if(All_world.Ep_one_score[i]>All_world.score3star_ep1[i])
	countach++;
	}
		
	// Each of the 15 levels adds at most 3, so 45 means every level in the block is above zero and
	// above both star marks.
	if(countach==45)
	Camera.main.SendMessage("AchivUp",SendMessageOptions.DontRequireReceiver);

	}

	
	void isfail(float timer){
	Invoke("isfail2",timer);
	
	}

	void isfail2(){
	// No bees with bears left is a fail; no bears left counts as completion; bees and bears both
	// remaining changes nothing.
	if(curBee<=0 && _curBear>0)
	{
	failInterface.SetActive(true);
	if(QueenPlants!=null)
	QueenPlants.collider.enabled=false;
	GetComponent<Cam_v2>().enabled=false;
	}
	
	else if(_curBear<=0)
	{
	_complite=true;
	}
	
	
	
	}
	
	
	
}
