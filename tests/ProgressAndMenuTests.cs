/*
 * Covers saving and loading progress through PlayerPrefs and the prefs file, and the menu buttons
 * that switch screens or load scenes. The first run writes defaults and a later run loads them,
 * while holding N wipes progress and reloads the menu. Animated buttons switch pages once their
 * clips end, and scene buttons load by name, by index or the next level. An episode gate needs
 * enough combs, and small buttons quit, play a movie, show text or hide objects. Restart gives a
 * second run of the game on the same prefs file.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ProgressAndMenuTests : Play {
	void Menu() {
		Host.Start(0);
		Host.Frame();
	}

	/// <summary>
	/// Gives a button the Animation and AudioSource that its press clips and click sound are played
	/// on.
	/// </summary>
	static T Button<T>(string name = "button") where T : Component {
		GameObject go = Make(name);
		go.AddComponent<Animation>();
		go.AddComponent<AudioSource>();
		return go.AddComponent<T>();
	}

	[Fact]
	public void FirstRunWritesDefaultsAndSecondRunLoadsThem() {
		Menu();
		Assert.Equal("t", PlayerPrefs.GetString("new"));
		Assert.Equal("1001", PlayerPrefs.GetString("id"));
		Assert.Equal("0", PlayerPrefs.GetString("upgrades"));
		Assert.Equal("0:0", PlayerPrefs.GetString("balance"));
		string[] ep1 = PlayerPrefs.GetString("ep1").Split(':');
		// ep1 holds 75 entries, each "0" or "-1", one per level of the three episodes.
		Assert.Equal(75, ep1.Length);
		Assert.Equal(new[] { "0", "-1" }, ep1.Distinct());
		Assert.Equal(1100, All_world.score2star_ep1[1]);
		Assert.Equal(20, Game.levelsPriceSot_L3[0]);

		// MaximizeAll and a quit write full progress, so the run after Restart must load 30001 for
		// every level, 500 combs and 80 barrels. All 225 combs (75 levels * 3) are then open.
		Camera.main.SendMessage("MaximizeAll");
		Host.Frame();
		Application.Quit();

		Restart();
		Menu();
		Assert.Equal("f", PlayerPrefs.GetString("new"));
		Assert.All(All_world.Ep_one_score, s => Assert.Equal(30001, s));
		Assert.Equal(new[] { 500, 80 }, CurSots.curSotaAndBoch);
		Assert.Equal(0, Game.BeeLevels[0]);
		Assert.Equal(225, CurSots.allOpenSot);
	}

	[Fact]
	public void ProgressWithNothingSavedStartsFromTheDefaults() {
		// With nothing saved, the saver must start without logging anything and write the default
		// balance "0:0".
		Host.Build(() => Make("saver").AddComponent<ProgressSaver>());
		Host.Frame();
		Assert.Empty(Debug.logs);
		Assert.Equal("0:0", PlayerPrefs.GetString("balance"));
	}

	[Fact]
	public void HoldingNWipesAndSavesProgressAndReloadsTheMenu() {
		Menu();
		Game.BeeLevels[2] = 3;
		All_world.Ep_one_score[4] = 5000;
		GameObject oldPage = Scenes.pages.old;
		Host.Key("n", true);
		Host.Frame();
		// The ternary uses Unity's bool conversion, which is false for a destroyed object, so a
		// destroyed page reaches Assert.Null as a real null.
		Assert.Null(oldPage ? oldPage : null);
		string saved = File.ReadAllText(prefs);
		// Both lists are saved as zeros, and the wiped level score reads -1 again.
		Assert.Contains("upgrades\t0:0:0:0:0:0:0:0:0", saved);
		Assert.Contains("ep1\t0:0:0:0:0:0", saved);
		Assert.Equal(-1, All_world.Ep_one_score[4]);
	}

	[Fact]
	public void PressAnimationEventAndMassChainSwitchScreensAfterTheirClips() {
		Menu();
		AC_DC button = Button<AC_DC>();
		button._isButton = true;
		button._on = new AnimationClip("on", 0.2f);
		button._end = new AnimationClip("end", 0.4f);
		button._old = Make("old");
		button._new = Make("new");
		button._new.SetActive(false);
		button._state = AC_DC.LevelState.noneLevel;
		Host.Frame();
		// A click plays the "click" sound; the Anim2 event then plays "on" and "end".
		Host.Click(button.gameObject);
		Assert.Equal("click", button.audio.played.Single().name);
		Host.Send(button.gameObject, "Anim2");
		Assert.Equal(new[] { "on", "end" }, button.animation.played);
		// The pages are still unchanged 0.3 s later and have switched by 0.5 s, once the clips are
		// done.
		Host.Run(0.3f);
		Assert.True(button._old.activeSelf);
		Host.Run(0.2f);
		Assert.False(button._old.activeSelf);
		Assert.True(button._new.activeSelf);

		button._old.SetActive(true);
		button._new.SetActive(false);
		MessageScr message = Make("message").AddComponent<MessageScr>();
		message.recipient = button.gameObject;
		message.message = "Mass";
		// Clicking the MessageScr sends "Mass" to the button, which runs the same on-then-end
		// chain and switch.
		Host.Click(message.gameObject);
		Host.Run(0.5f);
		Assert.Equal(new[] { "on", "end", "on", "end" }, button.animation.played);
		Assert.True(button._old.activeSelf);
		Host.Run(0.2f);
		Assert.False(button._old.activeSelf);
		Assert.True(button._new.activeSelf);

		button._old.SetActive(true);
		// With no "on" clip the chain still completes, and the page switches within 0.5 s.
		button._on = null;
		Host.Send(button.gameObject, "Mass");
		Host.Run(0.5f);
		Assert.False(button._old.activeSelf);
	}

	/// <summary>
	/// Makes a scene button with the given target, clicks it after a frame and runs two frames so
	/// the new scene has started.
	/// </summary>
	static void Load(AC_DC.LevelState state, int levelN = 0, string levelName = "", int firstMenu = 0) {
		AC_DC button = Button<AC_DC>();
		button._state = state;
		button.levelN = levelN;
		button.levelName = levelName;
		button.firstMenu = firstMenu;
		Host.Frame();
		Host.Click(button.gameObject);
		Host.Frame(2);
	}

	[Fact]
	public void ButtonsLoadTheirSceneAndTheMenuOpensTheStoredPage() {
		Host.Register(2, "Level2", Scenes.Level);
		Menu();
		// A name takes precedence over levelN here, so "Level1" loads scene 1. thislevel reloads
		// it, giving a new bear object, and nextlevel moves on to scene 2.
		Load(AC_DC.LevelState.other, 5, "Level1");
		Assert.Equal(1, Application.loadedLevel);
		GameObject bear = Scenes.bear;
		Load(AC_DC.LevelState.thislevel, 5);
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(bear != Scenes.bear);
		Load(AC_DC.LevelState.nextlevel, 5);
		Assert.Equal(2, Application.loadedLevel);
		// Going to the menu with firstMenu 2 must hide the old page and show _new[1].
		Load(AC_DC.LevelState.other, 0, "", 2);
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(Scenes.pages.old.activeSelf);
		Assert.True(Scenes.pages._new[1].activeSelf);
		// A level number with no scene behind it logs an error and leaves the menu loaded.
		Load(AC_DC.LevelState.other, 7);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Contains(Debug.logs, l => l.StartsWith("Error: Level 7"));
	}

	[Fact]
	public void EpisodeGateShowsTheHintAndSwitchesNothingBelowThirtyCombsAnEpisode() {
		Menu();
		AC_DC button = Button<AC_DC>();
		button.curEpisode = 2;
		button._old = Make("old");
		button.needSotText = Make("hint");
		button.needSotText.SetActive(false);
		// Episode 2 needs 60 open combs: at 59 only the hint appears and the old page stays; at 60
		// the page switches.
		CurSots.allOpenSot = 59;
		Host.Click(button.gameObject);
		Assert.True(button.needSotText.activeSelf);
		Assert.True(button._old.activeSelf);
		CurSots.allOpenSot = 60;
		Host.Click(button.gameObject);
		Assert.False(button._old.activeSelf);
	}

	[Fact]
	public void SmallMenuButtonsDoWhatTheySay() {
		Menu();
		ExitGame exit = Button<ExitGame>();
		exit.animUp = new AnimationClip("up", 0.2f);
		exit.animDown = new AnimationClip("down", 0.2f);
		moviePlay movie = Button<moviePlay>();
		movie._up = movie._down = exit.animUp;
		ButtonNew news = Button<ButtonNew>();
		news._animUp = news._animDown = news.nextAnim = exit.animUp;
		news.targetui = Make("label");
		UILabel label = news.targetui.AddComponent<UILabel>();
		news.targetanim = news.gameObject;
		news._message = new[] { "Buzz!" };
		otherkeyOff keyOff = Make("intro").AddComponent<otherkeyOff>();
		keyOff._old = Make("splash");
		UIButtonActivate activate = Make("activate").AddComponent<UIButtonActivate>();
		activate.target = Make("target");
		activate.state = false;
		Ammo ammo = Make("ammo").AddComponent<Ammo>();
		Host.Frame();
		// Holding space hides the splash object.
		Host.Key("space", true);
		Host.Frame();
		Assert.False(keyOff._old.activeSelf);

		// Exit quits between 0.3 and 0.5 s after the click, once the press clips have played.
		Host.Click(exit.gameObject);
		Host.Run(0.3f);
		Assert.False(Application.quit);
		Host.Run(0.2f);
		Assert.True(Application.quit);
		Host.Click(movie.gameObject);
		Assert.Equal("Introduction_VIDEO_READY.mp4", Handheld.movie);
		Host.Click(news.gameObject);
		Assert.Equal("Buzz!", label.text);
		Host.Send(activate.gameObject, "OnClick");
		Assert.False(activate.target.activeSelf);
		Host.Click(ammo.gameObject);
		Assert.False(ammo.gameObject.activeSelf);
	}
}
