	/*
	 * Holds one mission's texts, reward amount and kind, progress cap and collect and complete
	 * flags. Creating one with isCollect set immediately unlocks that id's achievement through
	 * GameAchievements.instance.
	 */
	using UnityEngine;
	using System;

    public class MissionObject {		
	
		public float secondsTime;
		public String nameMisstion;
		public String desMission;
		/// <summary>
		/// Stored as text but parsed with int.Parse when collected, so it must be a whole number.
		/// </summary>
		public String numberCoinReward;
		public String path;

		public bool isCoin;

		public bool isComplete;
		public bool isCollect;

		public int id;
		public float max;
	
		public MissionObject(float max, int id, String nameMission, String desMission, String path, String numberCoinReward,
		                     bool isCoin, bool isCollect, bool isComplete) {
			this.id = id;
			this.nameMisstion = nameMission;
			this.desMission = desMission;
			this.numberCoinReward = numberCoinReward;
			this.isCoin = isCoin;
			this.isComplete = isComplete;
			this.isCollect = isCollect;
			this.path = path;
			this.max = max;

			if(isCollect){
				GameAchievements.instance.UnlockAchievements(id);
			}
		}
	
	}
