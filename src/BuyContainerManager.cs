/*
 * Drives the coin, gem, XP and mission counters of a status bar. updateXP totals the stars,
 * submits leaderboard scores and refreshes through updateContent. updateContent maps stars to an
 * XP level, fills the progress slider and saves that level as total_level. Update polls GamePublic
 * command flags each frame and reruns the matching refresh, which clears its flag, so each request
 * is served once. Coin and gem labels can also be set directly, or, for gems, counted up by a
 * short coroutine.
 */
using UnityEngine;
using System.Collections;

public class BuyContainerManager : MonoBehaviour {

	public MissionDoneAnimation bgMission;
	public UILabel coinsLabel;
	public UILabel gemsLabel;
	public UILabel xpLevel;
	public UILabel xpPoints;
	public UILabel missionDone;
	private int levelUp;
	public long totalStarAllLevel;
	private long maxXPInLevel;
	private long currentStartXP;
	public GameObject processbar;
	public GameObject tick;
	
	/// <summary>
	/// Last shown values, used as the starting points of the counting animations.
	/// </summary>
	private int Coins;
	private int Gems;
	
	[Header("Prefab/mission")]
	public GameObject mission;

	private int result;

	void Start () {
		updateXP();
	}

	/// <summary>
	/// Opens the mission panel prefab as a child of the main UI panel, drawn at depth 18 and scaled
	/// to 90 percent.
	/// </summary>
	public void clickTick () {
		GamePublic.soundClick();
		GameObject missionPanel = (GameObject)Instantiate(mission,Vector3.zero,Quaternion.identity);
		GameObject panel = GameObject.Find("UI Root/Camera/Panel");
		missionPanel.GetComponent<UIPanel>().depth = 18;
		missionPanel.transform.parent = panel.transform;
		missionPanel.SetActive(true);
		missionPanel.transform.localScale = new Vector3(0.9f, 0.9f,1f);
		missionPanel.transform.localPosition = new Vector3(0f,0f);
	}
	
	public void updateXP() {
        // Stars from XP upgrades plus the stars of profile 0 make up the XP total.
        totalStarAllLevel = GamePublic.getNumberCount(Constants.NUMBER_POINT_XP_UPGRADE) + GamePublic.getStarsByProfile(0);
		long gems = GamePublic.getGems();
        long level = GamePublic.getNumberCount("total_level");
        Debug.Log("level in game " + level);
        // Submits the stored total_level, which updateContent below rewrites afterwards.
        SA_Singleton<UM_GameServiceManager>.Instance.SubmitScore("XpPoints", level);
        SA_Singleton<UM_GameServiceManager>.Instance.SubmitScore("TotalGems", gems);
        levelUpXP();
	    updateContent();
	    if (GamePublic.command_update_xp) {
			GamePublic.command_update_xp = false;
		}
	}

	/// <summary>
	/// Each level needs 3 more stars than the one before, starting at 6, so the thresholds are 6,
	/// 15, 27 and so on. For 20 stars this gives level 3 with progress 20 - 15 = 5 of 12. From 195
	/// stars no branch matches, so it returns 0 and leaves both progress fields as they were.
	/// </summary>
	public long levelUpXP () {
		long res = 0;
		if (totalStarAllLevel < 6) {
			currentStartXP = totalStarAllLevel;
			maxXPInLevel = 6;
			res = 1;
		} else if (totalStarAllLevel < 15) {
			currentStartXP = totalStarAllLevel - 6;
			maxXPInLevel = 9;
			res = 2;
		} else if (totalStarAllLevel < 27) {
			currentStartXP = totalStarAllLevel - 15;
			maxXPInLevel = 12;
			res = 3;
		} else if (totalStarAllLevel < 42) {
			currentStartXP = totalStarAllLevel - 27;
			maxXPInLevel = 15;
			res = 4;
		} else if (totalStarAllLevel < 60) {
			currentStartXP = totalStarAllLevel - 42;
			maxXPInLevel = 18;
			res = 5;
		} else if (totalStarAllLevel < 81) {
			currentStartXP = totalStarAllLevel - 60;
			maxXPInLevel = 21;
			res = 6;
		} else if (totalStarAllLevel < 105) {
			currentStartXP = totalStarAllLevel - 81;
			maxXPInLevel = 24;
			res = 7;
		} else if (totalStarAllLevel < 132) {
			currentStartXP = totalStarAllLevel - 105;
			maxXPInLevel = 27;
			res = 8;
		} else if (totalStarAllLevel < 162) {
			currentStartXP = totalStarAllLevel - 132;
			maxXPInLevel = 30;
			res = 9;
		} else if (totalStarAllLevel < 195) {
			currentStartXP = totalStarAllLevel - 162;
			maxXPInLevel = 33;
			res = 10;
		}
		return res;
	}

