using System.Linq;
using UnityEngine;
using Xunit;

public class ProgressAndMenuTests : Play {
	[Fact]
	public void FirstRunWritesDefaultsAndSecondRunLoadsThem() {
		Host.Start(0);
		Host.Frame();
		Assert.Equal("t", PlayerPrefs.GetString("new"));
		Assert.Equal("1001", PlayerPrefs.GetString("id"));
		Assert.Equal("0", PlayerPrefs.GetString("upgrades"));
		Assert.Equal("0:0", PlayerPrefs.GetString("balance"));
		string[] ep1 = PlayerPrefs.GetString("ep1").Split(':');
		Assert.Equal(75, ep1.Length);
		Assert.Equal(new[] { "0", "-1" }, ep1.Distinct());
		Assert.Equal(1100, All_world.score2star_ep1[1]);
		Assert.Equal(20, Game.levelsPriceSot_L3[0]);

		Camera.main.SendMessage("MaximizeAll");
		Host.Frame();
		Application.Quit();

		Restart();
		Host.Start(0);
		Host.Frame();
		Assert.Equal("f", PlayerPrefs.GetString("new"));
		Assert.All(All_world.Ep_one_score, s => Assert.Equal(30001, s));
		Assert.Equal(new[] { 500, 500 }, CurSots.curSotaAndBoch);
		Assert.Equal(0, Game.BeeLevels[0]);
		Assert.Equal(225, CurSots.allOpenSot);
	}
}
