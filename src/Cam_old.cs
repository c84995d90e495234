/*
 * Moves the camera along x, and on touch devices along z, from player input and a followed object.
 * When nothing is held, the camera eases toward maxX or minX depending on followTarget, or it
 * tracks Target while followBee is set. While input is held, swipes flip those flags and drags pan
 * the camera, and two fingers pinch-zoom. Input handling pauses while Complite._complite is true,
 * and panning and zoom also pause while BeeQueen.startShooting is true.
 */
using UnityEngine;

public class Cam_old : MonoBehaviour
{
 public Bullet_v2 b;
 private Transform _tr;
 /// <summary>
 /// Target, followTarget and followBee are public static, so other scripts can change where the
 /// camera drifts and whether it tracks Target.
 /// </summary>
 public static GameObject Target;
 public static bool followTarget;
 public static bool followBee;
 public float minX, maxX;
 /// <summary>
 /// A pinch result is applied only while it lies strictly between camZS-maxZpos and camZS+minZpos.
 /// The pinch's starting z is clamped to the same range.
 /// </summary>
 public int minZpos = 8, maxZpos = 35;
 private Vector3 _mousePos;
 private Vector3 touchPos;
 private Vector2 tposS1, tposS2;
 private float camZ;
 /// <summary>
 /// The starting z is recorded in Awake, and the zoom range is measured from it.
 /// </summary>
 private float camZS;
 private bool isClicked;
 
 /// <summary>
 /// -1 means no swipe is tracked. 0 marks a mouse swipe, and on touch devices it holds the tracked
 /// finger's fingerId.
 /// </summary>
 private int SwipeID = -1;
 private Vector2 StartPos;
 private float _newZpos;
 
 
 public static bool isAmmo;
 public static int curBeeInFly;
 
 void Awake(){
  _tr=transform;
  Target=b._bullet[b._bn];
  camZS=_tr.position.z;
  followTarget=true;
  followBee=false;
  curBeeInFly=0; 
 }
 
 void Start(){
  SwipeID=-1;
  // If no input arrives in the first two seconds, FirstTarget starts the camera drifting toward
  // minX.
  Invoke("FirstTarget",2);
 }
 
