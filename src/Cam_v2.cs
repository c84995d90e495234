/*
 * Drives a side-scrolling camera along x: it pans to one of three preset stops, chases the current
 * bee, or follows a mouse or finger drag, and it adds a pinch-zoom component for z. CollDetect
 * writes the static Target, bd, _posSt and followBee, so this camera shares that state with it.
 * Each frame it first tracks the bee, then settles on the preset stop when nothing is held or
 * reads swipes and drags, and finally ticks a shared sound counter. Input is read only while the
 * level is not complete, the queen is not shooting and the current bee has no ammo or has not
 * started dying.
 */
using UnityEngine;

public class Cam_v2 : MonoBehaviour {
    public Bullet_v2 b;
    private Transform _tr;
    public static GameObject Target;
    public static BeeDestroy bd;
    /// <summary>
    /// pos1 maps to minX, pos2 to the midpoint of minX and maxX, and pos3 to maxX. Swipes step
    /// between them one stop at a time, without wrapping.
    /// </summary>
    public enum PosState { pos1, pos2, pos3 };
    public static PosState _posSt;
    public static bool followBee;
    public float minX;
    public float maxX;

    public int minZpos = 8;
    public int maxZpos = 35;
    private Vector3 _mousePos;

    private bool isClicked;
    private Vector3 touchPos;
    /// <summary>
    /// SwipeID is -1 when no swipe is tracked and 0 while a press is being watched for horizontal
    /// travel.
    /// </summary>
    private int SwipeID;
    private Vector2 StartPos;

    public static int curBeeInFly;
    public static int curSoundsInActive;
    public static float soundTimer;

    private string _s1;
    private string _s2;

    void Awake() {
        _tr = transform;
        // Target and bd come from the bullet at b._bn, so b must be assigned with a filled array
        // before this Awake. bd is read every frame here and by Cam_zoom.
        Target = b._bullet[b._bn];
        bd = Target.GetComponent<BeeDestroy>();
        _posSt = PosState.pos3;

        followBee = false;
        curBeeInFly = 0;
        // Cam_zoom gets absolute z bounds from the offsets: with a start z of -10 and the
        // defaults, minZ becomes -45 and maxZ becomes -2.
        Cam_zoom script = (Cam_zoom)gameObject.AddComponent("Cam_zoom");
        script.minZ = _tr.position.z - maxZpos;
        script.maxZ = _tr.position.z + minZpos;
    }

    void Start() {
        soundTimer = 0;
        SwipeID = -1;
        // If nothing has been pressed two seconds after Start, FirstTarget sends the camera to the
        // minX stop.
        Invoke("FirstTarget", 2);
    }

