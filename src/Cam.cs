/*
 * Eases the camera's x toward b.bullet[b._numberBullet] at rate deltaTime·4 while that object lies
 * between minX and maxX. It eases toward minX when the object is below minX or b.attack is set. An
 * inactive target, or one past maxX, is fetched again from the array.
 */
using UnityEngine;

public class Cam : MonoBehaviour {
	public Bullet b;
	private Transform _tr;
	private GameObject Target;
	public float minX;
	public float maxX;

	void Awake(){
		_tr = transform;
		Target = b.bullet[b._numberBullet];
	}
	
	void Update() {
		if (b._numberBullet < b.bullet.Length) {
			if (!Target.activeInHierarchy){
				Target = b.bullet[b._numberBullet];
			}
			if (!b.attack){
				if (Target.transform.position.x < maxX & Target.transform.position.x > minX) {
					_tr.position = new Vector3(Mathf.Lerp(_tr.position.x, Target.transform.position.x, Time.deltaTime*4),_tr.position.y,_tr.position.z);
				}
				else if (Target.transform.position.x < minX) {
					_tr.position = new Vector3(Mathf.Lerp(_tr.position.x, minX, Time.deltaTime*4),_tr.position.y,_tr.position.z);
				}
				else if (Target.transform.position.x > maxX){
					Target = b.bullet[b._numberBullet];
				}
			}
			else {
				_tr.position = new Vector3(Mathf.Lerp(_tr.position.x, minX, Time.deltaTime*4),_tr.position.y,_tr.position.z);
			}
		}
	}
}
