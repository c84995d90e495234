/*
 * Exposes inspector-assigned clip arrays as statics so any script can pick a random clip without a
 * reference.
 */
using UnityEngine;

public class Lib : MonoBehaviour {
	
	public AudioClip[] woodShoot;
	public AudioClip[] stoneShoot;
	public AudioClip[] iceShoot;
	public AudioClip[] snowShoot;
	public AudioClip[] sandShoot;
	public AudioClip[] groundShoot;
	public AudioClip[] metallShoot;
	public AudioClip[] bearDeath;
	public AudioClip[] buttonClick;
	
	
	public static AudioClip[] _woodShoot;
	public static AudioClip[] _stoneShoot;
	public static AudioClip[] _iceShoot;
	public static AudioClip[] _snowShoot;
	public static AudioClip[] _sandShoot;
	public static AudioClip[] _groundShoot;
	public static AudioClip[] _metallShoot;
	public static AudioClip[] _bearDeath;
	public static AudioClip[] _buttonClick;
	
	/// <summary>
	/// Copying happens in Start, so callers need this Start to have run once; the static references
	/// then persist across scene loads.
	/// </summary>
	void Start(){
	
	// Assignment shares each array rather than copying it, so the static and inspector fields
	// refer to the same clips.
	_woodShoot=woodShoot;
	_stoneShoot=stoneShoot;
	_iceShoot=iceShoot;
	_snowShoot=snowShoot;
	_sandShoot=sandShoot;
	_groundShoot=groundShoot;
	_metallShoot=metallShoot;
	_bearDeath=bearDeath;
	_buttonClick=buttonClick;
	
	
	}
	
	
}
