/*
 * Deactivates the object Timer seconds after fixed updates begin, with Timer optionally randomised
 * by ±_randRange. With destroyOrNot set, one start in six disables the script, so the object never
 * deactivates.
 */
using UnityEngine;

public class DestroyTimer : MonoBehaviour {
	public float Timer = 1.0f;
	public bool _rand;
	public float _randRange = 0.5f;
    public bool destroyOrNot;
	void Start () {
        if (destroyOrNot) {
            if (Random.Range(0, 6) == 2) { this.enabled = false; }
        }
		if (_rand) {
			Timer = Random.Range(Timer-_randRange, Timer+_randRange);
		}
	}
	
	void FixedUpdate () {
		Invoke("OffGO", Timer);
	}

    void OffGO() {
        gameObject.SetActive(false);
    }
}
