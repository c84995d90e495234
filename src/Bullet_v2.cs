/*
 * Keeps an ordered set of bullets. Once nextOn is set and the nextBullet countdown has run out, it
 * moves the next one to this object, frees its rotation and advances _bn.
 */
using UnityEngine;

public class Bullet_v2 : MonoBehaviour {
    public GameObject[] _bullet;
    public int _bn;
	public float nextBullet;
	public bool nextOn;
	public static bool _nextOn;
	
	void Start() {
        _bullet[0].rigidbody2D.fixedAngle = false;
    }
	
	void Update() {
		if (_bn < _bullet.Length-1 && nextBullet <= 0 && nextOn) {
			_bullet[_bn+1].transform.position = transform.position;
			_bullet[_bn+1].rigidbody2D.fixedAngle = false;
			_bn ++;
			nextOn = false;
		}
		if (nextBullet > 0) {
			nextBullet -= Time.deltaTime;
		}
        if (_nextOn != nextOn) {
            _nextOn = nextOn;
        }
    }
}
