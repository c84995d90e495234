using UnityEngine;

/// <summary>
/// The bees that Cam and CameraMovement follow: bullet[_numberBullet] is the current one, and
/// attack is set while the bees attack.
/// </summary>
public class Bullet : MonoBehaviour {
	public GameObject[] bullet;
	public int _numberBullet;
	public bool attack;
}
