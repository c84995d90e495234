// Stand-in for NGUI, the UI package the scripts in src/ use: the label, the popup list, event
// delegates, NGUITools.SetActive and Localization, as far as src/ calls them. Nothing is drawn.
// Not NGUI's own code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
	public int fontSize = 20;
}

public class EventDelegate {
	public delegate void Callback();
	Callback callback;

	public EventDelegate(Callback callback) { this.callback = callback; }
	public static void Add(List<EventDelegate> list, Callback callback) { list.Add(new EventDelegate(callback)); }
	public static void Execute(List<EventDelegate> list) {
		foreach (EventDelegate d in list.ToArray()) { d.callback(); }
	}
}

public class UIPopupList : MonoBehaviour {
	/// <summary>The list whose onChange is running.</summary>
	public static UIPopupList current;
	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	string selected;

	/// <summary>Setting it runs onChange with current set to this list.</summary>
	public string value {
		get { return selected; }
		set {
			selected = value;
			UIPopupList before = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = before;
		}
	}
}

public static class NGUITools {
	public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
}

/// <summary>The languages are the columns after the first of the game's Localization.csv; the choice is kept in PlayerPrefs.</summary>
public static class Localization {
	public static string file = Path.Combine(AppContext.BaseDirectory, "Localization.csv");

	public static string[] knownLanguages {
		get { return File.Exists(file) ? File.ReadLines(file).First().Split(',').Skip(1).ToArray() : null; }
	}

	public static string language {
		get {
			string[] known = knownLanguages;
			return PlayerPrefs.GetString("Language", known != null && known.Length > 0 ? known[0] : "");
		}
		set { PlayerPrefs.SetString("Language", value); }
	}
}
