/*
 * Counts earned cells from the level scores in All_world and displays them. A level earns up to
 * three cells: for a score above 0, above score2star_ep1 and above score3star_ep1, all compared
 * strictly. Every instance shows the cells for 15 levels starting at plusLevelForEp. The _main
 * instance also totals cells per 15-level episode into the static _cursotInEp. It then greys
 * locked episode sprites and writes score and cell text for each episode.
 */
using UnityEngine;

public class CurSots : MonoBehaviour {
 public GameObject[] sota1, sota2, sota3;
 public static int[] curSotaAndBoch = new int[2];
 public static int[] _cursotInEp = new int[6];
 public static int curAllScore;
 public GameObject[] cursotsinep;
 public GameObject[] curAllscoreinEp;
 public SpriteRenderer[] episodeSprite;
 public static int allOpenSot;
 public bool _main;
 public int plusLevelForEp;
 void Start(){
  // _cursotInEp is static and keeps its values between scenes, so it is zeroed before counting.
  for(int j=0; j<_cursotInEp.Length;j++){
   _cursotInEp[j]=0;
  }
  for(int i=0; i<15;i++){
   if(All_world.Ep_one_score[i+plusLevelForEp]>0){
    sota1[i].SetActive(true);
    if(_main)
    {
     _cursotInEp[0]+=1;
    }
   }
   // Example: a score of 500 with thresholds of 300 and 700 lights sota1 and sota2 and counts two
   // cells.
   if(All_world.Ep_one_score[i+plusLevelForEp]>All_world.score2star_ep1[i+plusLevelForEp]){
    sota2[i].SetActive(true);
    if(_main)
    {
     _cursotInEp[0]+=1;
    }
   }
   if(All_world.Ep_one_score[i+plusLevelForEp]>All_world.score3star_ep1[i+plusLevelForEp]){
    sota3[i].SetActive(true);
    if(_main)
    {
     _cursotInEp[0]+=1;
    }
   }
  }
  if(_main){
   // Levels 15-29, 30-44, 45-59 and 60-74 fill slots 1 to 4, and slot 5 stays 0.
   for(int i=15;i<30;i++){
    if(All_world.Ep_one_score[i]>0){
     _cursotInEp[1]+=1;
    }
    if(All_world.Ep_one_score[i]>All_world.score2star_ep1[i]){
     _cursotInEp[1]+=1;
    }
    if(All_world.Ep_one_score[i]>All_world.score3star_ep1[i]){
     _cursotInEp[1]+=1;
    }
   }
   for(int i=30;i<45;i++){
    if(All_world.Ep_one_score[i]>0){
     _cursotInEp[2]+=1;
    }
    if(All_world.Ep_one_score[i]>All_world.score2star_ep1[i]){
     _cursotInEp[2]+=1;
    }
    if(All_world.Ep_one_score[i]>All_world.score3star_ep1[i]){
     _cursotInEp[2]+=1;
    }
   }
   for(int i=45;i<60;i++){
    if(All_world.Ep_one_score[i]>0){
     _cursotInEp[3]+=1;
    }
    if(All_world.Ep_one_score[i]>All_world.score2star_ep1[i]){
     _cursotInEp[3]+=1;
    }
    if(All_world.Ep_one_score[i]>All_world.score3star_ep1[i]){
     _cursotInEp[3]+=1;
    }
   }
   for(int i=60;i<75;i++){
    if(All_world.Ep_one_score[i]>0){
     _cursotInEp[4]+=1;
    }
    if(All_world.Ep_one_score[i]>All_world.score2star_ep1[i]){
     _cursotInEp[4]+=1;
    }
    if(All_world.Ep_one_score[i]>All_world.score3star_ep1[i]){
     _cursotInEp[4]+=1;
    }
   }
   
   allOpenSot=0;
   for(int i=0;i<_cursotInEp.Length;i++){
    allOpenSot+=_cursotInEp[i];
   }
   print(allOpenSot);
   // Example: with 65 cells, the total is below 120 and 90 but not below 60, so sprites 3 and 2
   // turn grey while 1 and 0 keep their color.
   if(allOpenSot<120){
    Color _col=Color.grey;
    episodeSprite[3].color=_col;
    if(allOpenSot<90){
     episodeSprite[2].color=_col;
     if(allOpenSot<60){
      episodeSprite[1].color=_col;
      if(allOpenSot<30){
       episodeSprite[0].color=_col;
      }
     }
    }
   }
   
   // curAllScore is reused for each episode and adds only positive scores. It ends up holding the
   // last episode's total.
   curAllScore=0; 
   for(int i=0;i<15;i++){
    if(All_world.Ep_one_score[i]>0){
     curAllScore+=All_world.Ep_one_score[i];
    }
   }
   // When curAllscoreinEp is non-empty it is indexed 0 to 4, so it needs five entries, and
   // cursotsinep does too.
   if(curAllscoreinEp.Length>0){
    curAllscoreinEp[0].transform.GetComponent<TextMesh>().text=""+curAllScore;
   }
   
   curAllScore=0; 
   for(int i=15;i<30;i++){
    if(All_world.Ep_one_score[i]>0){
     curAllScore+=All_world.Ep_one_score[i];
    }
   }
   if(curAllscoreinEp.Length>0){
    curAllscoreinEp[1].transform.GetComponent<TextMesh>().text=""+curAllScore;
   }
   
   curAllScore=0; 
   for(int i=30;i<45;i++){
    if(All_world.Ep_one_score[i]>0){
     curAllScore+=All_world.Ep_one_score[i];
    }
   }
   if(curAllscoreinEp.Length>0){
    curAllscoreinEp[2].transform.GetComponent<TextMesh>().text=""+curAllScore;
   }
   
   curAllScore=0; 
   for(int i=45;i<60;i++){
    if(All_world.Ep_one_score[i]>0){
     curAllScore+=All_world.Ep_one_score[i];
    }
   }
   if(curAllscoreinEp.Length>0){
    curAllscoreinEp[3].transform.GetComponent<TextMesh>().text=""+curAllScore;
   }
   
   curAllScore=0; 
   for(int i=60;i<75;i++){
    if(All_world.Ep_one_score[i]>0){
     curAllScore+=All_world.Ep_one_score[i];
    }
   }
   if(curAllscoreinEp.Length>0){
    curAllscoreinEp[4].transform.GetComponent<TextMesh>().text=""+curAllScore;
   }
   
   if(cursotsinep.Length>0){
    // 45 is 15 levels times three cells.
    cursotsinep[0].transform.GetComponent<TextMesh>().text=""+_cursotInEp[0]+"/45";
    cursotsinep[1].transform.GetComponent<TextMesh>().text=""+_cursotInEp[1]+"/45";
    cursotsinep[2].transform.GetComponent<TextMesh>().text=""+_cursotInEp[2]+"/45";
    cursotsinep[3].transform.GetComponent<TextMesh>().text=""+_cursotInEp[3]+"/45";
    cursotsinep[4].transform.GetComponent<TextMesh>().text=""+_cursotInEp[4]+"/45";
   }
  }
 }
 
 void Update(){
  // Holding N prints the first level's score every frame.
  if(Input.GetKey(KeyCode.N))
  {
   print(All_world.Ep_one_score[0]);
  }
 }
}
