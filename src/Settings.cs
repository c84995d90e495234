/*
 * Copies the inspector _mobile flag into static Mobile in Awake and each frame, so a change made
 * at runtime takes effect.
 */
using UnityEngine;

public class Settings : MonoBehaviour {

	public static bool Mobile;
	public bool _mobile;
	
	void Awake(){
		Mobile=_mobile;
		}
	
		
	void Update () {
		if(Mobile!=_mobile)
		Mobile=_mobile;
		
		}
	}
