/*
 * Eases the camera's z toward a pinch-zoom target every frame. The target comes from the
 * two-finger spread while input is allowed and is clamped to minZ..maxZ, which Cam_v2 sets when it
 * adds this component.
 */
using UnityEngine;

public class Cam_zoom : MonoBehaviour {
    private Transform _tr;
    private Vector2 tpos1;
    private Vector2 tpos2;
    private float camsPos, camnPos;
    private float tpossMagn;
    private float camZt2;
    public float minZ;
    public float maxZ;

	void Start () {
        _tr = transform;
        camsPos = _tr.position.z;
        camnPos = camsPos;
        camZt2 = camsPos;
	}

	void Update () {
        if (!BeeQueen.startShooting) {
            // Uses the same lock as Cam_v2 and reads its static bd, so Cam_v2 must have set bd
            // first.
            if (Cam_v2.bd.CurAmmo == 0 || Cam_v2.bd._startDeath == false) {
                if (Input.touchCount == 1) {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) {
                        tpos1 = Input.GetTouch(0).position;
                    }
                }
                else if (Input.touchCount > 1) {
                    if (Input.GetTouch(1).phase == TouchPhase.Began) {
                        tpos1 = Input.GetTouch(0).position;
                        tpos2 = Input.GetTouch(1).position;
                        tpossMagn = (tpos1 - tpos2).sqrMagnitude;
                        camZt2 = _tr.position.z;
                    }
                    Vector2 t1 = Input.GetTouch(0).position;
                    Vector2 t2 = Input.GetTouch(1).position;

                    // Start z times the start squared spread over the current one: doubling the
                    // spread turns -20 into -5 before clamping.
                    camnPos = camZt2 * tpossMagn / (t1 - t2).sqrMagnitude;
                    camnPos = Mathf.Clamp(camnPos, minZ, maxZ);
                }
            }
        }
        // Runs even without input, so z keeps settling toward the last target.
        _tr.position = Vector3.Lerp(_tr.position, new Vector3(_tr.position.x, _tr.position.y, camnPos), Time.deltaTime * 14);
    }
}
