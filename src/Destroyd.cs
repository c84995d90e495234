/*
 * Gives a block or bear health that collisions lower by a momentum-based damage value, switching
 * among three damage visuals in GO as health drops. When Update sees health at zero it shows a
 * spark, plays a death sound for bears, adds score (1000 for a bear, 100 otherwise) and
 * deactivates the object. Killing the last counted bear disables the queen plant collider and
 * schedules setting Complite._complite after 1.65 s. Collision sounds play only while Cam_v2's
 * shared counter shows fewer than two active.
 */
using UnityEngine;

public class Destroyd : MonoBehaviour
{
	public float Health= 90f;
	public float _health2= 60f;
	public float _health3= 30f;
	public GameObject[] GO;
	public bool _isBear;
	public GameObject _spark;
	public float koefDestroy;
	
	/// <summary>
	/// Collisions are ignored until this countdown, run in FixedUpdate, reaches zero, so objects
	/// settling at level start take no damage.
	/// </summary>
	private float _startTimer=1.5f;
	
	private float _mass;
	private float _damage;
	public bool scoreOrNot;
	private float _bumTimerForSound;
	
	
	void Awake(){
		// The AudioSource added here is the one `audio` uses for collision sounds.
		gameObject.AddComponent<AudioSource>();
	}	
	
	void Update(){
	
		
		if(_bumTimerForSound>0)
		_bumTimerForSound-=Time.deltaTime;
		

	if(Health<=0)
	{


		
		if(_spark!=null)
		{
		// A non-bear spark is one existing object moved here and switched on; a bear's spark is a
		// prefab instantiated fresh each time.
		if(!_isBear)
		{
		_spark.transform.position=transform.position;
		_spark.transform.rotation=transform.rotation;
		_spark.SetActive(true);
		}
	
		else
		Instantiate(_spark,transform.position,transform.rotation);
		}
		
		
		
	
		if(_isBear)
		{		
		Camera.main.gameObject.AddComponent<AudioSource>();
		Camera.main.gameObject.audio.PlayOneShot(Lib._bearDeath[Random.Range(0,Lib._bearDeath.Length)]);
		// Complite reads this shared counter, treating zero or fewer bears as completion.
		Complite._curBear--;


		All_world.curScore+=1000;
			if(Game.score1000!=null)
		Instantiate(Game.score1000,transform.position + Vector3.up*1.5f,Quaternion.identity);
		
		
			if(Complite._curBear==0)
			{
			GameObject.FindWithTag("QueenPlant").collider.enabled=false;
			Invoke("AllComplite",1.65f);
			}
		}
		
		
		else
		{
		All_world.curScore+=100;
		
		if(scoreOrNot)
		{
			// With scoreOrNot the popup appears on a one-in-four chance (the integer range gives 0
			// to 3), but the 100 points are always added.
			if(Random.Range(0,4)==2)
			if(Game.score100!=null)
		Instantiate(Game.score100,transform.position + Vector3.up*1.5f,Quaternion.identity);
		}
		
		else
		{
			if(Game.score100!=null)
		Instantiate(Game.score100,transform.position + Vector3.up*1.5f,Quaternion.identity);
		}
			
		
		}
		
		gameObject.SetActive(false);		

	}
	
	
	
	

	
	
	

		

	}
	
void AllComplite(){
Complite._complite=true;
}
	
	
	
	
	void FixedUpdate(){
		if(_startTimer>0)
		_startTimer-=Time.deltaTime;
	
	}
     
     
	
	
	
