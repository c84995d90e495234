/*
 * Checks the menu screens that show progress: comb counts and episode locks on the map, and the
 * episode buttons that scroll four at a time. It also checks the level score table, achievements
 * and the art gallery. A language popup and a script that sums random numbers are covered too.
 * Most facts first write level scores into All_world.Ep_one_score, then reload the menu scene so
 * its scripts count from those scores when they start.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MapAndGalleryTests : Play {
	/// <summary>
	/// Arguments come in pairs of level index and score. After writing them, scene 0 is reloaded
	/// and two frames run so the menu reads the new scores.
	/// </summary>
	void MenuWith(params int[] levelAndScore) {
		Host.Start(0);
		Host.Frame();
		for (int i = 0; i < levelAndScore.Length; i += 2) { All_world.Ep_one_score[levelAndScore[i]] = levelAndScore[i + 1]; }
		Application.LoadLevel(0);
		Host.Frame(2);
	}

	static string Text(GameObject go) { return go.GetComponent<TextMesh>().text; }

	[Fact]
	public void EpisodeMapCountsCombsAgainstTheStarThresholds() {
		// Level 0 at 1500 earns two combs and level 1 at 3000 earns three, giving "5/45" and a
		// 4500 total for the first episode. Level 15 at 50 earns one comb in the second episode,
		// while the -1 at level 16 adds no comb and no score. That makes 6 open combs in all.
		MenuWith(0, 1500, 1, 3000, 15, 50, 16, -1);
		CurSots sots = Scenes.sots;
		Assert.True(sots.sota1[0].activeSelf && sots.sota2[0].activeSelf);
		Assert.False(sots.sota3[0].activeSelf);
		Assert.True(sots.sota3[1].activeSelf);
		Assert.False(sots.sota1[2].activeSelf);
		Assert.Equal(new[] { "5/45", "1/45", "0/45" }, sots.cursotsinep.Take(3).Select(Text));
		Assert.Equal(new[] { "4500", "50", "0" }, sots.curAllscoreinEp.Take(3).Select(Text));
		Assert.Equal(6, CurSots.allOpenSot);
		Assert.All(sots.episodeSprite, s => Assert.Equal(Color.grey, s.color));
	}

	[Fact]
	public void EpisodesOpenAtThirtyCombsEach() {
		// Ten levels at 9000 give 30 combs and level 20 at 50 gives one, for 31. At that count the
		// first episode sprite is white and the second stays grey.
		MenuWith(Enumerable.Range(0, 10).SelectMany(level => new[] { level, 9000 }).Concat(new[] { 20, 50 }).ToArray());
		Assert.Equal(31, CurSots.allOpenSot);
		Assert.Equal(Color.white, Scenes.sots.episodeSprite[0].color);
		Assert.Equal(Color.grey, Scenes.sots.episodeSprite[1].color);
	}

	static EpisodesController Scroller(Transform[] buttons, EpisodesController.Direct direct) {
		GameObject go = Make("scroll");
		go.AddComponent<Animation>();
		EpisodesController scroll = go.AddComponent<EpisodesController>();
		scroll.button = buttons;
		scroll.direct = direct;
		// One short clip serves for both press animations, so each Step wait outlasts it.
		scroll._animUp = scroll._animDown = new AnimationClip("press", 0.1f);
		return scroll;
	}

	/// <summary>A row of episode buttons 3 apart, the first four shown.</summary>
	static Transform[] Row(int count) {
		Transform[] buttons = Enumerable.Range(0, count).Select(i => Make("episode" + i, 3 * i).transform).ToArray();
		foreach (Transform button in buttons.Skip(4)) { button.gameObject.SetActive(false); }
		return buttons;
	}

	/// <summary>
	/// Each click is followed by 0.3 s, longer than the 0.1 s press clip, so every step finishes
	/// before the next begins.
	/// </summary>
	static void Step(EpisodesController scroll, int times) {
		for (int i = 0; i < times; i++) {
			Host.Click(scroll.gameObject);
			Host.Run(0.3f);
		}
	}

	[Fact]
	public void EpisodeButtonsScrollOneStepAtATimeFourShown() {
		MenuWith();
		Transform[] buttons = Row(5);
		EpisodesController right = Scroller(buttons, EpisodesController.Direct.right), left = Scroller(buttons, EpisodesController.Direct.left);
		Host.Frame();
		// With five buttons, the second right step finds no hidden button left and is not counted:
		// clickCount stays 1. Buttons 1 to 4 are shown and shifted one slot left, to x = 0, 3, 6,
		// 9.
		Step(right, 2);
		Assert.Equal(1, EpisodesController.clickCount);
		Assert.Equal(new[] { false, true, true, true, true }, buttons.Select(b => b.gameObject.activeSelf));
		Assert.Equal(new[] { 0f, 3, 6, 9 }, buttons.Skip(1).Select(b => b.position.x));
		Step(left, 2);
		Assert.Equal(0, EpisodesController.clickCount);
		Assert.Equal(new[] { true, true, true, true, false }, buttons.Select(b => b.gameObject.activeSelf));
		Assert.Equal(new[] { 0f, 3, 6, 9 }, buttons.Take(4).Select(b => b.position.x));

		// With six buttons, two right steps show buttons 2 to 5. One left step brings back buttons
		// 1 to 4 and hides the last, leaving clickCount at 1.
		Transform[] six = Row(6);
		right = Scroller(six, EpisodesController.Direct.right);
		left = Scroller(six, EpisodesController.Direct.left);
		Host.Frame();
		Step(right, 2);
		Assert.Equal(new[] { 0f, 3, 6, 9 }, six.Skip(2).Select(b => b.position.x));
		Step(left, 1);
		Assert.Equal(1, EpisodesController.clickCount);
		Assert.Equal(new[] { false, true, true, true, true, false }, six.Select(b => b.gameObject.activeSelf));
		Assert.Equal(new[] { 0f, 3, 6, 9 }, six.Skip(1).Take(4).Select(b => b.position.x));
	}

	[Fact]
	public void LevelTableAndAchievementsShowWhatWasEarned() {
		MenuWith(0, 2100);
		Game.BeeLevels[0] = 3;
		CurSots._cursotInEp[0] = 45;
		GUIText[] rows = new GUIText[2];
		for (int i = 0; i < 2; i++) {
			GameObject row = Make("row");
			rows[i] = row.AddComponent<GUIText>();
			row.AddComponent<TableScore>().level = i;
		}
		Achiv_controller achievements = Make("achievements").AddComponent<Achiv_controller>();
		achievements._sprite = Enumerable.Range(0, 14).Select(i => Make("a").AddComponent<SpriteRenderer>()).ToArray();
		achievements._sprite2 = Enumerable.Range(0, 14).Select(i => Make("b").AddComponent<SpriteRenderer>()).ToArray();
		Host.Frame();
		// A played level shows its number and score ("1. 2100"); a level with no score shows only
		// its number.
		Assert.Equal("1. 2100", rows[0].text);
		Assert.Equal("2. ", rows[1].text);
		// Of the 14 first achievement sprites, the ones at 0 and 8 are expected white. The last
		// second sprite stays grey.
		Assert.Equal(new[] { 0, 8 }, Enumerable.Range(0, 14).Where(i => achievements._sprite[i].color == Color.white));
		Assert.Equal(Color.grey, achievements._sprite2[13].color);
	}

	[Fact]
	public void GalleryStepsThroughTheArtAndGoesBackToTheMenuPageOne() {
		MenuWith();
		ddGUI gallery = Make("gallery").AddComponent<ddGUI>();
		gallery._textur = new[] { Make("art1"), Make("art2") };
		gallery._textur[1].SetActive(false);
		gallery.leftButton = gallery.rightButton = gallery.exitButton = gallery.gameObject;
		gallery.gameObject.AddComponent<Animation>();
		gallery._anim = new AnimationClip("press", 0.2f);
		Host.Frame();
		// Opening the gallery is expected to set the camera's orthographic size to 7.3.
		Assert.Equal(7.3f, Camera.main.orthographicSize, 3);
		// With two pictures, the second "next" stays on the last picture and the second "after"
		// stays on the first; curart is clamped at both ends.
		for (int i = 0; i < 2; i++) { gallery.SendMessage("next"); }
		Assert.Equal(1, gallery.curart);
		Assert.False(gallery._textur[0].activeSelf);
		for (int i = 0; i < 2; i++) { gallery.SendMessage("after"); }
		Assert.Equal(0, gallery.curart);
		Assert.True(gallery._textur[0].activeSelf);
		// Going back to the menu resets MenuVibor.allow to 0, and after 0.3 s the gallery object
		// has been destroyed.
		MenuVibor.allow = 2;
		gallery.SendMessage("goMainMenu");
		Host.Run(0.3f);
		Assert.Equal(0, MenuVibor.allow);
		Assert.True(gallery == null);
	}

	[Fact]
	public void LanguagePopupListsTheKnownLanguagesAndSetsTheChoice() {
		GameObject go = Make("language");
		UIPopupList popup = go.AddComponent<UIPopupList>();
		go.AddComponent<LanguageSelection>();
		Host.Frame();
		// The popup lists the two languages and starts on English; choosing Russian sets
		// Localization.language.
		Assert.Equal(new[] { "English", "Russian" }, popup.items);
		Assert.Equal("English", popup.value);
		popup.value = "Russian";
		Assert.Equal("Russian", Localization.language);
	}

	[Fact]
	public void OtherScrPrintsTheSumOfTheAbsoluteValues() {
		OtherScr other = Make("other").AddComponent<OtherScr>();
		Host.Frame();
		// Each number is expected in -100 to 99, and the logged value is the sum of their absolute
		// values.
		Assert.All(other._chisla, n => Assert.InRange(n, -100, 99));
		Assert.Equal(other._chisla.Sum(n => System.Math.Abs(n)), other._summ);
		Assert.Equal("" + other._summ, Debug.logs.Last());
	}
}
