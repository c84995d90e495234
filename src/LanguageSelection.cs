using UnityEngine;

/// <summary>
/// Attach this script to a sibling UIPopupList in order for it to be populated with
/// the list of languages available from the Localization class.
/// </summary>

[RequireComponent(typeof(UIPopupList))]
[AddComponentMenu("NGUI/Interaction/Language Selection")]
public class LanguageSelection : MonoBehaviour
{
	UIPopupList mList;

	void Start ()
	{
		mList = GetComponent<UIPopupList>();

		// With no known languages, the list keeps its existing items and value, but the change
		// handler is still attached.
		if (Localization.knownLanguages != null)
		{
			mList.items.Clear();
			for (int i = 0, imax = Localization.knownLanguages.Length; i < imax; ++i)
				mList.items.Add(Localization.knownLanguages[i]);
			mList.value = Localization.language;
		}
		EventDelegate.Add(mList.onChange, OnChange);
	}

	/// <summary>
	/// Runs on each popup selection change.
	/// </summary>
	void OnChange () { Localization.language = UIPopupList.current.value; }
}
