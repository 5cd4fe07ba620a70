// Scene 0 "Boot": the objects that start the game and live on (GamePublic, IAPController, ApplovinDelegate),
// and XmlReader, which fetches the level configuration and then loads the next scene by build index.
using UnityEngine;

static class BootScene
{
	public static void Build()
	{
		GameObject gp = HostBuild.Obj("GamePublic");
		gp.AddComponent<AudioSource>();
		GamePublic g = gp.AddComponent<GamePublic>();
		g.soundGemsCollectClip = Resources.Load("Sound/collect_gems", typeof(AudioClip)) as AudioClip;
		g.AndroidLeaderboardID = "leaderboard_xp";
		g.iOSLeaderboardID = "leaderboard_xp";

		HostBuild.Obj<XmlReader>("XmlReader");
		HostBuild.Obj<IAPController>("IAPController");
		// The AppLovin SDK sends its events to the object named "Applovin": rewards (ApplovinDelegate) and
		// interstitials (ApplovinEvent) are handled on it in every scene.
		GameObject applovin = HostBuild.Obj("Applovin");
		applovin.AddComponent<ApplovinDelegate>();
		applovin.AddComponent<ApplovinEvent>();
	}
}