 void Update(){
  // This runs only when no key or button is held and no finger touches; the else branch handles
  // all active input.
  if(Input.anyKey==false & Input.touchCount==0)
  {
   if(Complite._complite==false){
    if(Input.GetMouseButtonUp(0) || SwipeID != -1)
    {
     SwipeID=-1;
    }
    if(Input.touchCount>0)
    {
     if(Input.GetTouch(0).phase==TouchPhase.Canceled || Input.GetTouch(0).phase==TouchPhase.Ended)
     {
      SwipeID=-1;
     }
     foreach(Touch myTouch in Input.touches)
     {
      if(myTouch.phase==TouchPhase.Ended || myTouch.phase==TouchPhase.Canceled){
       SwipeID=-1;
      }
     }
    }
   }
   
   if(!followBee){
    if(followTarget){ 
     // Lerp at Time.deltaTime*5.5 covers about 9% of the remaining gap per frame at 60 fps, so the
     // camera slows as it nears its end.
     _tr.position=new Vector3(Mathf.Lerp(_tr.position.x,maxX,Time.deltaTime*5.5f),_tr.position.y,_tr.position.z); 
    }else{
     _tr.position=new Vector3(Mathf.Lerp(_tr.position.x,minX,Time.deltaTime*5.5f),_tr.position.y,_tr.position.z); 
    }
   }else{
    // The camera follows Target at 0.7 units ahead while Target's x is between minX-12 and maxX+5.
    // Past maxX+15 it stops and slides back to minX. Below minX-15 it stops with followTarget
    // unchanged, and in the gaps it holds still.
    if(Target.transform.position.x<maxX+5 & Target.transform.position.x>minX-12){
     _tr.position=new Vector3(Mathf.Lerp(_tr.position.x,Target.transform.position.x+0.7f,Time.deltaTime*6),_tr.position.y,_tr.position.z); 
    }
    else if(Target.transform.position.x>maxX+15){
     followBee=false;
     followTarget=false;
    }else if(Target.transform.position.x<minX-15){
     followBee=false;
    }
   }
   
   }else{
    if(Complite._complite==false){
     if(isClicked ==false){
      isClicked=true;
     }
     if(followBee==true){
     
     // A fresh press stops bee following unless isAmmo is set.
     if(Input.anyKeyDown==true & Input.touchCount==0){
      if(isAmmo==false){followBee=false;}
     }else if(Input.touchCount>0){
       if(Input.GetTouch(0).phase==TouchPhase.Began){
        if(isAmmo==false){followBee=false;} 
       }
     }
    }
    if(BeeQueen.startShooting==false){
    if(Settings.Mobile==false)
    {
    Vector3 mposition=Input.mousePosition;
    // A mouse swipe needs more than 30 pixels of horizontal travel from StartPos while the button
    // is held.
    float ESWIPE_THRESHOLD=30;
    if(Input.GetMouseButtonDown(0) && SwipeID == -1)
    {
      SwipeID =0;
      StartPos= new Vector2(mposition.x,mposition.y);
    }
    if(Input.GetMouseButtonDown(0)){ 
    Ray ray=Camera.main.ScreenPointToRay(Input.mousePosition); 
     RaycastHit hit; 
     if(Physics.Raycast(ray, out hit)){ 
         touchPos = new Vector3(hit.point.x, hit.point.y, 0); 
     } 
    if(SwipeID == -1)
    {
     SwipeID =0;
     StartPos= new Vector2(mposition.x,mposition.y); 
    }
    }
    if(SwipeID == 0)
    {
      Vector3 vectposition = mposition-new Vector3(StartPos.x, StartPos.y, mposition.z);
      if(Input.GetMouseButton(0) && Mathf.Abs(vectposition.x) > ESWIPE_THRESHOLD)
      {
       SwipeID=-1;
       // Example: pressing at x=100 and dragging to x=140 gives 40 > 30, so followTarget becomes
       // false. Dragging to x=60 sets it true instead. Resetting SwipeID means one drag flips the
       // flags only once.
       if(vectposition.x>0)
       {
        followTarget=false;
        followBee=false;
       }else{
        followTarget=true;
        followBee=false;
       }
      }
    }
    else if(Input.GetMouseButtonUp(0))
    {
     SwipeID=-1;
    }
    if(Input.GetMouseButton(0)){ 
     Ray ray=Camera.main.ScreenPointToRay(Input.mousePosition); 
     RaycastHit hit; 
     if(Physics.Raycast(ray, out hit)){ 
      _mousePos = new Vector3(hit.point.x, hit.point.y, 0); 
     } 
     // touchPos is the world point hit at press, and _mousePos is the current one. Dragging the
     // hit point 2 units left therefore aims 2 units right. The aim is clamped to minX-5..maxX+5,
     // and each point updates only when the ray hits a collider.
     float _currPosX= _tr.position.x + touchPos.x - _mousePos.x;
     if(_currPosX > minX-5 & _currPosX<maxX+5) {
      _tr.position=new Vector3(Mathf.Lerp(_tr.position.x,_currPosX,Time.deltaTime*4),_tr.position.y,_tr.position.z);
     }else if(_currPosX< minX-5){
      _tr.position=new Vector3(Mathf.Lerp(_tr.position.x,minX-5,Time.deltaTime*4),_tr.position.y,_tr.position.z);
     }else if(_currPosX>maxX+5){
      _tr.position=new Vector3(Mathf.Lerp(_tr.position.x,maxX+5,Time.deltaTime*4),_tr.position.y,_tr.position.z);
     }
    }
    }else{
     if(Input.touchCount==1){
     if(Input.GetTouch(0).phase==TouchPhase.Began){ 
       // tposS1 is recorded when a single finger goes down and again when a second finger lands,
       // as the pinch start point for the first finger.
       tposS1=Input.GetTouch(0).position;
       Ray ray=Camera.main.ScreenPointToRay(Input.GetTouch(0).position); 
       RaycastHit hit; 
       if(Physics.Raycast(ray, out hit)){ 
          touchPos = new Vector3(hit.point.x, hit.point.y, 0); 
         } 
       }else if(Input.GetTouch(0).phase==TouchPhase.Moved){  
      Ray ray=Camera.main.ScreenPointToRay(Input.GetTouch(0).position); 
       RaycastHit hit; 
       if(Physics.Raycast(ray, out hit)){ 
          _mousePos = new Vector3(hit.point.x, hit.point.y, 0); 
       } 
      float _currPosX= _tr.position.x + touchPos.x - _mousePos.x;
      if(_currPosX > minX-5 & _currPosX<maxX+5) {
       _tr.position=new Vector3(Mathf.Lerp(_tr.position.x,_currPosX,Time.deltaTime*8),_tr.position.y,_tr.position.z);
      }else if(_currPosX< minX-5){
       _tr.position=new Vector3(Mathf.Lerp(_tr.position.x,minX-5,Time.deltaTime*8),_tr.position.y,_tr.position.z);
      }else if(_currPosX>maxX+5){
       _tr.position=new Vector3(Mathf.Lerp(_tr.position.x,maxX+5,Time.deltaTime*8),_tr.position.y,_tr.position.z);
      }
     }
     
     foreach(Touch myTouch in Input.touches)
     {
     Vector2 mposition=myTouch.position;
     // A touch swipe triggers after just 3 pixels of horizontal travel by the tracked finger.
     float ESWIPE_THRESHOLD=3;
    if(myTouch.phase==TouchPhase.Began && SwipeID == -1)
    {
      SwipeID =myTouch.fingerId;
      StartPos= mposition;
    }
    else if(myTouch.fingerId==SwipeID)
    {
      Vector2 vectposition = mposition-StartPos;
      if(myTouch.phase==TouchPhase.Moved && Mathf.Abs(vectposition.x) > ESWIPE_THRESHOLD)
      {
       SwipeID=-1;
       if(vectposition.x>0)
       {
        followTarget=false;
        followBee=false;
       }else{
        followTarget=true;
        followBee=false;
       }
      }
    }else if(myTouch.phase == TouchPhase.Ended || myTouch.phase== TouchPhase.Canceled){
     SwipeID=-1;
     }
    }
   }
   
   if(Input.touchCount==2)
    {
     if(Input.GetTouch(1).phase==TouchPhase.Began)
     {
      tposS1=Input.GetTouch(0).position;
      tposS2=Input.GetTouch(1).position; 
      camZ=_tr.position.z;     
     if(camZ<camZS-maxZpos){
      camZ=camZS-maxZpos;
     }
     if(camZ>camZS+minZpos){
      camZ=camZS+minZpos;
     }
     }
     Vector2 first=Input.GetTouch(0).position;
     Vector2 second=Input.GetTouch(1).position;
     // Example: camZ=-10 with fingers spreading from 100 to 200 pixels gives -10*10000/40000=-2.5.
     // If the fingers meet, the result is infinity or NaN, which the range check below rejects.
     _newZpos= camZ * (tposS1-tposS2).sqrMagnitude/(first-second).sqrMagnitude;   
     if(_newZpos>camZS-maxZpos & _newZpos<camZS+minZpos){
     _tr.position=Vector3.Lerp(_tr.position, new Vector3(_tr.position.x,_tr.position.y,_newZpos), Time.deltaTime*14f);
     } 
    }
    }
   }
  }
 }
 }
 

 

 void FirstTarget(){
  if(isClicked==false){
   followTarget=false;
  }
 }
}
