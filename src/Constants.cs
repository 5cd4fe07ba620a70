/*
 * Holds the save-file tag strings and mission ids that the game reads and writes, and builds the
 * fixed lists its panels show. getMissionProgress maps a mission id to the saved counter or flag
 * that measures it. addMission calls it for each of the nineteen missions that getListMission
 * assembles, so whether a mission can be collected comes from the save data read at that moment.
 * getListGoalInLevel reshapes the flat star thresholds loaded at boot into one entry per city and
 * day. The food and drink lists give the upgrade grids their fixed order, icon paths and captions.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Save keys, mission ids and the fixed lists (missions, day goals, food and drink upgrades).
/// Every key is a tag inside the one save file, GamePublic.sceneObjectFile.
/// </summary>
public class Constants {

	// Save keys (bool)
	public static readonly string LEVEL_x_OPEN = "?tag=levelUpOpen";
	public static readonly string REMOVE_ADS = "?tag=removeAds";
	public static readonly string TAG_MISSION_COMPLETE = "?tag=missionComplete";
	public static readonly string TAG_MISSION_COLLECT = "?tag=missionCollect";
	public static readonly string IS_COMPLETE_TUTORIAL_4_FIRST_DAY = "?tag=isCompleteTutorial4FirstDay";
	public static readonly string IS_COMPLETE_TUTORIAL_DAY_1 = "?tag=isCompleteTutorialDay1_";
	public static readonly string IS_COMPLETE_TUTORIAL_DAY_5 = "?tag=isCompleteTutorialDay5_";
	public static readonly string IS_SHOW_CONGRA_DAY6 = "?tag=isShowCongraDay6_";
	public static readonly string IS_SHOW_FOODCOURT_AFTER_DAY6 = "?tag=isShowFoodCourtAfterDay6_";
	public static readonly string IS_SHOW_SHOPTUTORIAL_AFTER_DAY7 = "?tag=isShowShopTutorialAfterDay7_";
	public static readonly string WATCH_FOODCOURT_TUTORIAL = "?tag=watchFoodCourtTutorial";
	public static readonly string WATCH_SHOP_TUTORIAL = "?tag=watchShopTutorial";
	public static readonly string WATCH_WORLD_TUTORIAL = "?tag=watchWorldTutorial";

	// Save keys (int)
	public static readonly string FOOD_INGREDIENT = "?tag=foodIngredient";
	public static readonly string CURRENT_DAY_UNLOCKED = "?tag=currentDayUnlocked";

	// Save keys (long)
	public static readonly string TAG_NUMBER_TIP = "?tag=numberTip";
	public static readonly string TAG_NUMBER_MONEY_EARN = "?tag=numberMoneyEarn";
	public static readonly string TAG_TOTAL_STARS = "?tag=totalStarsAllLevels";
	public static readonly string NUMBER_GAME_OVERTIME = "?tag=numberGameOverTime";
	public static readonly string NUMBER_GAME_WIN = "?tag=numberGameWin";
	public static readonly string NUMBER_OPEN_GAME_INIT = "?tag=numberOpenGameInit";
	public static readonly string NUMBER_OPEN_GAME_MENU = "?tag=numberOpenGameMenu";
	public static readonly string NUMBER_POINT_XP_UPGRADE = "?tag=numberPointXpUpgrade";
	public static readonly string NUMBER_KITCHEN_UPGRADE = "?tag=numberKitchenUpgrade";
	public static readonly string TAG_NUMBER_CUSTOMER_GET_SERVED = "?tag=numberCustomerServed";
	public static readonly string TAG_NUMBER_DRINK_GET_SALED = "?tag=numberDrinkSold";
	public static readonly string TAG_NUMBER_SANDWICH_SOLD = "?tag=numberSandwichSold";
	public static readonly string TAG_NUMBER_CHARACTER_LOSE = "?tag=numberCharacterLost";
	public static readonly string TAG_NUMBER_DAY_3_STARS_LEVEL1 = "?tag=numberDay3Stars";
	/// <summary>
	/// These are two separate tags: mission 19 reads only numberPlateThrown, and numberFoodThrown
	/// is never read by getMissionProgress.
	/// </summary>
	public static readonly string TAG_NUMBER_PLATE_GET_THROW = "?tag=numberPlateThrown";
	public static readonly string TAG_NUMBER_PLATE_GET_THROWS = "?tag=numberFoodThrown";
	public static readonly string TAG_NUMBER_TOTAL_MISSION_COLLECT = "?tag=numberTotalMissionCollect";

	// Shown before an ingredient's level on the upgrade panel: "x" + 2 gives "x2".
	public static readonly string FOOD_ORI_INGREDIENT_PRICE = "x";

	// Mission ids: a mission's id is its position in getListMission() + 1.
	public const int TAG_MISSION_1 = 1;
	public const int TAG_MISSION_2 = 2;
	public const int TAG_MISSION_3 = 3;
	public const int TAG_MISSION_4 = 4;
	public const int TAG_MISSION_5 = 5;
	public const int TAG_MISSION_6 = 6;
	public const int TAG_MISSION_7 = 7;
	public const int TAG_MISSION_8 = 8;
	public const int TAG_MISSION_9 = 9;
	public const int TAG_MISSION_10 = 10;
	public const int TAG_MISSION_11 = 11;
	public const int TAG_MISSION_12 = 12;
	public const int TAG_MISSION_13 = 13;
	public const int TAG_MISSION_14 = 14;
	public const int TAG_MISSION_15 = 15;
	public const int TAG_MISSION_16 = 16;
	public const int TAG_MISSION_17 = 17;
	public const int TAG_MISSION_18 = 18;
	public const int TAG_MISSION_19 = 19;

	/// <summary>
	/// The counter Mission.cs shows for a mission id; ids without one give 0.
	/// </summary>
	public static long getMissionProgress(int id) {
		// Missions 1 to 4 share one counter and differ only in their max in getListMission. For
		// example, 60 customers served makes missions 1 (10) and 2 (50) collectable, but not 3
		// (200) or 4 (500).
		if (id == TAG_MISSION_1 || id == TAG_MISSION_2 || id == TAG_MISSION_3 || id == TAG_MISSION_4) {
			return GamePublic.getObjectMission(TAG_NUMBER_CUSTOMER_GET_SERVED);
		} else if (id == TAG_MISSION_5 || id == TAG_MISSION_6) {
			return GamePublic.getObjectMission(TAG_NUMBER_DRINK_GET_SALED);
		} else if (id == TAG_MISSION_7 || id == TAG_MISSION_8 || id == TAG_MISSION_9) {
			return GamePublic.getObjectMission(TAG_NUMBER_SANDWICH_SOLD);
		} else if (id == TAG_MISSION_10) {
			// Missions 10 and 11 read GamePublic's running totals, which payAndLeave feeds through
			// addTotalMoneyEarn and addTip, rather than a getObjectMission counter.
			return GamePublic.getTotalMoneyEarn();
		} else if (id == TAG_MISSION_11) {
			return GamePublic.getTotalTip();
		} else if (id == TAG_MISSION_12) {
			return GamePublic.getObjectMission(TAG_NUMBER_DAY_3_STARS_LEVEL1);
		} else if (id == TAG_MISSION_13) {
			// Any active city from 2 to 7 gives 1, and city 1 is not checked. If none is active,
			// the branch ends without returning and falls through to the final 0.
			for (int city = 2; city <= 7; city++) {
				if (GamePublic.isActiveCity(city + "")) return 1;
			}
		} else if (id == TAG_MISSION_14) {
			return GamePublic.getObjectMission(TAG_NUMBER_CHARACTER_LOSE);
		} else if (id == TAG_MISSION_15) {
			return GamePublic.getObjectMission(NUMBER_KITCHEN_UPGRADE);
		} else if (id == TAG_MISSION_16) {
			// This gives 1 as soon as any food in GamePublic.foodItem has an ingredient upgrade
			// above 0. The mission's max is 1, so one upgrade is enough.
			foreach (string food in GamePublic.foodItem()) {
				if (GamePublic.getUpgradeFor(FOOD_INGREDIENT, food) > 0) return 1;
			}
		} else if (id == TAG_MISSION_17) {
			// Checks 28 keys, cities 1 to 7 by types 1 to 4, in the same unlockPower shape that
			// MyCharacterController.hasPower builds for the current city. Any one key existing
			// gives 1.
			for (int city = 1; city <= 7; city++) {
				for (int type = 1; type <= 4; type++) {
					if (ES2.Exists(GamePublic.sceneObjectFile + "?tag=unlockPower" + city + "type" + type)) return 1;
				}
			}
		} else if (id == TAG_MISSION_18) {
			// The remove-ads flag becomes 1 or 0 so it can be compared against the mission's max
			// of 1.
			return GamePublic.isSaveRemoveAds() ? 1 : 0;
		} else if (id == TAG_MISSION_19) {
			return GamePublic.getObjectMission(TAG_NUMBER_PLATE_GET_THROW);
		}
		// Ids outside 1 to 19 end here, and so do missions 13, 16 and 17 when nothing qualifies.
		return 0;
	}

	/// <summary>
	/// Adds the next mission: ready to collect once its counter reaches max or it was flagged
	/// collected; complete once its reward was taken.
	/// </summary>
	static void addMission(List<MissionObject> list, float max, string name, string des, int reward, bool isCoin) {
		// The id comes from the list's length, so the order of the addMission calls fixes each
		// mission's id. Inserting or moving a call shifts every later id away from its TAG_MISSION
		// constant and its saved collect and complete flags.
		int id = list.Count + 1;
		// The long counter is compared with the float max. Once flagged as collected, a mission
		// stays collectable even if its counter is lower. For example, with 12 customers served,
		// mission 1 (max 10) is collectable.
		bool isCollect = getMissionProgress(id) >= max || GamePublic.isMissionIndexCollected(id);
		// The reward is passed as text, and the completed state comes from a separate saved flag
		// for the same id.
		list.Add(new MissionObject(max, id, name, des, "", reward + "", isCoin, isCollect, GamePublic.isMissionIndexCompleted(id)));
	}

	/// <summary>
	/// A new list on every call, so each refresh sees the current counters. Ids are 1..19 in order.
	/// </summary>
	public static List<MissionObject> getListMission() {
		// Nineteen calls in all, giving ids 1 to 19 that match TAG_MISSION_1 to TAG_MISSION_19.
		// The last argument is true for coin rewards and false for the others.
		List<MissionObject> list = new List<MissionObject>();
		addMission(list, 10, "First Customers", "Serve 10 customers", 50, true);
		addMission(list, 50, "Regulars", "Serve 50 customers", 100, true);
		addMission(list, 200, "Popular Place", "Serve 200 customers", 300, true);
		addMission(list, 500, "Famous Deli", "Serve 500 customers", 5, false);
		addMission(list, 20, "Thirsty", "Sell 20 drinks", 50, true);
		addMission(list, 100, "Drink Stand", "Sell 100 drinks", 3, false);
		addMission(list, 10, "Sandwich Maker", "Sell 10 sandwiches", 50, true);
		addMission(list, 50, "Sandwich Pro", "Sell 50 sandwiches", 150, true);
		addMission(list, 200, "Sandwich Master", "Sell 200 sandwiches", 5, false);
		addMission(list, 1000, "Money Maker", "Earn 1000 coins", 200, true);
		addMission(list, 100, "Good Service", "Collect 100 coins in tips", 100, true);
		addMission(list, 10, "Star Chef", "Finish 10 days with 3 stars", 5, false);
		addMission(list, 1, "Globetrotter", "Open a new city", 3, false);
		addMission(list, 10, "Tough Crowd", "Let 10 customers leave", 50, true);
		addMission(list, 1, "Decorator", "Buy a restaurant item", 100, true);
		addMission(list, 1, "Kitchen Upgrade", "Upgrade an ingredient", 100, true);
		addMission(list, 1, "Power Up", "Buy a restaurant perk", 2, false);
		addMission(list, 1, "Starter", "Buy the starter pack", 2, false);
		addMission(list, 10, "Clean Slate", "Throw away 10 plates", 50, true);
		return list;
	}

	/// <summary>
	/// One goal per city 1-7 and day 0-9, from the level configuration XmlReader loaded at boot (starsPerLevel:
	/// GameData.xml, else XmlReader's defaults).
	/// </summary>
	public static List<ObjectGoalInLevel> getListGoalInLevel() {
		List<ObjectGoalInLevel> list = new List<ObjectGoalInLevel>();
		// starsPerLevel needs at least 70 entries, ten per city in city order. With fewer, the
		// index below throws ArgumentOutOfRangeException.
		List<Stars> stars = GamePublic.msSingleton.starsPerLevel;
		for (int i = 1; i <= 7; i++) {
			for (int j = 1; j <= 10; j++) {
				// For example, city 3 with j = 6 reads index 2 * 10 + 5 = 25 and stores it as day
				// 5, since days are passed as j - 1 (0 to 9).
				Stars s = stars[(i - 1) * 10 + (j - 1)];
				list.Add(new ObjectGoalInLevel(i, j - 1, s.onestar, s.twostar, s.threestar));
			}
		}
		return list;
	}

	/// <summary>
	/// Food upgrades in the order of the upgrade grid (GamePublic.bakeryFormula2).
	/// </summary>
	public static List<ObjectFood> getListObjectFood() {
		List<ObjectFood> list = new List<ObjectFood>();
		// Every food below passes 1 as its first argument and its place in the grid, 1 to 7, as
		// its second. The path is loaded as the icon and the caption is shown in capitals.
		list.Add(new ObjectFood(1, 1, "Bigupdate/tabfood/Meat", "MEAT"));
		list.Add(new ObjectFood(1, 2, "Bigupdate/tabfood/Lectuce", "LETTUCE"));
		list.Add(new ObjectFood(1, 3, "Bigupdate/tabfood/Cheese", "CHEESE"));
		list.Add(new ObjectFood(1, 4, "Bigupdate/tabfood/Meat1", "BACON"));
		list.Add(new ObjectFood(1, 5, "Bigupdate/tabfood/Cucumber", "CUCUMBER"));
		list.Add(new ObjectFood(1, 6, "Bigupdate/tabfood/Tomato", "TOMATO"));
		list.Add(new ObjectFood(1, 7, "Bigupdate/tabfood/Buns", "BUNS"));
		return list;
	}

	/// <summary>
	/// Drink upgrades in the order of the drink grid (GamePublic.getDrinkAll).
	/// </summary>
	public static List<ObjectDrink> getListObjectDrink() {
		List<ObjectDrink> list = new List<ObjectDrink>();
		// The drinks pass 2 as their first argument and number their places from 1 to 5, in the
		// order of GamePublic.getDrinkAll.
		list.Add(new ObjectDrink(2, 1, "Bigupdate/tabdrink/Coffe", "COFFEE"));
		list.Add(new ObjectDrink(2, 2, "Bigupdate/tabdrink/Bottle", "WATER"));
		list.Add(new ObjectDrink(2, 3, "Bigupdate/tabdrink/Cocacola", "COLA"));
		list.Add(new ObjectDrink(2, 4, "Bigupdate/tabdrink/Milk", "MILK"));
		list.Add(new ObjectDrink(2, 5, "Bigupdate/tabdrink/Fruit", "FRUIT JUICE"));
		return list;
	}
}
