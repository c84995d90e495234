/*
 * Plays level one through its end screen and checks what the game keeps. The score counts unused
 * bees and the best score is stored, paid in honeycombs and written to the prefs file. The end
 * labels and star show the result, and a replay with the same score pays nothing more. Fifteen
 * three-star levels unlock the episode achievement, and a fail check with no bears left completes
 * the level instead of failing it.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class LevelEndTests : Play {
	/// <summary>
	/// Creates a child of the panel, named after the component type, so the component becomes
	/// active or inactive with the panel.
	/// </summary>
	static T Under<T>(GameObject panel) where T : Component {
		GameObject go = Make(typeof(T).Name);
		go.transform.parent = panel.transform;
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Starts at the menu, lets one frame run and presses Play, leaving level one loaded and ready
	/// to be played out.
	/// </summary>
	void PlayLevelOne() {
		Host.Start(0);
		Host.Frame();
		Program.ClickPlay();
	}

	[Fact]
	public void CompletedLevelAddsUnusedBeesRewardsTheBestScoreAndSavesIt() {
		PlayLevelOne();
		UILabel score = Under<UILabel>(Scenes.finalPanel), time = Under<UILabel>(Scenes.finalPanel);
		score.gameObject.AddComponent<EndScoreAndTimer>()._state = EndScoreAndTimer.EndState.score;
		time.gameObject.AddComponent<EndScoreAndTimer>()._state = EndScoreAndTimer.EndState.timer;
		ScoreActive star = Under<ScoreActive>(Scenes.finalPanel);
		star.star1 = true;
		star.activeObject = Make("star");
		star.activeObject.SetActive(false);
		Program.PlayLevel();
		Assert.True(Scenes.finalPanel.activeSelf);
		Assert.False(Camera.main.GetComponent<Complite>().startInterface[0].activeSelf);
		Assert.Equal(2100, All_world.curScore);
		// The finished level is expected to bring 3 honeycombs and a score of 2100. The prefs file
		// must hold "balance\t3:0" and an ep1 entry starting "2100:-1".
		Assert.Equal(3, CurSots.curSotaAndBoch[0]);
		Assert.Equal(2100, All_world.Ep_one_score[0]);
		string saved = File.ReadAllText(prefs);
		Assert.Contains("balance\t3:0", saved);
		Assert.Contains("ep1\t2100:-1", saved);
		Assert.Equal(2100, TableOfRecordController.rec_score);
		Assert.Equal("2100", score.text);
		Assert.Equal("" + Mathf.Round(All_world.levelTime), time.text);
		float levelTime = All_world.levelTime;
		// A further second of play must not change the level time once the level has ended.
		Host.Run(1);
		Assert.Equal(levelTime, All_world.levelTime);
		Host.Send(star.gameObject, "Other");
		Assert.True(star.activeObject.activeSelf);

		// A six-digit score is expected to shrink the score label's font to 50.
		All_world.curScore = 100000;
		UILabel big = Under<UILabel>(Scenes.finalPanel);
		big.gameObject.AddComponent<EndScoreAndTimer>()._state = EndScoreAndTimer.EndState.score;
		Host.Frame();
		Assert.Equal(50, big.fontSize);

		// Playing level one again to the same score must leave the balance at 3 and the prefs file
		// byte for byte as before.
		Application.LoadLevel(1);
		Host.Run(2);
		Program.PlayLevel();
		Assert.Equal(3, CurSots.curSotaAndBoch[0]);
		Assert.Equal(saved, File.ReadAllText(prefs));
	}

	[Fact]
	public void AllFortyFiveStarsOfTheEpisodeBringItsAchievement() {
		PlayLevelOne();
		// Level 0 comes from play and levels 1 to 14 are set to 9000, so fifteen levels at three
		// stars each give the 45 stars the achievement needs.
		for (int i = 1; i < 15; i++) { All_world.Ep_one_score[i] = 9000; }
		Achivment_ctrl_3 achievement = Camera.main.gameObject.AddComponent<Achivment_ctrl_3>();
		achievement.achiv = Make("episode 1 achievement");
		achievement.achiv.AddComponent<Animation>();
		achievement.achiv.SetActive(false);
		Program.PlayLevel();
		Assert.True(achievement.achiv.activeSelf);
		Assert.Single(achievement.achiv.animation.played);
	}

	[Fact]
	public void FailCheckWithNoBearsLeftCompletesTheLevel() {
		PlayLevelOne();
		Complite._curBear = 0;
		Complite.curBee = 0;
		// With no bears and no bees left, the fail check completes the level about a second later,
		// and the fail panel stays hidden.
		Camera.main.SendMessage("isfail", 1);
		Host.Run(1.1f);
		Assert.True(Complite._complite);
		Assert.False(Scenes.failPanel.activeSelf);
	}
}
