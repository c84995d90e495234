/*
 * In Awake, pushes this level's camera limits and bear count onto the main camera's Cam_v2 and
 * Complite, before Complite.Start copies curBear.
 */
using UnityEngine;

public class LevelSettings : MonoBehaviour {

	public float minCamX;
	public float maxCamX; 
	public int curBearinLevel;
	
	void Awake(){
	
	Cam_v2 _cam= Camera.main.GetComponent<Cam_v2>();
	_cam.minX=minCamX;
	_cam.maxX=maxCamX;
	
	Complite comp=Camera.main.GetComponent<Complite>();
	comp.curBear=curBearinLevel;
	}
	
	
}
