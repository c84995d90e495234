using UnityEngine;

/// <summary>
/// Sets the target's active state when this object is clicked.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class UIButtonActivate : MonoBehaviour
{
	public GameObject target;
	public bool state = true;

	void OnClick()
	{
		// Without a target, clicks do nothing; state true shows it, false hides it.
		if (target != null)
			NGUITools.SetActive(target, state);
	}
}
