/*
 * Grays out each achievement's pair of sprites whose condition is unmet. Slots 0–7 need
 * BeeLevels[i] equal to 3, slots 8–12 need CurSots._cursotInEp[i] equal to 45, and the last slot
 * needs CurSots.allOpenSot equal to 225.
 */
using UnityEngine;

public class Achiv_controller : MonoBehaviour {

	public SpriteRenderer [] _sprite;
	public SpriteRenderer [] _sprite2;

	void Start () {
		for(int i=0;i<8;i++)
		{
			if(Game.BeeLevels[i]!=3)
			{
				_sprite[i].color=Color.gray;
				_sprite2[i].color=Color.gray;
			}
		}

		// These five slots sit right after the eight bee slots, so index i maps to sprite i+8.
		for(int i=0;i<5;i++)
		{
			if(CurSots._cursotInEp[i]!=45)
			{
				_sprite[i+8].color=Color.gray;
				_sprite2[i+8].color=Color.gray;
			}
		}

		if(CurSots.allOpenSot!=225)
		{
			_sprite[_sprite.Length-1].color=Color.gray;
			_sprite2[_sprite.Length-1].color=Color.gray;
		}

	}
}
