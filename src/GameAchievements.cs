using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Reports a mission's achievement to the game services once per run, however often it is asked.
/// </summary>
public class GameAchievements {

	public static GameAchievements instance = new GameAchievements();

	HashSet<int> unlocked = new HashSet<int>();

	public void UnlockAchievements(int missionId) {
		if (unlocked.Add(missionId)) {
			SA_Singleton<UM_GameServiceManager>.Instance.UnlockAchievement("mission_" + missionId);
		}
	}
}