	/// <summary>
	/// Each frame lerps from the current Coins toward the end value with a rising fraction, so the
	/// count eases out and lands on the end value once the fraction reaches 1.
	/// </summary>
	IEnumerator AnimateFinalCoins (float endValue, float duration)
	{
		float lerpTime = 0;
		
		while(lerpTime < duration) {
			lerpTime += Time.deltaTime;
			Coins = (int)Mathf.Abs(Mathf.Lerp(Coins, endValue, lerpTime/duration));
			coinsLabel.text = Coins.ToString();
			yield return null;
		}
	}

	IEnumerator AnimateFinalGems (float endValue, float duration)
	{
		float lerpTime = 0;
		
		while(lerpTime < duration) {
			lerpTime += Time.deltaTime;
			Gems = (int)Mathf.Abs(Mathf.Lerp(Gems, endValue, lerpTime/duration));
			gemsLabel.text = Gems.ToString();
			yield return null;
		}
	}

	public void updateContent() {
		long coins = GamePublic.getCoins();
		long gems = GamePublic.getGems();
		long c = GamePublic.getObjectMission(Constants.TAG_NUMBER_TOTAL_MISSION_COLLECT);
		int missionsToCollect = 0;
		foreach(MissionObject item in Constants.getListMission()) {
			// A mission counts as waiting for collection when it is collectable but not yet marked
			// complete.
			if (!item.isComplete && item.isCollect) {
				missionsToCollect++;
			}
		}
		coinsLabel.text = coins+string.Empty;
		gemsLabel.text = gems+string.Empty;
		if (missionDone) {
			missionDone.text = missionsToCollect+string.Empty;
			if (missionsToCollect > 0 && bgMission != null) {
				bgMission.StartAnimation();	
			}
			else if (missionsToCollect == 0 && bgMission != null) {
				bgMission.StopAnimation();	
			}
		}
		if (xpPoints) {
			xpPoints.text = currentStartXP + "/" + maxXPInLevel;
		}
		
		// Uses the progress fields set by the last levelUpXP call, which updateXP runs first.
		processbar.GetComponent<UISlider>().value = ((float) currentStartXP/maxXPInLevel);
		
		GamePublic.LEVEL_XP = levelUpXP();
		
		xpLevel.text = GamePublic.LEVEL_XP+string.Empty;
		// Stores the level by parsing the label just written.
		GamePublic.replaceNumber("total_level",int.Parse(xpLevel.text));
		if (GamePublic.command_update_mission) {
			GamePublic.command_update_mission = false;
		}

	}

	public void updateGems() {	
		long gems = GamePublic.getGems();
		// Starts the animation from the displayed number when it parses, otherwise from the last
		// Gems value.
		if(int.TryParse(gemsLabel.text, out result)) {
			Gems = int.Parse(gemsLabel.text);
		}
		StartCoroutine(AnimateFinalGems(gems,0.4f));
		
	}

	public void updateCoins() {
		long coins = GamePublic.getCoins();
       
		if((PlayGameController.instance != null)) {
			// Coins is seeded from the current level's coins, but the label jumps straight to the
			// saved total.
			Coins = PlayGameController.instance.currentLevelCoins;
		}	
		coinsLabel.text = coins.ToString();
	}

	public void updateCoins1(long coins) {
		coinsLabel.text = coins + string.Empty;
	}
	
	public void updateGem1(long gems) {
		gemsLabel.text = gems + string.Empty;	
	}

	void Update () {
		if (GamePublic.command_update_mission) {
			updateContent();
		}
		if (GamePublic.command_update_xp) {
			 updateXP();
		}
	}
}
