/*
 * Every frame, schedules this object's destruction for _animd seconds before the clip length ends.
 */
using UnityEngine;

public class DestroyAnim : MonoBehaviour
{
    public AnimationClip _anim;
    public float _animd;
    void Update() {
        Destroy(gameObject, _anim.length - _animd);
    }
}