    void OnCollisionEnter2D(Collision2D other)
    {
	    if(_startTimer<=0){
		    if(Cam_v2.curSoundsInActive<2)
			    CollSound();
	
		//Bear
		    if(!other.transform.CompareTag("Headress")&_isBear || !_isBear){
			    if(other.rigidbody){ 
				    // Reduced mass m1·m2/(m1+m2): masses 2 and 2 give 1. Without a rigidbody on
				    // the other object, _mass keeps its value from the last collision (0 at
				    // first).
				    _mass = 1 / (1 / other.rigidbody.mass + 1 / rigidbody2D.mass);
				}
				
				
				if(_mass!=0 && other.relativeVelocity.magnitude>0){
				    // Damage is |relative velocity × reduced mass| × 10, e.g. speed 3 with reduced
				    // mass 1 gives 30, a third of the default Health of 90.
				    _damage =  (other.relativeVelocity * _mass).magnitude * 10f;}
			
			else {
				if(_mass!=0 && other.relativeVelocity.magnitude<=0)
				    this._damage = rigidbody2D.velocity.magnitude *_mass *10f; }
			
		
					if(other.transform.CompareTag("Player")){
					BeeDestroy bs=(BeeDestroy)other.transform.GetComponent("BeeDestroy");
					// Bee hits scale by the bee's own damage factor and Weapon hits by 3.
					_damage*=bs.damage;}
				
				
				else if(other.transform.CompareTag("Weapon"))
				_damage*=3f;
				


				
				
				else {
				    // Other contacts scale by koefDestroy only above relative speed 1; if no
				    // mass-based damage exists, speed × koefDestroy is used instead.
				    if(other.relativeVelocity.magnitude>1 && _damage!=0)
					    _damage*=koefDestroy;

				    if(other.relativeVelocity.magnitude>1 && _damage==0)
					    _damage= other.relativeVelocity.magnitude*koefDestroy;
					    			
		
					}	
					
					
			Health-=_damage;
				
			if(GO.Length>0){
				// With the defaults 90/60/30, health in (30, 60] shows GO[1] and 30 or below shows
				// GO[2]; GO needs at least three entries.
				if(Health<=_health2 && Health>_health3 && !GO[1].activeInHierarchy){
					GO[0].SetActive(false);
					GO[1].SetActive(true);
					GO[2].SetActive(false);}
						    				
				
				if(Health<=_health3 && !GO[2].activeInHierarchy){
					GO[0].SetActive(false);
					GO[1].SetActive(false);
					GO[2].SetActive(true);}
			}
		}
     }
}
     
     
     
     
     
    void CollSound(){
	    if(Cam_v2.curSoundsInActive==0)
			    Cam_v2.soundTimer=1f;
	    
	    
		    Cam_v2.curSoundsInActive++;
		    
		    		    
		    // The Stone tag is checked before the ice, snow and sand materials and overrides wood,
		    // so check order decides which clip set plays.
		    if(collider2D.sharedMaterial == All_world._pmWood && !transform.CompareTag("Stone")){
			    audio.PlayOneShot(Lib._woodShoot[Random.Range(0,Lib._woodShoot.Length)]);
			    
			    _bumTimerForSound=0.15f;
			    }
		    
		    else if(transform.CompareTag("Stone")){
			    audio.PlayOneShot(Lib._stoneShoot[Random.Range(0,Lib._stoneShoot.Length)]);			    
			    _bumTimerForSound=0.15f;}			  	 
		    
		    else if(collider2D.sharedMaterial == All_world._pmIce){
			    audio.PlayOneShot(Lib._iceShoot[Random.Range(0,Lib._iceShoot.Length)]);			    
			    _bumTimerForSound=0.15f;}

		    else if(collider2D.sharedMaterial == All_world._pmSnow){
			    if(Lib._snowShoot.Length>0)
			    audio.PlayOneShot(Lib._snowShoot[Random.Range(0,Lib._snowShoot.Length)]);			    
			    _bumTimerForSound=0.15f;}		    

		    else if(collider2D.sharedMaterial == All_world._pmSand){
			    if(Lib._sandShoot.Length>0)
			    audio.PlayOneShot(Lib._sandShoot[Random.Range(0,Lib._sandShoot.Length)]);			    
			    _bumTimerForSound=0.15f;}
			    
            
		    
		    else if(collider2D.CompareTag("Headress")){
			    if(Lib._metallShoot.Length>0)
			    audio.PlayOneShot(Lib._metallShoot[Random.Range(0,Lib._metallShoot.Length)]);			    
			    _bumTimerForSound=0.15f;}
			    
    }
    
}
