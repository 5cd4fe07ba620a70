/*
 * Checks that booting fetches the level configuration, saves it as GameData.xml in the save folder
 * and moves on from the Boot scene. It also checks that a failed or bogus fetch falls back to the
 * saved copy when there is one, else to the built-in defaults.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Boot and level configuration.
public class BootTests : HostTest
{
	[Fact]
	public void BootFetchesTheConfigKeepsItAndLoadsTheNextScene()
	{
		GameHost.Boot();
		Assert.Equal(70, GamePublic.msSingleton.starsPerLevel.Count);
		// Index 10 is the entry the test calls city 2, day 1, and its city field confirms 2.
		Stars city2day1 = GamePublic.msSingleton.starsPerLevel[10];
		Assert.Equal(new[] { 2, 20, 40, 60 }, new[] { city2day1.city, city2day1.onestar, city2day1.twostar, city2day1.threestar });
		Assert.True(File.Exists(Path.Combine(dataDir, "GameData.xml")));
		Assert.NotEqual("Boot", EngineHost.activeSceneName);
	}

	[Fact]
	public void AFailedFetchUsesTheSavedCopyElseTheDefaults()
	{
		string empty = Path.Combine(dataDir, "empty-host");
		Directory.CreateDirectory(empty);
		EngineHost.urlHosts["game-config.example"] = empty;
		GameHost.Boot();
		Assert.Contains("error", log);
		// With no saved copy the defaults apply: 10 where the fetched config gives 20.
		Assert.Equal(10, GamePublic.msSingleton.starsPerLevel[10].onestar);

		string saved = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Config", "GameData.xml"))
			.Replace("<City2>\n\t\t\t<Day1><OneStar>20<", "<City2>\n\t\t\t<Day1><OneStar>33<");
		File.WriteAllText(Path.Combine(dataDir, "GameData.xml"), saved);
		GameHost.Setup(dataDir);
		EngineHost.urlHosts["game-config.example"] = empty;
		GameHost.Boot();
		Assert.Equal(33, GamePublic.msSingleton.starsPerLevel[10].onestar);

		// A portal page answered in place of the config counts as a failed fetch.
		string portal = Path.Combine(dataDir, "portal-host");
		Directory.CreateDirectory(portal);
		// The file matches the URL's last segment case-insensitively, but holds page text instead
		// of XML.
		File.WriteAllText(Path.Combine(portal, "gamedata.xml"), "Sign in to use this network");
		GameHost.Setup(dataDir);
		EngineHost.urlHosts["game-config.example"] = portal;
		GameHost.Boot();
		Assert.Equal(33, GamePublic.msSingleton.starsPerLevel[10].onestar);
		Assert.NotEqual("Boot", EngineHost.activeSceneName);
	}
}