    void Update() {
        if (followBee) {
            // The camera chases the bee's x plus 0.7 at rate deltaTime·6 while the bee is inside
            // minX-12..maxX+5. Between that band and 15 units out, the camera holds still.
            if (Target.transform.position.x < maxX + 5 & Target.transform.position.x > minX - 12) {
                _tr.position = new Vector3(Mathf.Lerp(_tr.position.x, Target.transform.position.x + 0.7f, Time.deltaTime * 6), _tr.position.y, _tr.position.z);
            }
            else if ((Target.transform.position.x > maxX + 15 || Target.transform.position.x < minX - 15) && !IsInvoking("OffFollow")) {
                Invoke("OffFollow", 1.8f);
            }
        }
        // With no key and no touch, any half-tracked swipe is cleared. The camera then eases
        // toward its stop unless a bee is being followed.
        if (Input.anyKey == false & Input.touchCount == 0) {
            if (!Complite._complite) {
                if (Input.GetMouseButtonUp(0) || SwipeID != -1) {
                    SwipeID = -1;
                }
            }
            if (!followBee) {
                if (_posSt == PosState.pos3) {
                    // A factor of deltaTime·5.5 closes about 9 percent of the gap per frame at 60
                    // fps, so the approach slows near the stop.
                    _tr.position = new Vector3(Mathf.Lerp(_tr.position.x, maxX, Time.deltaTime * 5.5f), _tr.position.y, _tr.position.z);
                }
                else if (_posSt == PosState.pos1) {
                    _tr.position = new Vector3(Mathf.Lerp(_tr.position.x, minX, Time.deltaTime * 5.5f), _tr.position.y, _tr.position.z);
                }
                else if (_posSt == PosState.pos2) {
                    _tr.position = new Vector3(Mathf.Lerp(_tr.position.x, minX + (maxX-minX)/2, Time.deltaTime * 5.5f), _tr.position.y, _tr.position.z);
                }
            }
        }
        else {
            if (!Complite._complite) {
                if (!isClicked) {
                    // The first press sets Settings.Mobile, which picks the mouse or touch branch
                    // below from then on.
                    if (Input.touchCount > 0) { isClicked = true; Settings.Mobile = true; }
                    else if (Input.GetMouseButtonDown(0)) { isClicked = true; Settings.Mobile = false; }
                }
                if (!BeeQueen.startShooting) {
                    // Camera input is locked only while the current bee has ammo left and has
                    // started dying.
                    if (bd.CurAmmo == 0 || bd._startDeath == false) {
                        if (!Settings.Mobile) {
                            Vector3 mpos = Input.mousePosition;
                            // A desktop swipe needs more than 30 pixels of horizontal mouse
                            // travel.
                            float minMove = 30;
                            if (Input.GetMouseButtonDown(0) && SwipeID == -1) {
                                SwipeID = 0;
                                StartPos = mpos;
                            }
                            if (Input.GetMouseButtonDown(0)) {
                                // touchPos is the world point under the cursor at press time,
                                // taken from a 3D physics raycast. With no collider hit it keeps
                                // its old value.
                                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                                RaycastHit hit;
                                if (Physics.Raycast(ray, out hit)) { touchPos = new Vector3(hit.point.x, hit.point.y, 0); }
                                if (SwipeID == -1) {
                                    SwipeID = 0;
                                    StartPos = mpos;
                                }
                            }
                            if (SwipeID == 0) {
                                // The offset's z is zeroed, leaving only the screen x and y
                                // travel.
                                Vector3 nowPos = mpos - new Vector3(StartPos.x, StartPos.y, mpos.z);
                                if (Input.GetMouseButton(0) && Mathf.Abs(nowPos.x) > minMove) {
                                    SwipeID = -1;
                                    // A rightward move steps toward pos1 and a leftward move
                                    // toward pos3. Either one ends bee following.
                                    if (nowPos.x > 0) {
                                        if (_posSt == PosState.pos3) {
                                            _posSt = PosState.pos2;
                                        }
                                        else if (_posSt == PosState.pos2) {
                                            _posSt = PosState.pos1;
                                        }
                                        followBee = false;
                                    }
                                    else {
                                        if (_posSt == PosState.pos1) {
                                            _posSt = PosState.pos2;
                                        }
                                        else if (_posSt == PosState.pos2) {
                                            _posSt = PosState.pos3;
                                        }
                                        followBee = false;
                                    }
                                }
                            }
                            else if (Input.GetMouseButtonUp(0)) {
                                SwipeID = -1;
                            }

                            if (Input.GetMouseButton(0)) {
                                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                                RaycastHit hit;
                                if (Physics.Raycast(ray, out hit)) { _mousePos = new Vector3(hit.point.x, hit.point.y, 0); }
                                // The drag shifts the camera by the world distance from the press
                                // point to the current point. For example, camera at 3, press at 4
                                // and cursor at 2 give a target of 5, which is clamped to
                                // minX-5..maxX+5 and eased at deltaTime·8.
                                float newPosX = _tr.position.x + touchPos.x - _mousePos.x; //новая позиция
                                newPosX = Mathf.Clamp(newPosX, minX - 5, maxX + 5);
                                _tr.position = new Vector3(Mathf.Lerp(_tr.position.x, newPosX, Time.deltaTime * 8), _tr.position.y, _tr.position.z);
                            }
                        }
                        else {
                            // Only a single finger is handled here; two-finger input is left to
                            // Cam_zoom.
                            if (Input.touchCount == 1) {
                                if (Input.GetTouch(0).phase == TouchPhase.Began) {
                                    Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                                    RaycastHit hit;
                                    if (Physics.Raycast(ray, out hit)) { touchPos = new Vector3(hit.point.x, hit.point.y, 0); }
                                }
                                else if (Input.GetTouch(0).phase == TouchPhase.Moved & Input.touchCount == 1 && SwipeID == 0) {
                                    Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                                    RaycastHit hit;
                                    if (Physics.Raycast(ray, out hit)) { _mousePos = new Vector3(hit.point.x, hit.point.y, 0); }
                                    float newPosX = _tr.position.x + touchPos.x - _mousePos.x; //новая позиция
                                    newPosX = Mathf.Clamp(newPosX, minX - 5, maxX + 5);
                                    _tr.position = new Vector3(Mathf.Lerp(_tr.position.x, newPosX, Time.deltaTime * 8), _tr.position.y, _tr.position.z);
                                }
                                Touch tt = Input.GetTouch(0);
                                Vector2 pos = tt.position;

                                // A touch swipe needs only 3 pixels of horizontal travel.
                                float minMove = 3;

                                if (tt.phase == TouchPhase.Began && SwipeID == -1) {

                                    SwipeID = 0;
                                    StartPos = pos;
                                }
                                else if (SwipeID == 0) {
                                    Vector2 nowPos = pos - StartPos;
                                    if (tt.phase == TouchPhase.Moved && Mathf.Abs(nowPos.x) > minMove) {
                                        SwipeID = -1;
                                        if (nowPos.x > 0) {
                                            if (_posSt == PosState.pos3) {
                                                _posSt = PosState.pos2;
                                            }
                                            else if (_posSt == PosState.pos2) {
                                                _posSt = PosState.pos1;
                                            }
                                            // If a bee was being followed, the swipe ends the
                                            // follow. When the camera sits right of the midpoint,
                                            // the stop is then forced to pos2 whatever the step
                                            // gave.
                                            if (followBee) {
                                                followBee = false;
                                                if (_tr.position.x > minX + (maxX - minX) / 2) {
                                                    _posSt = PosState.pos2;
                                                }
                                            }
                                        }
                                        else {
                                            if (_posSt == PosState.pos1) {
                                                _posSt = PosState.pos2;
                                            }
                                            else if (_posSt == PosState.pos2) {
                                                _posSt = PosState.pos3;
                                            }
                                            followBee = false;
                                        }
                                    }
                                }
                                else if (tt.phase == TouchPhase.Ended || tt.phase == TouchPhase.Canceled) {
                                    SwipeID = -1;
                                }
                            }
                        }
                    }
                }
            }
        }
        // The sound counter drops by one per second. With 3 active and a timer of 0.5, it reads 2
        // at 0.5 s, 1 at 1.5 s and 0 at 2.5 s, after which the timer stays expired.
        if (soundTimer > 0) {
            soundTimer -= Time.deltaTime;
            if (soundTimer <= 0 && curSoundsInActive > 0) {
                curSoundsInActive--;
                if (curSoundsInActive > 0) {
                    soundTimer = 1;
                }
            }
        }
    }

    /// <summary>
    /// Runs two seconds after Start; a click before then leaves the stop unchanged.
    /// </summary>
    void FirstTarget() {
        if (!isClicked) { _posSt = PosState.pos1; }
    }

    /// <summary>
    /// Scheduled once the bee is far out. It acts only if following is still on, then returns the
    /// camera to pos1.
    /// </summary>
    void OffFollow() {
        if (followBee) { followBee = false; _posSt = PosState.pos1; }
    }
}
