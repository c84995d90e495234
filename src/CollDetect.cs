/*
 * On each 2D collision, hands the current bee from Bullet_v2 to the camera. It marks the bee dying
 * with this lifetime, queues the next bullet after 2.4 s and makes Cam_v2 follow it. The first
 * collision also plays a sound and starts a 1.8 s timer, after which Update eases this object back
 * to _startPos and palka back to its stored pose.
 */
using UnityEngine;

public class CollDetect : MonoBehaviour {
    private Transform _tr;
    public Bullet_v2 b;
    public Transform _startPos;
    public float translT;
    public bool _oneShot;
    public float _lifeTime;
    public Transform palka;
    private Quaternion _palkaQ;
    private Vector3 _palkaPos;
    public AudioClip queenBum;

    void Start() {
        _tr = transform;
        // A zero lifetime from the inspector becomes 6 seconds.
        if (_lifeTime == 0) { _lifeTime = 6; }
        _palkaQ = palka.rotation;
        _palkaPos = palka.position;
    }
     
    void Update() {
        if (translT > 0) {
            translT -= Time.deltaTime;
        }
        else if (_oneShot) {
            _tr.position = Vector3.Slerp(_tr.position, _startPos.position, Time.deltaTime * 3);
            // Made kinematic so physics no longer moves it during the return.
            rigidbody2D.isKinematic = true;
            palka.position = Vector3.Slerp(palka.position, _palkaPos, Time.deltaTime * 0.05f);
            palka.rotation = Quaternion.Slerp(palka.rotation, _palkaQ, Time.deltaTime * 0.2f);
        }
    }

    void OnCollisionEnter2D(Collision2D o) {
        BeeDestroy curBullet = (BeeDestroy)b._bullet[b._bn].GetComponent("BeeDestroy");
        Cam_v2.bd = curBullet;
        curBullet._startDeath = true;
        curBullet._lifeTime = _lifeTime;
        
        b.nextBullet = 2.4f;
        b.nextOn = true;
        Cam_v2.Target = b._bullet[b._bn];
        Cam_v2._posSt = Cam_v2.PosState.pos3;
        Cam_v2.followBee = true;
        Cam_v2.Target.rigidbody2D.fixedAngle = false;
        if (!_oneShot) {
            Cam_v2.curBeeInFly ++;
            if (queenBum != null) { 
                audio.PlayOneShot(queenBum);
            }
            translT = 1.8f;
            _oneShot = true;
        }
    }
}
