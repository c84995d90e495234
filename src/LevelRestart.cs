/*
 * Stores the loaded scene index; other scripts use _levelN-1 as the level's slot in the score
 * arrays, so level scenes start at index 1.
 */
using UnityEngine;
public class LevelRestart : MonoBehaviour {

	public static int _levelN;
	void Awake(){
		_levelN=Application.loadedLevel;
	}

	void OnMouseDown()
	{
	}
	
	
}
