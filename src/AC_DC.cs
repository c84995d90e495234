/*
 * Drives a clickable menu element that hides one object, shows another and can load a scene.
 * Non-buttons do this straight away on mouse-up, while buttons do it after their press and release
 * animations. IsClickUp and Mass2 share the same hide, show and load steps, and only IsClickUp
 * first checks an unlock threshold. Mass chains _on, AnimEnd2, _end and Mass2, and each step waits
 * for the length of its clip through Invoke. The scene comes from _state: the index in
 * LevelRestart._levelN, the index after it, or levelName or levelN.
 */
using UnityEngine;

public class AC_DC : MonoBehaviour {
	
	public GameObject _old;
	public GameObject _new;
	public bool _isButton;
	
	public AnimationClip _on;
	public AnimationClip _end;
	
	//Для перехода по уровням
	public int firstMenu;
	
	public enum LevelState {thislevel, nextlevel, other, noneLevel}
	public LevelState _state;
	
	public int levelN;//Нужный уровень
	public string levelName;
	//Проверка на ключоту до уровня
	public int curEpisode;
	public GameObject needSotText;	
	
	void Start () {
		// Makes sure an AudioSource exists for the click sound that OnMouseDown plays through
		// audio.
		if (!GetComponent("AudioSource")) {
		gameObject.AddComponent("AudioSource");
		}
	}
	
	void OnMouseDown () {
		if (_isButton) {//Если кнопка
			if (_on != null) {
				animation.Play(_on.name);
			}
		audio.PlayOneShot(Lib._buttonClick[Random.Range(0, Lib._buttonClick.Length)]);
		}
	}

	void OnMouseUp () {
		if (!_isButton) {
			IsClickUp();
		}
	}
	
	/// <summary>
	/// Waits for the _end clip to finish before switching screens; without _end, or on a
	/// non-button, nothing happens.
	/// </summary>
	void Anim2 () {
		if (_isButton && _end != null) {
			animation.Play(_end.name);
			//Метод для исходного события клика
			Invoke("IsClickUp", _end.length);
		}
	}
	//Метод для перехода по экранам
	void IsClickUp () {		
		// Blocks the switch and shows needSotText when fewer than curEpisode * 30 are open, so
		// curEpisode 2 needs 60; curEpisode 0 skips the check.
		if (curEpisode != 0 && CurSots.allOpenSot < curEpisode * 30 ) {
				needSotText.SetActive(true);
				return;
			}
		if (_old != null) {
			_old.SetActive(false);
		}
		if (_new != null) {
			_new.SetActive(true);
		}
		if (_state != LevelState.noneLevel) {
			// A levelN of 0 writes firstMenu into MenuVibor.allow for every loading state, not
			// only for other, before the load.
			if (levelN == 0) {
				MenuVibor.allow = firstMenu;
			}
			if (_state == LevelState.thislevel) {
				Application.LoadLevel(LevelRestart._levelN);
			} else
			if (_state == LevelState.nextlevel) {
				Application.LoadLevel(LevelRestart._levelN + 1);
			} else
			if (_state == LevelState.other) {
				// A non-empty levelName takes precedence over the index levelN.
				if (levelName.Length == 0) {
					Application.LoadLevel(levelN);
				} else {
					Application.LoadLevel(levelName);
				}
			}
		}
	}
	void Mass () {
		if (_isButton) {//Если кнопка	
			if (_on != null) {
				animation.Play(_on.name);
				// Delays the next stage by the clip length so the press animation plays out; a
				// missing clip skips the wait.
				Invoke("AnimEnd2", _on.length);
			} else {
				AnimEnd2();
			}
			audio.PlayOneShot(Lib._buttonClick[Random.Range(0, Lib._buttonClick.Length)]);
		}
	}
	void AnimEnd2 () {
		if (_end != null) {
			animation.Play(_end.name);
			Invoke("Mass2", _end.length);
		} else {
			Mass2();
		}
	}
	void Mass2 () {
		if (_old != null) {
			_old.SetActive(false);
		}
		if (_new != null) {
			_new.SetActive(true);
		}
		if (_state != LevelState.noneLevel) {
			if (levelN == 0) {
				MenuVibor.allow = firstMenu;
			}
			if (_state == LevelState.thislevel) {
				Application.LoadLevel(LevelRestart._levelN);
			} else
			if (_state == LevelState.nextlevel) {
				Application.LoadLevel(LevelRestart._levelN + 1);
			} else
			if (_state == LevelState.other) {
				if (levelName.Length == 0) {
					Application.LoadLevel(levelN);
				} else {
					Application.LoadLevel(levelName);
				}
			}
		}
	}
}
