/*
 * Awake copies the inspector-set physics materials and star score thresholds into static fields so
 * other scripts can read them, for example BeeDestroy's collision sounds. It also normalises the
 * shared episode score table.
 */
using UnityEngine;

public class All_world : MonoBehaviour {
	
	private int i;
	public static int curScore;
	public static int[] score2star_ep1;
	public static int[] score3star_ep1;
	public int[] score2_star_ep1;
	public int[] score3_star_ep1;
	
	public static float levelTime;
	
	public static PhysicsMaterial2D _pmIce;
	public PhysicsMaterial2D pmIce;
	public static PhysicsMaterial2D _pmSnow;
	public PhysicsMaterial2D pmSnow;
	public static PhysicsMaterial2D _pmSand;
	public PhysicsMaterial2D pmSand;
	public static PhysicsMaterial2D _pmWood;
	public PhysicsMaterial2D pmWood;
	
	public static bool progressLoaded = false;
	public static int curHoneycomb;
	public static int[] Ep_one_score = new int[75];
	
	void Awake () {
		_pmIce = pmIce;
		_pmSnow = pmSnow;
		_pmSand = pmSand;
		_pmWood = pmWood;

		// Turns empty slots 1 to 74 into -1, while slot 0 is lifted back from -1 to 0.
		for (i = 1; i < Ep_one_score.Length; i++) {
			if (Ep_one_score[i] == 0) {
				Ep_one_score[i] = -1;
			}
		}
		if (Ep_one_score[0] == -1) {
			Ep_one_score[0] = 0;
		}
		score2star_ep1 = new int[score2_star_ep1.Length];
		score3star_ep1 = new int[score3_star_ep1.Length];
		// Both copies use the length of score2_star_ep1, so score3_star_ep1 must be at least as
		// long.
		for (int p = 0; p < score2_star_ep1.Length; p++) {
			score2star_ep1[p] = score2_star_ep1[p];
			score3star_ep1[p] = score3_star_ep1[p];
		}
	}
	void Start () {
	}
}
