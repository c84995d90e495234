/*
 * Moves the camera along x toward minX or maxX, chosen by swipes, and follows the current bee only
 * while nothing is held. Drags pan it, and a two-finger pinch moves it along z. Target,
 * followTarget, followBee and isAmmo are statics, so other scripts can set them. It reads
 * Settings.Mobile without setting it and shows the last swipe direction on screen through OnGUI.
 */
using UnityEngine;

public class Cam_v2_v2 : MonoBehaviour {
    public Bullet_v2 b;
    private Transform _tr;
    public static GameObject Target;
    /// <summary>
    /// With followTarget true the idle camera eases to maxX; with it false, to minX.
    /// </summary>
    public static bool followTarget;
    public static bool followBee;
    public float minX;
    public float maxX;

    public int minZpos = 8;
    public int maxZpos = 35;
    private Vector3 _mousePos;
    private Vector3 touchPos;
    /// <summary>
    /// tposS1 and tposS2 hold the finger positions when the second finger lands. camZ is the camera
    /// z at that moment, and camZS is the z at Awake, which is the base for the zoom limits.
    /// </summary>
    private Vector2 tposS1, tposS2;
    private float camZ;
    private float camZS;
    private bool isClicked;
    private int SwipeID;
    private Vector2 StartPos;
    private float _newZpos;

    public static bool isAmmo;
    public static int curBeeInFly;

    private string _s1;
    private string _s2;

    void Awake() {
        _tr = transform;
        // Target comes from b._bullet[b._bn], so b must be assigned before this Awake.
        Target = b._bullet[b._bn];
        camZS = _tr.position.z;
        followTarget = true;
        followBee = false;
        curBeeInFly = 0;
    }

    void Start() {
        SwipeID = -1;
        // If nothing has been pressed after two seconds, FirstTarget clears followTarget, sending
        // the idle camera to minX.
        Invoke("FirstTarget", 2);
    }
	
