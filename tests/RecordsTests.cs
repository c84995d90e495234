/*
 * Checks the online record exchange and the record table pager. Records are reached through the
 * http_proxy set in Play, so with no server the level must still start and log its fixed message
 * without an exception. With RecordsServer listening on that port, a new record is posted and read
 * back on the next run. The pager moves between tables and stops at either end.
 */
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using Xunit;

public class RecordsTests : Play {
	[Fact]
	public void LevelFetchesTheRecordAndSendsTheOneThatBeatsIt() {
		Host.Start(0);
		Host.Frame();
		Program.ClickPlay();
		Assert.Contains("Жизнь боль!", Debug.logs);
		Assert.DoesNotContain(Debug.logs, l => l.StartsWith("Exception"));

		Restart();
		// The server listens on the proxy port, so the game's requests reach it; StopAsync runs in
		// finally so a failed assertion does not leave the port bound.
		WebApplication server = RecordsServer.Build(new[] { "--urls", "http://127.0.0.1:" + recordsPort });
		server.StartAsync().Wait();
		try {
			Host.Start(0);
			Host.Frame();
			Program.ClickPlay();
			// A fresh server has no record yet, so it reports a score of 0. Beating that posts the
			// new score and logs "ok".
			Assert.Equal(0, TableOfRecordController.rec_score);
			Program.PlayLevel();
			Assert.Contains("ok", Debug.logs);

			Restart();
			Host.Start(0);
			Host.Frame();
			Program.ClickPlay();
			// The next run reads back the record that was just sent: user 111, score 2100.
			Assert.Equal(111, TableOfRecordController.rec_u_id);
			Assert.Equal(2100, TableOfRecordController.rec_score);
		}
		finally { server.StopAsync().Wait(); }
	}

	[Fact]
	public void RecordTablesPageRightAndLeftAndStopAtTheEnds() {
		GameObject[] tables = { Make("t1"), Make("t2") };
		tables[1].SetActive(false);
		RecordControl right = Pager(tables, RecordControl.DirectSt.right), left = Pager(tables, RecordControl.DirectSt.left);
		Host.Frame();
		// The second click to each side must change nothing, as there is no table past either end.
		for (int i = 0; i < 2; i++) {
			Host.Click(right.gameObject);
			Host.Run(0.5f);
			Assert.False(tables[0].activeSelf);
			Assert.True(tables[1].activeSelf);
		}
		for (int i = 0; i < 2; i++) {
			Host.Click(left.gameObject);
			Host.Run(0.5f);
			Assert.True(tables[0].activeSelf);
			Assert.False(tables[1].activeSelf);
		}
	}

	static RecordControl Pager(GameObject[] tables, RecordControl.DirectSt direction) {
		GameObject go = Make("pager");
		go.AddComponent<Animation>();
		RecordControl pager = go.AddComponent<RecordControl>();
		pager._dirSt = direction;
		pager.table = tables;
		pager._animUp = new AnimationClip("up", 0.1f);
		pager._animDown = new AnimationClip("down", 0.1f);
		return pager;
	}
}
