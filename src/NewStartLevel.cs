/*
 * At level start, waits 3 s, then eases the camera's x toward endPos for 1.9 s before disabling
 * itself; clicking the object disables it early.
 */
using UnityEngine;

public class NewStartLevel : MonoBehaviour {

	public Transform _camera;
	private bool allow;
	public float endPos;
	
	// Use this for initialization
	void Start () {
	
	Invoke("CamMove",3f);
	
	
	if(_camera==null)
	_camera=Camera.main.transform;
	}
	
	// Update is called once per frame
	void Update () {
	if(allow)
	_camera.position=new Vector3(Mathf.Lerp(_camera.position.x, endPos, Time.deltaTime*4f),_camera.position.y,_camera.position.z);
	
	}
	
	void CamMove()
	{
		allow=true;
		Invoke("OffScript",1.9f);
	}
	
	void OffScript(){
		enabled=false;
	}

	void OnMouseDown(){
		enabled=false;
	}
	
	
}