	void Update() {
        // With nothing pressed, the camera eases to the chosen end or tracks the bee. Any held
        // input skips this for that frame.
        if (Input.anyKey == false & Input.touchCount == 0) {
            if (!Complite._complite) { 
                if (Input.GetMouseButtonUp(0) || SwipeID != -1) { 
                    SwipeID = -1;
                }
                if (Input.touchCount > 0) {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled) {
                        SwipeID = -1;
                    }
                    foreach (Touch t in Input.touches) {
                        if (t.phase == TouchPhase.Canceled || t.phase == TouchPhase.Ended) {
                            SwipeID = -1;
                        }
                    }
                }
            }
            if (!followBee) {
                if (followTarget) {
                    // deltaTime·4 closes about 6.7 percent of the remaining gap per frame at 60
                    // fps.
                    _tr.position = new Vector3(Mathf.Lerp(_tr.position.x, maxX, Time.deltaTime * 4), _tr.position.y, _tr.position.z);
                }
                else {
                    _tr.position = new Vector3(Mathf.Lerp(_tr.position.x, minX, Time.deltaTime * 4), _tr.position.y, _tr.position.z);
                }
            }

            else {
                // The camera chases the bee's x plus 0.7 inside minX-12..maxX+5, and holds still
                // between that band and 15 units out.
                if (Target.transform.position.x < maxX + 5 & Target.transform.position.x > minX - 12) {
                    _tr.position = new Vector3(Mathf.Lerp(_tr.position.x, Target.transform.position.x + 0.7f, Time.deltaTime * 6), _tr.position.y, _tr.position.z);
                }
                else if (Target.transform.position.x > maxX + 15) {
                    followBee = false;
                    followTarget = false;
                }
                else if (Target.transform.position.x < minX - 15) {
                    followBee = false;
                }
            }
        }
        else {
            if (!Complite._complite) {
                if (!isClicked) { isClicked = true; }
                // A fresh press cancels bee following unless isAmmo is set. On desktop this
                // happens only when no touch is present.
                if (followBee) {
                    if (Input.anyKeyDown && Input.touchCount == 0) {
                        if (!isAmmo) { followBee = false; }
                    }
                    else if (Input.touchCount > 0) {
                        if (Input.GetTouch(0).phase == TouchPhase.Began && !isAmmo) { followBee = false; }
                    }
                }
                if (!BeeQueen.startShooting) {
                    if (!Settings.Mobile) {
                        Vector3 mpos = Input.mousePosition;
                        // A desktop swipe needs 30 pixels. A rightward move picks minX and a
                        // leftward move picks maxX; either ends following, and _s1 stores the
                        // label that OnGUI shows.
                        float minMove = 30;
                        if (Input.GetMouseButtonDown(0) && SwipeID == -1) {
                            SwipeID = 0;
                            StartPos = mpos;
                        }
                        if (Input.GetMouseButtonDown(0)) { 
                            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                            RaycastHit hit;
                            if (Physics.Raycast(ray, out hit)) { touchPos = new Vector3(hit.point.x, hit.point.y, 0); }
                            if (SwipeID == -1) {
                                SwipeID = 0;
                                StartPos = mpos;
                            }
                        }
                        if (SwipeID == 0) {
                            Vector3 nowPos = mpos - new Vector3(StartPos.x, StartPos.y, mpos.z);
                            if (Input.GetMouseButton(0) && Mathf.Abs(nowPos.x) > minMove) {
                                SwipeID = -1;
                                if (nowPos.x > 0) {
                                    followTarget = false;
                                    followBee = false;

                                    _s1 = "Left";

                                }
                                else {
                                    followTarget = true;
                                    followBee = false;
                                    _s1 = "Right"; 
                                }
                            }
                        }
                        else if (Input.GetMouseButtonUp(0)) { SwipeID = -1; }

                        if (Input.GetMouseButton(0)) {
                            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                            RaycastHit hit;
                            if (Physics.Raycast(ray, out hit)) { _mousePos = new Vector3(hit.point.x, hit.point.y, 0); }
                            // The target x is the camera x plus the world distance from the press
                            // point to the cursor. Values beyond minX-5 or maxX+5 ease to that
                            // bound instead. A value exactly on a bound matches no branch, so the
                            // camera stays put that frame.
                            float newPosX = _tr.position.x + touchPos.x - _mousePos.x; //новая позиция
                            if (newPosX > minX-5 & newPosX < maxX+5) { _tr.position = new Vector3(Mathf.Lerp(_tr.position.x, newPosX, Time.deltaTime * 4), _tr.position.y, _tr.position.z); }
                            else if (newPosX < minX - 5) { _tr.position = new Vector3(Mathf.Lerp(_tr.position.x, minX - 5, Time.deltaTime * 4), _tr.position.y, _tr.position.z); }
                            else if (newPosX > maxX + 5) { _tr.position = new Vector3(Mathf.Lerp(_tr.position.x, maxX + 5, Time.deltaTime * 4), _tr.position.y, _tr.position.z); }
                        }
                    }
                    else {
                        if (Input.touchCount == 1) {
                            if (Input.GetTouch(0).phase == TouchPhase.Began) {
                                // tposS1 is recorded when a single finger begins and again when
                                // a second finger lands, as the first finger's start for a pinch.
                                tposS1 = Input.GetTouch(0).position;

                                Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                                RaycastHit hit;
                                if (Physics.Raycast(ray, out hit)) { touchPos = new Vector3(hit.point.x, hit.point.y, 0); }
                            }
                            else if (Input.GetTouch(0).phase == TouchPhase.Moved) {
                                Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                                RaycastHit hit;
                                if (Physics.Raycast(ray, out hit)) { _mousePos = new Vector3(hit.point.x, hit.point.y, 0); }
                                // Finger drags use the same bounds but ease faster, at
                                // deltaTime·8.
                                float newPosX = _tr.position.x + touchPos.x - _mousePos.x; //новая позиция
                                if (newPosX > minX - 5 & newPosX < maxX + 5) { _tr.position = new Vector3(Mathf.Lerp(_tr.position.x, newPosX, Time.deltaTime * 8), _tr.position.y, _tr.position.z); }
                                else if (newPosX < minX - 5) { _tr.position = new Vector3(Mathf.Lerp(_tr.position.x, minX - 5, Time.deltaTime * 8), _tr.position.y, _tr.position.z); }
                                else if (newPosX > maxX + 5) { _tr.position = new Vector3(Mathf.Lerp(_tr.position.x, maxX + 5, Time.deltaTime * 8), _tr.position.y, _tr.position.z); }
                            }
                            // SwipeID holds the fingerId that began the swipe, so only that finger
                            // can complete it; 3 pixels of travel is enough.
                            foreach (Touch tt in Input.touches) {
                                Vector2 pos = tt.position;

                                float minMove = 3;

                                if (tt.phase == TouchPhase.Began && SwipeID == -1) {
                                    SwipeID = tt.fingerId;
                                    StartPos = pos;
                                }
                                else if (tt.fingerId == SwipeID) {
                                    Vector2 nowPos = pos - StartPos;
                                    if (tt.phase == TouchPhase.Moved && Mathf.Abs(nowPos.x) > minMove) {
                                        SwipeID = -1;
                                        if (nowPos.x > 0) {
                                            followTarget = false;
                                            followBee = false;
                                            _s1 = "Left";
                                        }
                                        else {
                                            followTarget = true;
                                            followBee = false;
                                            _s1 = "Right";
                                        }
                                    }
                                }
                                else if (tt.phase == TouchPhase.Ended || tt.phase == TouchPhase.Canceled) { SwipeID = -1; }
                            }
                        }
                        else if (Input.touchCount == 2) {
                            // When the second finger lands, the pinch baseline is stored and camZ
                            // is clamped to camZS-maxZpos..camZS+minZpos.
                            if (Input.GetTouch(1).phase == TouchPhase.Began) {
                                tposS1 = Input.GetTouch(0).position;
                                tposS2 = Input.GetTouch(1).position;
                                camZ = _tr.position.z;
                                if (camZ < camZS - maxZpos) { camZ = camZS - maxZpos; }
                                if (camZ > camZS + minZpos) { camZ = camZS + minZpos; }
                            }
                            Vector2 t1 = Input.GetTouch(0).position;
                            Vector2 t2 = Input.GetTouch(1).position;
                            // The new z scales with the ratio of squared finger distances. With
                            // camZS at -10, spreading to twice the start distance turns camZ -20
                            // into -5, which lies inside -45..-2 and is applied. Results outside
                            // that open range, including infinite or NaN ones when the fingers
                            // coincide, are ignored.
                            _newZpos = camZ * ((tposS1 - tposS2).sqrMagnitude) / ((t1 - t2).sqrMagnitude);
                            if (_newZpos > camZS - maxZpos && _newZpos < camZS + minZpos) {
                                _tr.position = Vector3.Lerp(_tr.position, new Vector3(_tr.position.x, _tr.position.y, _newZpos), Time.deltaTime * 14);
                            }
                        }
                    }
                }
            }
        }
	}

    void FirstTarget() {
        if (!isClicked) { followTarget = false; }
    }
    /// <summary>
    /// Once a swipe has set _s1, its label is drawn in a box at the bottom-left, a fifth of the
    /// screen wide and an eighth high.
    /// </summary>
    void OnGUI() {
        if (!string.IsNullOrEmpty(_s1)) {
            GUI.Box(new Rect(0, Screen.height*7/8, Screen.width / 5, Screen.height / 8), _s1);
        }
    }
}
