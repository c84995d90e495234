// The example: the host's part for one run of the game on the engine stand-in. It loads the menu,
// plays level 1 as a player would (the play button, the queen dragged on her plant and dropped, the
// bee sent into the block and the bear) and prints what the scripts computed. Run it twice: the
// second run loads the progress that the first one saved.
using System;
using System.IO;
using UnityEngine;

public static class Program {
	public static void Until(Func<bool> done, float seconds) {
		for (float t = 0; t < seconds && !done(); t += Host.step) { Host.Frame(); }
	}

	/// <summary>From the menu: clicks play, and its animation event follows the press clip.</summary>
	public static void ClickPlay() {
		Host.Click(Scenes.play);
		Host.Run(0.3f);
		Host.Send(Scenes.play, "Anim2");
		Until(() => Application.loadedLevel == 1, 2);
		Host.Frame();
		Host.WaitForWeb();
		Host.Run(2);
	}

	/// <summary>In level 1: drags the queen on her plant, drops her on the bee and sends the bee into the block and the bear.</summary>
	public static void PlayLevel() {
		Host.Press(100, 300);
		Host.Send(Scenes.plant, "OnMouseDown");
		for (int i = 0; i < 20; i++) {
			Host.MouseAt(100, 300 + 4 * i);
			Host.Frame();
			Host.Send(Scenes.plant, "OnMouseDrag");
		}
		Host.Release();
		Host.Send(Scenes.plant, "OnMouseUp");
		Host.Frame();
		Host.Collide(Scenes.bees[0], Scenes.queen, new Vector2(0, 6));
		Host.Run(0.5f);
		Scenes.bees[0].transform.position = Scenes.block.transform.position;
		Host.Collide(Scenes.bees[0], Scenes.block, new Vector2(10, 0));
		Host.Run(0.3f);
		Scenes.bees[0].transform.position = Scenes.bear.transform.position;
		Host.Collide(Scenes.bees[0], Scenes.bear, new Vector2(12, 0));
		Until(() => Scenes.finalPanel.activeSelf, 10);
		Host.Frame();
		Host.WaitForWeb();
		Host.Frame();
	}

	public static void Main() {
		string prefs = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";
		Host.Restart(prefs);
		Scenes.Register();
		Host.Start(0);
		Host.Frame();
		Console.WriteLine("== Launch: new \"" + PlayerPrefs.GetString("new") + "\", level 1 best " + All_world.Ep_one_score[0]
			+ ", honeycombs " + CurSots.curSotaAndBoch[0] + ", barrels " + CurSots.curSotaAndBoch[1]
			+ ", honeycombs shown " + CurSots.allOpenSot);
		ClickPlay();
		Console.WriteLine("== Level " + Application.loadedLevel + ": record fetched " + TableOfRecordController.rec_u_id + ":" + TableOfRecordController.rec_score);
		PlayLevel();
		Console.WriteLine("== Level complete: " + Scenes.finalPanel.activeSelf + ", score " + All_world.curScore
			+ ", honeycombs " + CurSots.curSotaAndBoch[0] + ", level 1 best " + All_world.Ep_one_score[0]
			+ ", record " + TableOfRecordController.rec_score);
		Application.Quit();
		Console.WriteLine("== Saved PlayerPrefs (the game quit as the player leaves it):");
		Console.WriteLine(File.ReadAllText(prefs));
	}
}
