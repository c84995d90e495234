/*
 * Loads or initializes saved progress once per session from PlayerPrefs. Each int array is stored
 * as colon-joined text under a key: "ep1" for level scores, "upgrades" for bee levels and
 * "balance" for the two currency counts. Coder writes an array in that form and My_Parse reads one
 * back in place. Holding the n key wipes progress and reloads scene 0.
 */
using UnityEngine;

public class ProgressSaver : MonoBehaviour {

void Start () {
	

		// The progressLoaded flag keeps loading to once per session despite this running in every scene.
		if(All_world.progressLoaded==false)
		{	
		// When "new" equals "t" or nothing is saved yet, saved data is reset to defaults instead of
		// loaded.
		if(PlayerPrefs.GetString("new")=="t" || !PlayerPrefs.HasKey("ep1"))
		{
		PlayerPrefs.SetString("episodes","-1");
		PlayerPrefs.SetString("boosts","-1");
		PlayerPrefs.SetString("upgrades","0");
		// "0:0" later parses to two zeros, and "upgrades" as "0" fills only BeeLevels[0]; only ep1
		// is written from the current array.
		PlayerPrefs.SetString("balance","0:0");
		
		
		Coder("ep1",All_world.Ep_one_score);
		
		
		}
		
		else
		{
		PlayerPrefs.SetString("new","f");
		My_Parse("ep1",All_world.Ep_one_score);
		My_Parse("upgrades",Game.BeeLevels);
		My_Parse("balance",CurSots.curSotaAndBoch);
		}
		
		
		
		All_world.progressLoaded=true;
		}

	}
	
	void Update(){

		if(Input.GetKey("n"))
		ClearAll();

		}
		
		
	void ClearAll(){
		for(int i=0;i<Game.BeeLevels.Length;i++)
		Game.BeeLevels[i]=0;
		 
		for(int i=0;i<All_world.Ep_one_score.Length;i++)
		All_world.Ep_one_score[i]=0;
		
		CoderLevels();
		Coder1();
		
		CurSots.curSotaAndBoch[0]=0;
		CurSots.curSotaAndBoch[1]=0;
		PlayerPrefs.SetString("balance",0+":"+0);
		
		// progressLoaded stays true, so the reloaded scene keeps the cleared arrays instead of
		// loading again.
		Application.LoadLevel(0);
	}
	
	void MaximizeAll(){
	for(int i=0;i<All_world.Ep_one_score.Length;i++)
		All_world.Ep_one_score[i]=30001;
	
	CoderLevels();
	Coder1();
	
	CurSots.curSotaAndBoch[0]=500;
	CurSots.curSotaAndBoch[1]=80;
	
	PlayerPrefs.SetString("balance",500+":"+80);
	
	Application.LoadLevel(0);
	}
	
	/// <summary>
	/// i is a field shared as the loop counter by Coder and My_Parse.
	/// </summary>
	private int i;
	
	
	void CoderLevels(){Coder("upgrades",Game.BeeLevels);}
	void Coder1(){Coder("ep1",All_world.Ep_one_score);}
	
	void Coder(string s,int[] arr){
		PlayerPrefs.SetString(s,string.Empty);
		// The string grows by reading back the stored value each step: [5,0,7] ends as "5:0:7". An
		// empty array throws at arr[0].
		PlayerPrefs.SetString(s,arr[0].ToString());
		
		i=1;
		while(i<arr.Length)
		{
		PlayerPrefs.SetString(s,PlayerPrefs.GetString(s)+":"+arr[i].ToString());
		i++;
		}
		
		PlayerPrefs.Save();
	}
	
	void My_Parse(string s,int[] arr){
	
			string[] str= PlayerPrefs.GetString(s).Split(':');

			i=0;	
			    // Fills as many entries as there are fields, leaving later entries unchanged; more
			    // fields than the array holds, or a non-numeric field, throws.
			    while(i<str.Length)
			    {
			    arr[i]=int.Parse(str[i]);
			    i=i+1;
			    }
			    
		}

}
