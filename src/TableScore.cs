/*
 * Writes a one-based level label and that level's saved score, sized to a 22nd of screen height,
 * e.g. level 4 with score 1200 shows "5. 1200".
 */
using UnityEngine;

public class TableScore : MonoBehaviour {

	
	public int level;
	
void Start () {
		guiText.fontSize=Screen.height/22;
		// level -1 leaves the text untouched, and a stored score of -1 shows only the label.
		if(level!=-1)
		{
		guiText.text=(level+1)+". ";
		if(All_world.Ep_one_score[level]!=-1)
		guiText.text+=All_world.Ep_one_score[level];
		}
		
	
	}
	
// Update is called once per frame
void Update () {
	}
}
