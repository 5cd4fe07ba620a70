/*
 * Holds the game-wide static tuning values and the shared helpers for a restaurant serving game:
 * menus chosen by city, saved progress in ES2, popups under the UI panel, ads, notifications and
 * Facebook sharing. Most saved values use a key made of sceneObjectFile, a tag and selectProfile,
 * so the active save slot decides which stored values every getter and adder reads and writes.
 * Awake must run before the helpers that use msSingleton, and it also restores selectProfile.
 * Popups are loaded from Resources, parented under a GameObject found by name, and given a short
 * two-step LeanTween scale bounce.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Facebook.MiniJSON;
using Facebook.Unity;
using SA.Android;
using SA.Common.Pattern;
using SA.Foundation.Templates;


/// <summary>
/// The first instance to run Awake becomes msSingleton and is kept across scene loads. Every other
/// member is static and works without an instance, except the ones that reach msSingleton.
/// </summary>
public class GamePublic : MonoBehaviour{

	public const string RestoreID = "startpacker";
	/// <summary>
	/// The current value lives in the static currentState; showDontMissOutPopUp moves it from
	/// GamePause back to GameRunning.
	/// </summary>
	public enum GameState {
		GameRunning,
		GamePause,
		GameOver,
		None,
		GameShow
	}
	public static int numberCustomerGetServed = 0;// number of costumers that eats the meal
	/// <summary>
	/// Profile slot suffix for saved keys. Profile 0 is the empty string and any other profile is
	/// its number as text, so slot 0 reads and writes the bare keys and slot 2 adds "2" to each
	/// key.
	/// </summary>
	public static string selectProfile = string.Empty;
	public static GameState currentState;
	public static int coinSr = 500;
	public static int gemSr = 15;
	public static int TAB_UPGRADE_ACTIVE = -1;
	/// <summary>
	/// Records which reward popup showYouEarnPrefab opened last: true after the coin version, false
	/// after the gem version.
	/// </summary>
	public static bool CLICK_100_FREE_COIN = true;
	public static bool Clock = false;
	public static long money_earn_per_day = 0;
	public static long money_tip_per_day = 0;
	public static long drink_price = 2;
	public static bool remove_drink_process_bar = false;
	public static bool isWorldMap = false;
	public static bool isActuaFoodCourtHelp = false;
	public static bool nextHelpDay2 = false;
	public static bool isShowPause = false;
	public static bool loadAdFirst = false;
	/// <summary>
	/// Filled by localNotifyMessage with the split notification schedule, one entry per
	/// notification.
	/// </summary>
	public static string[] timeDayPN;
	public static bool isOpenGame = true;
	public static bool isShowDailybonus = false;
	public static bool isPack3 = false;
	public static int cityUpgradeItem = 0;
	public static int typeUpgradeItem = 0 ;
	public static string typeMoney = "q";
	public static int upgradeItem = 0;
	public static int stageLevel = 0;
	public static float delayTime = 60f;
	public static int addition_time = 3;// add more time wait
	/// <summary>
	/// Read only once, when character_eating_time below is initialised, so that time stays at 4 + 0
	/// = 4 seconds.
	/// </summary>
	public static int character_waits_for_rewarding = 0;
	public static int more_addtion_time_for_three_first_day = 3;// add more time wait
	/// <summary>
	/// Static fields are set in the order they are declared, so these sums read addition_time as 3
	/// (13, 10, 12 and 17 seconds). Changing addition_time later does not update them.
	/// </summary>
	public static int character_waiting_time = 10 + addition_time;
	public static int character_waiting_timeFood = 7 + addition_time;
	public static int character_angry1_time = 9 +addition_time;
	public static int character_angry2_time = 14 + addition_time;
	public static int character_readmenu_time = 2;
	public static int character_eating_time = 4 + character_waits_for_rewarding;
	public static int character_happy_time = 3;
	/// <summary>
	/// Day index inside a city. nextDay moves it up to 9, both getGoalInLevel overloads and
	/// getDrink branch on it, and it is sent as the value of the Facebook app events.
	/// </summary>
	public static int current_level = 0;

	/// <summary>
	/// Chooses which menu lists the get...InLevel and active...InLevel methods return. Cities 1, 2
	/// and 3 each get their own list, 4 and above share the fullest list, and values below 1 fall
	/// through to the fallback returns.
	/// </summary>
	public static int current_city = 1;
	public static int NUMBER_CITY = 1;

	public static ShopItemManager shopItemManager;
	public static upgradeManager update;

	public static float itemBuy_time = 1.5f;

	public static int CURRENTLY_LEVEL = 0;

	public static int time_bonus_food = 3;

	public static long LEVEL_XP = 1;

	public GamePublic(){}

	//Drink Pic Free
	public static int TYPE_BONUS_COINS = 0;
	public static int TYPE_BONUS_TIME = 1;

	public static int time_buy_slow = 15;
	public static int time_buy_fast = 0;
	public static int TYPE_ADD_TIME = 1;

	public static float time_add_newPerson = 20;

	public static string iosAppToken = "YOUR_IOS_APP_TOKEN";
	public static string iosAppSecret = "YOUR_IOS_APP_SECRET";

	public static string urlRating = "https://files.example/rating.plist";
	public static string urlFBShare = "https://files.example/share.png";


	/// <summary>
	/// Every saved key except "give_noads" starts with this name followed by a "?tag=" part, so the
	/// values are stored as tags inside one ES2 file.
	/// </summary>
	public static string sceneObjectFile = "sceneObjectsFile.txt" ;
	public static int indexGameOver_5 = 5;
	public static int add_4gems = 0;
	public static int add_50coins = 5;
	public static float totalWashDistance = 100;

	//ads
	public static string ApplovinSdkKey = "YOUR_APPLOVIN_SDK_KEY";
	public static string Admob_ID = "YOUR_ADMOB_AD_UNIT_ID";
	public static string UNITYADS = "YOUR_UNITY_ADS_GAME_ID";

	public static int numberMissionDone = 0;
	public static bool isFoodCourtHelp = false;
	public static bool isShopHelp = false;
	public static bool isTrashHelp = false;
	public static bool removeDrink = false;
	public static bool showFoodcourtPanel = false;
	public static bool Call_Ads = false;
	public static bool showTitlePanel = false;
	public static bool clickNoViewVideo = false;
	//in app purchase
	public static string unityAds_1Gem = "1Gem";
	public static string unityAds_100Coins = "100Coins";
	public static string removeAdsID = "com.fenroza.cooking.scramble.startpacker";
	public static bool shareBonus = false;
	public static bool isProVersion = false;
	public static bool isLoadNotification = false;
	public static string TestModePN = "NO";
	/// <summary>
	/// getRandomMessage picks one of these at random for each scheduled notification, so a schedule
	/// can repeat a message.
	/// </summary>
	public static string[] localNotify = new string[]{"Your daily reward is waiting for you! Come claim it now!", "Are you Hungry to Serve?  Hurry your customers are waiting for you!", "Have you unlocked all the ingredients and customers yet?  And don’t forget to upgrade your skills to become a Master Chef!"};
	public static bool placeMenu = false;
	public static bool PlaceWashing = false;
	public static bool isFromMenu = false;

	// confilg share
	public static int price_Salad = 12;
	public static int price_Buns = 10;
	public static int price_Drinks = 2;
	public static int price_Soup = 7;
	public static string gameurl = "http://app.example/game";
	public static string TitleShare = "Deli Dash!";

	//Day Data
	public static string dateTimeSr = "15/02/2015";


	//IN GAME TO WORLD MAP
	public static bool PICK_UP_MONEY = false;
	public static bool PICK_UP_MONEY_AFTER_2_SECOND;

	public static bool command_update_mission;
	public static bool command_update_shop;
	public static bool command_update_xp;

	//additional reward ver3.0
	public static int cost_for_freeze_all_users = 1; // 1 sausage
	public static int cost_for_filling_all_ingredients = 2; //2 bread
	public static int cost_for_filling_fast_sandwich_maker = 3; //meat1
	public static int freeze_time = 5; // freeze all character for 5 secs

	public static float auto_move_animation_time = 0.3f;
	//unlock character from purchase
	public static bool unLockNewCharacter7 = false;
	public static bool unLockNewCharacter8 = false;
	public static bool unLockNewCharacter9 = false;
	public static bool unLockNewCharacter10 = false;
	public static bool unLockNewCharacter11 = false;
	public static bool unLockNewCharacter12 = false;
	public static bool unLockNewCharacter13 = false;
	public static bool unLockNewCharacter14 = false;
	public static bool unLockNewCharacter15 = false;
	public static bool unLockNewCharacter16 = false;

	/// <summary>
	/// Set in Awake. addCoins (for a negative amount), showRate, shareFB and TakeScreenshot read it
	/// without a null check, so a GamePublic must have woken before any of them runs.
	/// </summary>
	public static GamePublic msSingleton;
	/// <summary>
	/// Set to true by showRate; nothing in this class sets it back.
	/// </summary>
	public bool displayingRate = false;

	public List<Stars> starsPerLevel = new List<Stars>();

	/// <summary>
	/// Event parameters for Facebook.Unity.FB.LogAppEvent. It is replaced with a new dictionary
	/// before each event, so no keys carry over from one event to the next.
	/// </summary>
	private Dictionary<string, object> parameters = new Dictionary<string, object>();

	public static GameObject iconGem;
	public static GameObject iconCoin;

	/// <summary>
	/// Only the first instance registers itself and survives scene loads. It restores the saved
	/// profile before counting the app open, so the count goes to that profile's key. A saved 0
	/// becomes the empty suffix and a saved 2 becomes "2".
	/// </summary>
	private void Awake()
	{
		if (msSingleton == null)
		{
			msSingleton = this;
			DontDestroyOnLoad(this);
			if (ES2.Exists (sceneObjectFile + "?tag=lastSelectProfile")) {
				int last = ES2.Load<int> (sceneObjectFile + "?tag=lastSelectProfile");
				selectProfile = last == 0 ? string.Empty : last + string.Empty;
			}
			addNumberCount(Constants.NUMBER_OPEN_GAME_INIT, 1);
		}
	}

	/// <summary>
	/// Builds a new list on each call, so a caller can change what it gets back without affecting
	/// later calls.
	/// </summary>
	public static List<string> foodItem(){
		return new List<string>(){
			"Meat",
			"Meat1",
			"Lectuce",
			"Cheese",
			"Tomato"	,
			"Cucumber",
			"Buns"
		}; 
	}

	/// <summary>
	/// Chooses between the rating popup and an ad after a game over. A saved isRating of true skips
	/// rating for good. Otherwise the stored plist gives two counters. With rateCounter1 = 3 and
	/// rateCounter2 = 5, games 3 and 6 fall in the first window of 6 and show rating; after that,
	/// games 11, 16, 21 and so on show it. Rating also needs CanRate_ to be "YES". If neither key
	/// exists, nothing is shown at all.
	/// </summary>
	public static void showCustomRate (int indexGameover) {
		Debug.Log ("I'm Mira-----------------");
		if (ES2.Exists (sceneObjectFile + "?tag=isRating")) {
			Debug.Log ("indexGameover:" + ES2.Load<bool> (sceneObjectFile + "?tag=isRating"));
			if (ES2.Load<bool> (sceneObjectFile + "?tag=isRating")) {
				PlayGameController.showAdsSBR (indexGameover);
				return;
			}
		}
		if (ES2.Exists (sceneObjectFile + "?tag=Ratting")) {
			
			// The Ratting tag holds the plist text as a string; PlistCS parses it into a
			// dictionary whose values are read as text here.
			Dictionary<string, object> plistValue = (Dictionary<string, object>)PlistCS.Plist.readPlistSource (ES2.Load<string> (sceneObjectFile + "?tag=Ratting"));
			int rateCounter1 = int.Parse (plistValue ["rateCounter1"].ToString ());
			int rateCounter2 = int.Parse (plistValue ["rateCounter2"].ToString ());
			// The first window covers game indexes up to twice rateCounter1 and uses rateCounter1
			// as its step. Past it, the count restarts from that boundary and uses rateCounter2.
			if (indexGameover <= 2 * rateCounter1) {
				if (indexGameover % rateCounter1 == 0 && plistValue ["CanRate_"].ToString () == "YES") {
					showRate ();
				} else {
					PlayGameController.showAdsSBR (indexGameover);
				}
			} else if ((indexGameover - 2 * rateCounter1) % rateCounter2 == 0 && plistValue ["CanRate_"].ToString () == "YES") {
				showRate ();
			} else {
				PlayGameController.showAdsSBR (indexGameover); 
			}
		}
	}

	/// <summary>
	/// Creates the rating menu under the first GameObject named "Panel" and starts it at scale 0.9.
	/// It then shrinks to 0.85 over 0.3 s and springs back to 0.9 over another 0.3 s. The other
	/// popup methods in this class reuse this bounce with different scales.
	/// </summary>
	public static void showRate (){
		msSingleton.displayingRate = true;
		GameObject ratingMenu = Instantiate (Resources.Load ("Prefab/RatingMenuAD"), Vector3.one, Quaternion.identity)as GameObject;

		GameObject panel = GameObject.Find ("Panel");
		// Assigning transform.parent keeps the world transform, so the local scale and position
		// are set again afterwards to place the menu inside the panel.
		ratingMenu.transform.parent = panel.transform;
		ratingMenu.transform.localScale = new Vector3 (0.9f, 0.9f, 0.9f);
		ratingMenu.transform.localPosition = Vector3.one;
		ratingMenu.SetActive (true);
		LeanTween.scale(ratingMenu,new Vector3(0.85f,0.85f,1.0f),0.3f).setEase(LeanTweenType.easeInBack).setOnComplete( () => {
			LeanTween.scale(ratingMenu,new Vector3(0.9f,0.9f,1.0f),0.3f).setEase(LeanTweenType.easeOutBack).setOnComplete( () => {
			});
		});
	}

	/// <summary>
	/// Same bounce as showRate, but the restore popup sits 45 units below the panel's centre.
	/// </summary>
	public static void showPopupRestore (){
		UnityEngine.GameObject restorePopup = MonoBehaviour.Instantiate(Resources.Load("Prefab/RestorePopUp"), Vector3.one, Quaternion.identity) as GameObject;
		UnityEngine.GameObject panel = GameObject.Find("Panel");
		restorePopup.transform.parent = panel.transform;
		restorePopup.transform.localScale = new Vector3 (0.9f, 0.9f, 0.9f);
		restorePopup.transform.localPosition = new Vector3(0f, -45f, 0f);
		restorePopup.SetActive(true);
		LeanTween.scale (restorePopup, new Vector3 (0.85f, 0.85f, 1.0f), 0.3f).setEase (LeanTweenType.easeInBack).setOnComplete (() => {
			LeanTween.scale (restorePopup, new Vector3 (0.9f, 0.9f, 1.0f), 0.3f).setEase (LeanTweenType.easeOutBack).setOnComplete (() => {
			});
		});
	}

	/// <summary>
	/// Returns the popup so the caller can attach its own confirm behaviour. isCoin shows the coin
	/// icon and hides the gem icon; false does the reverse. Its bounce dips from full size to 0.95
	/// and back.
	/// </summary>
	public static UnityEngine.GameObject showConfirmtionPopup(string namePowerup = "", string price = "", bool isCoin = false){

		GameObject confirmPopup = MonoBehaviour.Instantiate(Resources.Load("Prefab/ConfirmPopup"), Vector3.one, Quaternion.identity) as GameObject;
		ConfirmPopupControler confirmController = confirmPopup.GetComponent<ConfirmPopupControler>();   
		confirmController.title.text = namePowerup;
		confirmController.price.text = price;
		if(isCoin){
			confirmController.iconCoin.SetActive(true);
			confirmController.iconGem.SetActive(false);
		}else{
			confirmController.iconCoin.SetActive(false);
			confirmController.iconGem.SetActive(true);
		}
		GameObject panel = GameObject.Find("Panel");
		confirmPopup.transform.parent = panel.transform;
		confirmPopup.transform.localScale = new Vector3 (1f, 1f, 1f);
		confirmPopup.transform.localPosition = Vector3.one;
		confirmPopup.SetActive(true);
		LeanTween.scale(confirmPopup,new Vector3(0.95f, 0.95f, 1.0f),0.3f).setEase(LeanTweenType.easeInBack).setOnComplete( () => {
			LeanTween.scale(confirmPopup,new Vector3(1f, 1f, 1.0f),0.3f).setEase(LeanTweenType.easeOutBack).setOnComplete( () => {
			});
		});
		return confirmPopup;
	}

	/// <summary>
	/// Writes the totals into the prefab child named LableCoins. For example, 120 coins and 3 gems
	/// give "You have:120 coins and 3 gems.".
	/// </summary>
	public static void showDoneTrainingPopup(long coins,long gems){
		Debug.Log ("Chay den day ko?????");
		GameObject doneTrainingPopup = Instantiate (Resources.Load("Prefab/DoneTrainingPopup"), Vector3.one, Quaternion.identity) as GameObject;
		GameObject coinLable = doneTrainingPopup.transform.FindChild ("LableCoins").gameObject;
		UILabel label = coinLable.GetComponent<UILabel> ();
		label.text = string.Format ("You have:{0} coins and {1} gems.", coins, gems);

		GameObject panel = GameObject.Find ("Panel");
		doneTrainingPopup.transform.parent = panel.transform;
		doneTrainingPopup.transform.localScale = new Vector3 (0.9f, 0.9f, 0.9f);
		doneTrainingPopup.transform.localPosition = Vector3.one;
		doneTrainingPopup.SetActive (true);
		LeanTween.scale(doneTrainingPopup,new Vector3(0.85f,0.85f,1.0f),0.3f).setEase(LeanTweenType.easeInBack).setOnComplete( () => {
			LeanTween.scale(doneTrainingPopup,new Vector3(0.9f,0.9f,1.0f),0.3f).setEase(LeanTweenType.easeOutBack).setOnComplete( () => {
			});
		});
	}


	/// <summary>
	/// Requests an AppLovin interstitial, an AppLovin rewarded interstitial and a Google
	/// interstitial, so that the later show methods can find one ready.
	/// </summary>
	public static void preloadAd(){
		AppLovin.PreloadInterstitial();
		AppLovin.LoadRewardedInterstitial();
		GoogleMobileAd.LoadInterstitialAd();
	}
	//load mission and bakery

	public static List<string> getDrinkAll(){
		// Every drink name; activeDrinkInLevel returns the same five from city 3 upward.
		return new List<string>(){
			"Coffe",
			"Bottle",
			"Cocacola",
			"Milk",
			"Fruit"
		}; 
	}
	/// <summary>
	/// The same seven ingredient names as foodItem, in a different order.
	/// </summary>
	public static List<string> bakeryFormula2(){
		return new List<string>(){
			"Meat" ,
			"Lectuce" ,
			"Cheese" ,
			"Meat1"	,
			"Cucumber"	,
			"Tomato"	,
			"Buns"	,
		}; 
	}
	/// <summary>
	/// Returns a list holding one recipe, the seven ingredients, wrapped in an outer list.
	/// </summary>
	public static List<List<string>> bakeryFormula(){
		List<List<string>> fomulas = new List<List<string>> ();


		List<string> fomula = new List<string> (); 
		fomula.Add ("Meat" );
		fomula.Add ("Lectuce" );
		fomula.Add ("Cheese" );
		fomula.Add ("Meat1"	);
		fomula.Add ("Cucumber"	);
		fomula.Add ("Tomato");	
		fomula.Add ("Buns") ;

		fomulas.Add (fomula);
		return fomulas;
	}

	/// <summary>
	/// Picks a dish name through getFoodInLevel and instantiates the Resources prefab of that name.
	/// It then renames the copy to the plain name, dropping Unity's "(Clone)" suffix.
	/// </summary>
	public static GameObject getFood(){
		string foodItem = getFoodInLevel (current_level);
		GameObject foodObj = Instantiate (Resources.Load ("Prefab/" + foodItem), Vector3.zero, Quaternion.identity) as GameObject;
		foodObj.name = foodItem;
		return foodObj;
	}

	/// <summary>
	/// On day 1 a drink is always returned. On other days the roll covers twice the list length, so
	/// about half the rolls return null. With four drinks, rolls 0 to 3 pick a drink and 4 to 7
	/// give null. When the city has no drinks (city below 1), Random.Range(0, 0) returns 0, so on
	/// days other than 1 the result is null.
	/// </summary>
	public static GameObject getDrink(){
		string[] drink = getDrinkInLevel (current_level);
		if(current_level==1){
			return Instantiate (Resources.Load ("Prefab/" + drink[UnityEngine.Random.Range(0,drink.Length)]), Vector3.zero, Quaternion.identity) as GameObject;
		}
		int roll = UnityEngine.Random.Range(0,drink.Length*2);
		if(roll>drink.Length-1){
			return null;
		}
		return Instantiate (Resources.Load ("Prefab/" + drink[roll]), Vector3.zero, Quaternion.identity) as GameObject;
	}

	/// <summary>
	/// Maps an ingredient or bakery tag to a fixed code. Meat and Meat1 share 102. Any other tag,
	/// Buns and the other Bakery names included, returns -1.
	/// </summary>
	public static int getDeptOfFoodTag(string tag){
		int reDept = -1;
		switch(tag){
		case "Bakery1" :
			reDept = 101;
			break;
		case "Bakery2" :
			reDept = 110;
			break;
		case "Meat":
			reDept = 102;
			break;
		case "Meat1":
			reDept = 102;
			break;
		case "Lectuce":
			reDept = 103;
			break;
		case "Cheese":
			reDept = 107;
			break;
		case "Tomato":
			reDept = 105;
			break;
		case "Cucumber":
			reDept = 106;
			break;
		}
		return reDept;
	}

	/// <summary>
	/// Day 0 asks for 20. Later days ask for 60 plus 20 per day, so day 3 gives 60 + 60 = 120.
	/// </summary>
	public static int getGoalInLevel(){
		if (current_level == 0)
			return 20;
		return (60)+((20)*current_level);
	}

	/// <summary>
	/// Level 1 day 1 is the only entry that differs, at 15; every other listed level (1 to 7) and
	/// day (0 to 9) gives 10. Any other level or day returns 0.
	/// </summary>
	public static int getGoalInLevel(int Level, int day)
	{
		int tmp=0;
		switch (Level) {
		case 1:
			switch(day)
			{
			case 0: tmp = 10; break;
			case 1: tmp = 15; break;
			case 2: tmp = 10; break;
			case 3: tmp = 10; break;
			case 4: tmp = 10; break;
			case 5: tmp = 10; break;
			case 6: tmp = 10; break;
			case 7: tmp = 10; break;
			case 8: tmp = 10; break;
			case 9: tmp = 10; break;
			}
			break;
		case 2:
			switch(day)
			{
			case 0: tmp = 10; break;
			case 1: tmp = 10; break;
			case 2: tmp = 10; break;
			case 3: tmp = 10; break;
			case 4: tmp = 10; break;
			case 5: tmp = 10; break;
			case 6: tmp = 10; break;
			case 7: tmp = 10; break;
			case 8: tmp = 10; break;
			case 9: tmp = 10; break;
			}
			break;
		case 3:
			switch(day)
			{
			case 0: tmp = 10; break;
			case 1: tmp = 10; break;
			case 2: tmp = 10; break;
			case 3: tmp = 10; break;
			case 4: tmp = 10; break;
			case 5: tmp = 10; break;
			case 6: tmp = 10; break;
			case 7: tmp = 10; break;
			case 8: tmp = 10; break;
			case 9: tmp = 10; break;
			}
			break;
		case 4:
			switch(day)
			{
			case 0: tmp = 10; break;
			case 1: tmp = 10; break;
			case 2: tmp = 10; break;
			case 3: tmp = 10; break;
			case 4: tmp = 10; break;
			case 5: tmp = 10; break;
			case 6: tmp = 10; break;
			case 7: tmp = 10; break;
			case 8: tmp = 10; break;
			case 9: tmp = 10; break;
			}
			break;
		case 5:
			switch(day)
			{
			case 0: tmp = 10; break;
			case 1: tmp = 10; break;
			case 2: tmp = 10; break;
			case 3: tmp = 10; break;
			case 4: tmp = 10; break;
			case 5: tmp = 10; break;
			case 6: tmp = 10; break;
			case 7: tmp = 10; break;
			case 8: tmp = 10; break;
			case 9: tmp = 10; break;
			}
			break;
		case 6:
			switch(day)
			{
			case 0: tmp = 10; break;
			case 1: tmp = 10; break;
			case 2: tmp = 10; break;
			case 3: tmp = 10; break;
			case 4: tmp = 10; break;
			case 5: tmp = 10; break;
			case 6: tmp = 10; break;
			case 7: tmp = 10; break;
			case 8: tmp = 10; break;
			case 9: tmp = 10; break;
			}
			break;
		case 7:
			switch(day)
			{
			case 0: tmp = 10; break;
			case 1: tmp = 10; break;
			case 2: tmp = 10; break;
			case 3: tmp = 10; break;
			case 4: tmp = 10; break;
			case 5: tmp = 10; break;
			case 6: tmp = 10; break;
			case 7: tmp = 10; break;
			case 8: tmp = 10; break;
			case 9: tmp = 10; break;
			}
			break;
		}
		return tmp;
	}

	/// <summary>
	/// First picks one of three dish groups with equal chance (the int form of Random.Range leaves
	/// out the upper bound), then picks an item inside that group. The group lists depend on
	/// current_city, not on level. In city 1, Bakery1 comes up one time in three, each soup one in
	/// six and each salad one in nine.
	/// </summary>
	public static string getFoodInLevel(int level){
		int randValue = UnityEngine.Random.Range (0, 3);
		string[] foodItem = null;
		switch(randValue){
		case 0:
			foodItem = getBunsInLevel (level);
			break;
		case 1:
			foodItem = getSoupInLevel (level);
			break;
		case 2:
			foodItem = getSaladInLevel (level);
			break;
		}
		return foodItem [UnityEngine.Random.Range (0, foodItem.Length)];
	}

	/// <summary>
	/// The drinks grow with the city: three in city 1, Milk added in city 2, Fruit from city 3.
	/// Below city 1 the list is empty.
	/// </summary>
	public static List<string> activeDrinkInLevel(){
		if (current_city == 1) {
			return new List<string> () {
				"Coffe",
				"Bottle",
				"Cocacola"
			};
		} else if (current_city == 2) {
			return new List<string> () {
				"Coffe",
				"Bottle",
				"Cocacola",
				"Milk"
			};
		} else if (current_city == 3) {
			return new List<string> () {
				"Coffe",
				"Bottle",
				"Cocacola",
				"Milk",
				"Fruit"
			};
		} else if (current_city >= 4) {
			return new List<string> () {
				"Coffe",
				"Bottle",
				"Cocacola",
				"Milk",
				"Fruit"
			};
		}
		return new List<string> ();
	}

	/// <summary>
	/// The ingredients grow the same way: Meat1 is added in city 2, Tomato in city 3 and Cucumber
	/// from city 4. Below city 1 the list is empty.
	/// </summary>
	public static List<string> activeFoodInlevel(){
		if (current_city == 1) {
			return new List<string> () {
				"Meat",
				"Lectuce",
				"Cheese",
				"Buns"
			};
		}else if (current_city == 2) {
			return new List<string> () {
				"Meat",
				"Lectuce",
				"Cheese",
				"Buns",
				"Meat1"
			};
		}else if (current_city == 3) {
			return new List<string> () {
				"Meat",
				"Lectuce",
				"Cheese",
				"Buns",
				"Meat1",
				"Tomato"
			};
		}else if (current_city >= 4) {
			return new List<string> () {
				"Meat",
				"Lectuce",
				"Cheese",
				"Buns",
				"Meat1",
				"Tomato",
				"Cucumber"
			};
		}
		return new List<string> ();
	}

	/// <summary>
	/// Chosen by current_city; level is not read. Cities below 1 get the two-item fallback list.
	/// </summary>
	public static string[] getBunsInLevel(int level){
		if (current_city == 1){
			return new string[1]{ "Bakery1" };
		}
		if (current_city == 2){
			return new string[3]{ "Bakery1","Bakery2","Bakery5" };
		}
		if (current_city == 3){
			return new string[6]{ "Bakery1", "Bakery2", "Bakery5", "Bakery6", "Bakery7", "Bakery3" };
		}
		if (current_city >= 4){
			return  new string[9]{ "Bakery1", "Bakery2", "Bakery5", "Bakery6", "Bakery7", "Bakery8", "Bakery3", "Bakery4", "Bakery9" };
		}
		return new string[2]{ "Bakery1", "Bakery2" };
	} 

	/// <summary>
	/// Cities 1 and 2 share three salads. The fallback for cities below 1 has six salads with
	/// Salad6 listed before Salad5.
	/// </summary>
	public static string[] getSaladInLevel(int level){
		if (current_city == 1){
			return new string[3]{ "Salad1" ,"Salad2","Salad3"};
		}
		if (current_city == 2){
			return new string[3]{ "Salad1" ,"Salad2","Salad3"};
		}
		if (current_city == 3){
			return new string[4]{ "Salad1", "Salad2", "Salad3", "Salad4" };
		}
		if (current_city >= 4){
			return  new string[6]{ "Salad1", "Salad2", "Salad3", "Salad4", "Salad5", "Salad6" };
		}
		return new string[6]{ "Salad1", "Salad2", "Salad3","Salad4","Salad6","Salad5" };
	}

	/// <summary>
	/// Every city and level gets the same two soups.
	/// </summary>
	public static string[] getSoupInLevel(int level){
		return new string[2]{ "Batnho-smallsoup", "Batnho-bigsoup" };
	}

	/// <summary>
	/// The array form of activeDrinkInLevel. getDrink relies on its empty result for cities below
	/// 1.
	/// </summary>
	public static string[] getDrinkInLevel(int level){
		if (current_city == 1){
			return new string[3]{"Coffe","Bottle","Cocacola" };
		}
		if (current_city == 2){
			return new string[4]{ "Coffe", "Bottle", "Cocacola","Milk" };
		}
		if (current_city == 3){
			return new string[5]{ "Coffe", "Bottle", "Cocacola","Milk","Fruit" };
		}
		if (current_city >= 4){
			return new string[5]{ "Coffe", "Bottle", "Cocacola","Milk","Fruit" };
		}
		return new string[0]{};
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Moves to the next day and loads its scene. Day 5 loads the Washing scene and the other days
	/// load GamePlay. From day 9, WorldScene is loaded and current_level stays 9. For example, day
	/// 4 becomes day 5 and opens Washing.
	/// </summary>
	public static void nextDay()
	{
		if (current_level < 9) {
			current_level++;
			if (current_level != 5)
				Application.LoadLevel ("GamePlay");
			else
				Application.LoadLevel ("Washing");
		} else {
			Application.LoadLevel("WorldScene");
		}
	}

	/// <summary>
	/// Formats seconds as mm:ss, for example 125.3 gives "02:05". The seconds keep their fraction
	/// and the "00" format rounds them, so 119.6 would print as "01:60". The check below turns that
	/// into "01:59".
	/// </summary>
	public static string convertTimeToHumanReading(float timeLeft)
	{
		string minutes = Mathf.Floor(timeLeft / 60).ToString("00");
		string seconds = (timeLeft % 60).ToString("00");
		if(seconds == "60")
			seconds = "59";
		return minutes + ":" + seconds;
	}

	/// <summary>
	/// Returns 0 when the current slot has never saved gems.
	/// </summary>
	public static long getGems()
	{
		long totalGems = 0;
		if (ES2.Exists (sceneObjectFile + "?tag=totalGem" + selectProfile))
			totalGems = ES2.Load<long> (sceneObjectFile + "?tag=totalGem" + selectProfile);
		return totalGems;
	}

	public static long getCoins()
	{
		long totalCoins = 0 ;
		if (ES2.Exists (sceneObjectFile + "?tag=totalMoney" + selectProfile))
			totalCoins = ES2.Load<long> (sceneObjectFile + "?tag=totalMoney" + selectProfile);
		return totalCoins;
	}

	/// <summary>
	/// Reads another slot without changing selectProfile. It maps profile to a suffix the same way
	/// Awake does, so 0 gives the bare key.
	/// </summary>
	public static long getGemsByProfile(int profile)
	{
		string str = string.Empty;
		if(profile == 0)
		{
			str = string.Empty;
		} else {
			str = profile + string.Empty;
		}

		long totalGems = 0;
		if (ES2.Exists (sceneObjectFile + "?tag=totalGem" + str))
			totalGems = ES2.Load<long> (sceneObjectFile + "?tag=totalGem" + str);
		return totalGems;
	}


	public static long getCoinsByProfile(int profile)
	{
		string str = string.Empty;
		if(profile == 0)
		{
			str = string.Empty;
		} else {
			str = profile + string.Empty;
		}

		long totalCoins = 0 ;
		if (ES2.Exists (sceneObjectFile + "?tag=totalMoney" + str))
			totalCoins = ES2.Load<long> (sceneObjectFile + "?tag=totalMoney" + str);
		return totalCoins;
	}
	/// <summary>
	/// Adds up slots 0, 1 and 2.
	/// </summary>
	public static long getStarsByAllProfile(){
		long totalStar = 0;
		for (int j = 0; j < 3; j++) {
			totalStar = totalStar + getStarsByProfile (j);
		}
		return totalStar;
	}
	/// <summary>
	/// Takes the slot as a parameter, unlike most getters here, and builds its suffix the same way
	/// as getGemsByProfile.
	/// </summary>
	public static long getStarsByProfile(int profile){
		long numberStar = 0;
		string str = profile == 0 ? string.Empty : profile + string.Empty;
		// Reads the slot's day keys totalStar10 to totalStar69 (day + 10 * city). Missing keys count as zero.
		for (int i = 10; i < 70; i++) {
			if(ES2.Exists (sceneObjectFile + "?tag=totalStar"+i+str))
				numberStar = numberStar + ES2.Load<int> (sceneObjectFile + "?tag=totalStar"+i+str);
		}
		return numberStar;
	}

	/// <summary>
	/// Loads the current slot's gem total, adds the change and stores the result, never below zero:
	/// 5 plus -8 saves 0. A negative change also logs a Facebook spend event, but only when
	/// msSingleton exists and FB is initialised. The shop containers are refreshed after the save.
	/// </summary>
	public static void addGems(long gems)
	{
		long totalGems = 0;
		if (ES2.Exists (sceneObjectFile + "?tag=totalGem" + selectProfile))
			totalGems = ES2.Load<long> (sceneObjectFile + "?tag=totalGem" + selectProfile);
		
		totalGems += gems;
		if (totalGems <= 0)
			totalGems = 0;

		if (gems < 0) {
			if (msSingleton != null) {
				msSingleton.parameters = new Dictionary<string, object> (); 
				msSingleton.parameters ["gems"] = (int)gems;
				msSingleton.parameters ["currentcity"] = current_city;
				if (FB.IsInitialized)
					Facebook.Unity.FB.LogAppEvent("fb_mobile_spent_credits", (float)current_level,msSingleton.parameters );
			}
		}
		ES2.Save<long> (totalGems, sceneObjectFile + "?tag=totalGem" + selectProfile);

		// Every object tagged BuyContainer that has a BuyContainerManager gets its gem display
		// refreshed.
		foreach(GameObject child in GameObject.FindGameObjectsWithTag("BuyContainer"))
		{
			if(child)
			{
				BuyContainerManager script = child.GetComponent<BuyContainerManager> ();
				if (script)
					script.updateGems ();
			}
		}
	}
	/// <summary>
	/// The cast drops the fraction toward zero: 2.9 adds 2 and -2.9 takes away 2.
	/// </summary>
	public static void addCoins(float coins){
		addCoins ((long)coins);
	}
	public static void addGems(float gems){
		addGems ((long)gems);
	}
	/// <summary>
	/// Works like addGems, clamping at zero and saving before the refresh. For a negative amount it
	/// logs the spend event straight through msSingleton and FB, without the checks that addGems
	/// makes first.
	/// </summary>
	public static void addCoins(long coins)
	{
		long totalMoney = 0 ;
		if (ES2.Exists (sceneObjectFile + "?tag=totalMoney" + selectProfile))
			totalMoney = ES2.Load<long> (sceneObjectFile + "?tag=totalMoney" + selectProfile);

		totalMoney = totalMoney + coins;
		if (totalMoney <= 0)
			totalMoney = 0;
		
		ES2.Save<long> (totalMoney, sceneObjectFile + "?tag=totalMoney" + selectProfile);

		if (coins < 0) {
			msSingleton.parameters = new Dictionary<string, object> (); 
			msSingleton.parameters ["coins"] = (int)coins;
			msSingleton.parameters ["currentcity"] = current_city;
			
			Facebook.Unity.FB.LogAppEvent("fb_mobile_spent_credits", (float)current_level, msSingleton.parameters );

		}

		foreach(GameObject child in GameObject.FindGameObjectsWithTag("BuyContainer"))
		{
			if(child)
			{
				BuyContainerManager script = child.GetComponent<BuyContainerManager> ();
				if (script)
					script.updateCoins ();
			}
		}
	}

	/// <summary>
	/// A separate running star total under TAG_TOTAL_STARS, kept apart from the per-day star keys
	/// that getStarsByProfile adds up.
	/// </summary>
	public static long getTotalStarInAllLevel(){
		long star = 0;
		if (ES2.Exists (sceneObjectFile + Constants.TAG_TOTAL_STARS + selectProfile))
			star = ES2.Load<long> (sceneObjectFile + Constants.TAG_TOTAL_STARS + selectProfile);
		return star;
	}

	/// <summary>
	/// Adds stars to the running total with no lower clamp, so a negative argument can bring it
	/// below zero.
	/// </summary>
	public static void addStarsForAllLevel(int stars){
		long star = 0;
		if (ES2.Exists (sceneObjectFile + Constants.TAG_TOTAL_STARS + selectProfile))
			star = ES2.Load<long> (sceneObjectFile + Constants.TAG_TOTAL_STARS + selectProfile);
		star += stars;
		ES2.Save<long>(star,sceneObjectFile+Constants.TAG_TOTAL_STARS+selectProfile);
	}
	//post price
	public static void saveFoodDrinkPrice(string foodDrinkKey,int price){
		ES2.Save<int> (price, sceneObjectFile + foodDrinkKey + selectProfile);
	}

	/// <summary>
	/// Returns the base price plus any stored addition. A stored 3 on a base of 12 gives 15, and
	/// with no stored value the base price is returned.
	/// </summary>
	public static int getFoodDrinkPrice(string foodDrinkKey,int originalPrice){

		if (ES2.Exists (sceneObjectFile + foodDrinkKey + selectProfile)) {
			return ES2.Load<int> (sceneObjectFile + foodDrinkKey + selectProfile) + originalPrice;
		} else {
			return originalPrice;
		}
	}
	//end

	public static void missionGetComplete(int index,bool complete){
		// Unlocks the achievement with the same index before saving the flag, whatever value
		// complete has.
		GameAchievements.instance.UnlockAchievements(index);
		ES2.Save<bool>(complete,sceneObjectFile+Constants.TAG_MISSION_COMPLETE+index+selectProfile);
		Debug.Log ("Luu mission:::::::::::::" + index + ":value" + complete);
	}

	/// <summary>
	/// Calls UnlockAchievements whenever the key exists, even when the stored flag is false. It
	/// returns false when no key exists.
	/// </summary>
	public static bool isMissionIndexCompleted(int index){
		if (ES2.Exists (sceneObjectFile + Constants.TAG_MISSION_COMPLETE + index+selectProfile)){
			GameAchievements.instance.UnlockAchievements(index);
			return ES2.Load<bool> (sceneObjectFile + Constants.TAG_MISSION_COMPLETE + index+selectProfile);
		}else{
			return false;
		}
	}

	/// <summary>
	/// Stores the collected flag separately from the completed flag, under TAG_MISSION_COLLECT.
	/// </summary>
	public static void missionGetCollect(int index,bool collect){
		ES2.Save<bool>(collect,sceneObjectFile+Constants.TAG_MISSION_COLLECT+index+selectProfile);
	}

	/// <summary>
	/// Returns false when nothing has been stored yet.
	/// </summary>
	public static bool isMissionIndexCollected(int index){
		if (ES2.Exists (sceneObjectFile + Constants.TAG_MISSION_COLLECT + index+selectProfile))
			return ES2.Load<bool> (sceneObjectFile + Constants.TAG_MISSION_COLLECT + index+selectProfile);
		else
			return false;
	}

	/// <summary>
	/// Raises the saved upgrade level by one and caps it at 4: a stored 4 stays 4. The key joins
	/// type and idIngredient, so each pair has its own level.
	/// </summary>
	public static void addUpgradeFor(string type,string idIngredient){
		int level = 0;
		if (ES2.Exists (sceneObjectFile + type + idIngredient + selectProfile))
			level = ES2.Load<int> (sceneObjectFile + type + idIngredient + selectProfile);
		if(level < 4)
		ES2.Save<int>(level+1,sceneObjectFile+type+idIngredient+selectProfile);
	}

	/// <summary>
	/// Returns 0 when the pair has never been upgraded.
	/// </summary>
	public static int getUpgradeFor(string type,string idIngredient){
		int level = 0;
		if (ES2.Exists (sceneObjectFile + type + idIngredient + selectProfile))
			level = ES2.Load<int> (sceneObjectFile + type + idIngredient + selectProfile);
		return level;
	}

	/// <summary>
	/// Adds to a long counter stored under the given key for the current slot. There is no clamp,
	/// so negative numbers lower it.
	/// </summary>
	public static void addObjectMission(string type, int number){
		long number_total = 0 ;
		if (ES2.Exists (sceneObjectFile + type + selectProfile))
			number_total = ES2.Load<long> (sceneObjectFile + type + selectProfile);
		number_total += number;
		ES2.Save<long> (number_total, sceneObjectFile + type + selectProfile);
	}

	public static long getObjectMission(string type){
		long number_total = 0;
		if (ES2.Exists (sceneObjectFile + type + selectProfile))
			number_total = ES2.Load<long> (sceneObjectFile + type + selectProfile);
		return number_total;
	}

	/// <summary>
	/// The stored value is loaded and then overwritten, so the net effect is saving number as the
	/// new counter value.
	/// </summary>
	public static void replaceNumber(string type, long number){
		long number_total = 0 ;
		if (ES2.Exists (sceneObjectFile + type + selectProfile))
			number_total = ES2.Load<long> (sceneObjectFile + type + selectProfile);
		number_total = number;
		ES2.Save<long> (number_total, sceneObjectFile + type + selectProfile);
	}

	/// <summary>
	/// Same add-and-save counter as addObjectMission; Awake uses it to count app opens.
	/// </summary>
	public static void addNumberCount (string type, int number){
		long number_total = 0;
		if (ES2.Exists (sceneObjectFile + type + selectProfile))
			number_total = ES2.Load<long> (sceneObjectFile + type + selectProfile);
		number_total += number;
		ES2.Save<long> (number_total, sceneObjectFile + type + selectProfile);
	}
	public static long getNumberCount (string type){
		long number_total = 0;
		if (ES2.Exists (sceneObjectFile + type + selectProfile))
			number_total = ES2.Load<long> (sceneObjectFile + type + selectProfile);
		return number_total;
	}

	/// <summary>
	/// Adds to the tip total under TAG_NUMBER_TIP with no clamp.
	/// </summary>
	public static void addTip(long numberTip)
	{
		long totalTip = 0 ;
		if (ES2.Exists (sceneObjectFile + Constants.TAG_NUMBER_TIP + selectProfile))
			totalTip = ES2.Load<long> (sceneObjectFile + Constants.TAG_NUMBER_TIP + selectProfile);
		totalTip = totalTip + numberTip;
		ES2.Save<long> (totalTip, sceneObjectFile + Constants.TAG_NUMBER_TIP + selectProfile);
	}
	public static long getTotalTip(){
		long tip = 0;
		if (ES2.Exists (sceneObjectFile + Constants.TAG_NUMBER_TIP + selectProfile))
			tip = ES2.Load<long> (sceneObjectFile + Constants.TAG_NUMBER_TIP + selectProfile);
		return tip;
	}
	/// <summary>
	/// Adds to the lifetime earnings under TAG_NUMBER_MONEY_EARN with no clamp.
	/// </summary>
	public static void addTotalMoneyEarn(long moneyEarn)
	{
		long totalMoneyEarn = 0 ;
		if (ES2.Exists (sceneObjectFile + Constants.TAG_NUMBER_MONEY_EARN + selectProfile))
			totalMoneyEarn = ES2.Load<long> (sceneObjectFile + Constants.TAG_NUMBER_MONEY_EARN + selectProfile);
		totalMoneyEarn = totalMoneyEarn + moneyEarn;
		ES2.Save<long> (totalMoneyEarn, sceneObjectFile + Constants.TAG_NUMBER_MONEY_EARN + selectProfile);
	}
	public static long getTotalMoneyEarn(){
		long moneyEarn = 0;
		if (ES2.Exists (sceneObjectFile + Constants.TAG_NUMBER_MONEY_EARN + selectProfile))
			moneyEarn = ES2.Load<long> (sceneObjectFile + Constants.TAG_NUMBER_MONEY_EARN + selectProfile);
		return moneyEarn;
	}
	/// <summary>
	/// Looks up the panel by its full path "UI Root/Camera/Panel" instead of the first object named
	/// "Panel", then plays the usual 0.9 to 0.85 bounce.
	/// </summary>
	public static void openCoinPanel(){
		GameObject coinPanel = MonoBehaviour.Instantiate(Resources.Load("Prefab/CoinPanel"), Vector3.zero, Quaternion.identity) as GameObject;

		GameObject panel = GameObject.Find ("UI Root/Camera/Panel");
		
		coinPanel.transform.parent = panel.transform;
		coinPanel.SetActive (true);
		coinPanel.transform.localScale = new Vector3 (0.9f, 0.9f, 1.0f);
		coinPanel.transform.localPosition = Vector3.zero;
		
		LeanTween.scale(coinPanel,new Vector3(0.85f,0.85f,1.0f),0.3f).setEase(LeanTweenType.easeInBack).setOnComplete( () => {
			LeanTween.scale(coinPanel,new Vector3(0.9f,0.9f,1.0f),0.3f).setEase(LeanTweenType.easeOutBack).setOnComplete( () => {
			});
		});
	}
	
	/// <summary>
	/// Same placement and bounce as openCoinPanel, using the GemPanel prefab.
	/// </summary>
	public static void openGemPanel(){
		GameObject gemPanel = MonoBehaviour.Instantiate(Resources.Load("Prefab/GemPanel"), Vector3.zero, Quaternion.identity) as GameObject;
		
		GameObject panel = GameObject.Find ("UI Root/Camera/Panel");
		
		gemPanel.transform.parent = panel.transform;
		gemPanel.SetActive (true);
		gemPanel.transform.localScale = new Vector3 (0.9f, 0.9f, 1.0f);
		gemPanel.transform.localPosition = Vector3.zero;
		
		LeanTween.scale(gemPanel,new Vector3(0.85f,0.85f,1.0f),0.3f).setEase(LeanTweenType.easeInBack).setOnComplete( () => {
			LeanTween.scale(gemPanel,new Vector3(0.9f,0.9f,1.0f),0.3f).setEase(LeanTweenType.easeOutBack).setOnComplete( () => {
			});
		});
	}
	//END

	//save a city is unclocked
	public static bool isActiveCity (string cityID) {
		// City "1" is always open. Any other city needs a saved true flag for the current slot.
		if (cityID == "1") {
			return true;
		} else if (ES2.Exists (sceneObjectFile + "?tag=lastActiveCity-" + cityID +string.Empty + selectProfile)) {
			return ES2.Load<bool> (sceneObjectFile + "?tag=lastActiveCity-" + cityID + string.Empty + selectProfile);
		}

		return false;
	}
	/// <summary>
	/// Saves the unlock for the current slot only and logs the flag read back through isActiveCity.
	/// </summary>
	public static void updateCityActive (string cityID) {
		Debug.Log ("level nay dc unlock............" + cityID);
		ES2.Save<bool> (true, sceneObjectFile + "?tag=lastActiveCity-" + cityID +string.Empty + selectProfile);
		Debug.Log ("duoc mua hay khonggggggg............"+isActiveCity (cityID));
	}

	/// <summary>
	/// Shows no ad when the current slot has bought ad removal. showApplovin also checks the
	/// separate "give_noads" key on its own.
	/// </summary>
	public static void callAd()
	{
		if (!isSaveRemoveAds ()) {
			showApplovin ();
		}
	}

	/// <summary>
	/// Marks the level-up screen for levelUp as seen for the current slot; isLevelUpOpened reads it
	/// back.
	/// </summary>
	public static void saveLevelUpOpen(long levelUp)
	{
		ES2.Save<bool> (true, sceneObjectFile + Constants.LEVEL_x_OPEN + levelUp+selectProfile);
	}
	public static bool isLevelUpOpened(long levelUp)
	{
		if (ES2.Exists (sceneObjectFile + Constants.LEVEL_x_OPEN + levelUp + selectProfile))
		{
			return ES2.Load<bool> (sceneObjectFile + Constants.LEVEL_x_OPEN + levelUp + selectProfile);
		}
		return false;
	}

	/// <summary>
	/// The flag is saved per slot, so callAd still shows ads while another slot is selected.
	/// </summary>
	public static void saveRemoveAds()
	{
		ES2.Save<bool> (true, sceneObjectFile + Constants.REMOVE_ADS+selectProfile);
	}
	public static bool isSaveRemoveAds()
	{
		if (ES2.Exists (sceneObjectFile + Constants.REMOVE_ADS + selectProfile))
		{
			return ES2.Load<bool> (sceneObjectFile + Constants.REMOVE_ADS + selectProfile);
		}
		return false;
	}
	//save something with key
	public static void saveSomething(string key)
	{
		// Generic per-slot flags. resetSaveSomething writes false instead of removing the key, so
		// isSaveSomething returns false whether the key is missing or reset.
		ES2.Save<bool> (true, sceneObjectFile + key+selectProfile);
	}

	public static void resetSaveSomething(string key)
	{
		ES2.Save<bool> (false, sceneObjectFile + key + selectProfile);
	}

	public static bool isSaveSomething(string key)
	{
		if (ES2.Exists (sceneObjectFile + key + selectProfile))
		{
			return ES2.Load<bool> (sceneObjectFile + key + selectProfile);
		}
		return false;
	}

	public static void saveCurrentDayUnlocked(int currentlyDay)
	{
		// Saves the unlocked day for the current slot; getCurrentDayUnlocked returns 0 if none is
		// stored.
		ES2.Save<int> (currentlyDay, sceneObjectFile + Constants.CURRENT_DAY_UNLOCKED+selectProfile);
	}
	public static int getCurrentDayUnlocked()
	{
		if (ES2.Exists (sceneObjectFile + Constants.CURRENT_DAY_UNLOCKED + selectProfile))
		{
			return ES2.Load<int> (sceneObjectFile + Constants.CURRENT_DAY_UNLOCKED + selectProfile);
		}
		return 0;
	}
	//local notification
	public static void localNotifyMessage(){
		// Schedules one Android notification per entry in a "|" separated list of delays. By
		// default each entry counts days of 86400 seconds, so "1|3" fires after 86400 s and 259200
		// s. A stored plist replaces the list: when TestMode_PN is "YES", the entries count
		// minutes of 60 seconds. Notifications get ids 1, 2, 3 and so on in list order.
		string timeShowNofive = "1|3|7|14|30|40|50";
		int timer = 86400;
		if(ES2.Exists(sceneObjectFile+"?tag=Ratting")){
			
			Dictionary<string,object> plistValue = (Dictionary<string,object>)PlistCS.Plist.readPlistSource(ES2.Load<string>(sceneObjectFile+"?tag=Ratting"));
			TestModePN = plistValue["TestMode_PN"].ToString();
			if(TestModePN == "YES"){//Plist support
				timeShowNofive = plistValue["TimePushNotificationByMinutes"].ToString();
				timer = 60;
			}else{
				timer = 86400;
				timeShowNofive = plistValue["TimePushNotificationByDays"].ToString();
			}
			Debug.Log ("this is load on plist--------"+timeShowNofive+" "+TestModePN);
		}
		timeDayPN = timeShowNofive.Split('|');
		for(int i=0; i<timeDayPN.Length;i++){
			Debug.Log ("Push notification time:"+int.Parse(timeDayPN[i].ToString()));
			string msg = getRandomMessage();
			// Delay in seconds is the unit times the entry, for example 86400 × 7 = 604800 for the
			// seventh-day notification.
			int endTime = timer*int.Parse(timeDayPN[i].ToString());
			Debug.Log ("Push notification time:"+endTime);
			AndroidNotificationBuilder builder = new AndroidNotificationBuilder( i+1, "Deli Dash", msg, endTime);
			builder.SetIconName("app_icon");
			builder.SetLargeIcon("app_icon");
			Debug.Log ("Push notification massage:"+msg);
			SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification(builder);
		}
		// Set after scheduling so other code can tell the notifications were already queued.
		isLoadNotification = true;
	}

	public static string getRandomMessage(){
		return localNotify[UnityEngine.Random.Range(0,localNotify.Length)];
	}
	//FB CONFIG
	public void FBLogin() {
		// Asks only for read permissions, and only when not logged in. LoggedIn just logs the
		// outcome.
		if (!Facebook.Unity.FB.IsLoggedIn) 
		{
			var perms = new List<string>(){"public_profile", "email", "user_friends"};
			Facebook.Unity.FB.LogInWithReadPermissions(perms, msSingleton.LoggedIn);
		}
	}

	/// <summary>
	/// Each call does at most one step. Without a login it only starts the login. After login but
	/// without publish permission it only asks for that permission. Only a call made with both in
	/// place captures and posts the screenshot, so the caller has to call again after each step.
	/// </summary>
	public static void shareFB(string msg)
	{
		if (!FB.IsLoggedIn)
		{	
			msSingleton.FBLogin ();
		} else {
			foreach (string permission in AccessToken.CurrentAccessToken.Permissions) {
				MonoBehaviour.print (permission);
			}

			// Checks for the substring "publish" in the comma-joined permission list. Without it,
			// this call only asks for the permission, like the login above.
			if (!Utilities.ToCommaSeparateList (AccessToken.CurrentAccessToken.Permissions).Contains ("publish")) {
				var perms = new List<string>(){"publish_actions"};
				Facebook.Unity.FB.LogInWithPublishPermissions(perms, msSingleton.LoggedIn);
			}
			else
				msSingleton.StartCoroutine(msSingleton.TakeScreenshot(msg));
		}
	}

	/// <summary>
	/// Reports the score to the leaderboard set in AndroidLeaderboardID, through Unity's Social
	/// API. The callback only logs success or failure.
	/// </summary>
	public void SubmitScore(int score)
	{
		leaderboardID = AndroidLeaderboardID;
		Social.ReportScore(score, leaderboardID, success => {
			Debug.Log(success ? "Sucess" : "Fail");
		});
	}

	private string leaderboardID;
	public string iOSLeaderboardID;
	public string AndroidLeaderboardID;

	/// <summary>
	/// Callback for both login requests; it only logs whether the user ended up logged in.
	/// </summary>
	private void LoggedIn(IResult result) {
		if (FB.IsLoggedIn) {
			Debug.Log (FB.IsLoggedIn);
		} else {
			Debug.Log("User cancelled login");
		}
	}

	/// <summary>
	/// Waits for the end of the frame so that the whole frame has been drawn before ReadPixels
	/// copies the screen. The copy is taken without alpha, encoded as PNG and the texture
	/// destroyed. The image and message are posted as form fields to me/photos. The SharePost event
	/// is logged as soon as the request starts, not after it succeeds.
	/// </summary>
	IEnumerator TakeScreenshot(string message)
	{
		yield return new WaitForEndOfFrame();

		var width = Screen.width;
		var height = Screen.height;
		var tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		tex.ReadPixels(new Rect(0f, 0f, width, height), 0, 0);
		tex.Apply();
		byte[] screenshot = tex.EncodeToPNG();
		Destroy(tex);

		var wwwForm = new WWWForm();
		wwwForm.AddBinaryData("image", screenshot, "cs.png");
		wwwForm.AddField("message", message);

		FB.API("me/photos", Facebook.Unity.HttpMethod.POST, TookAScreenshot, wwwForm);

		msSingleton.parameters = new Dictionary<string, object>(); 
		msSingleton.parameters["currentcity"] = current_city;

		Facebook.Unity.FB.LogAppEvent("SharePost", (float)current_level, msSingleton.parameters);
	}

	/// <summary>
	/// Only logs a failed upload; a successful one does nothing further.
	/// </summary>
	public void TookAScreenshot(IResult result) {
		if (result.Error != null)
		{
			Debug.Log(result.Error);
		}
	}

	//Sound
	public static void soundClick() {
		// Loads the click clip from Resources on each call and plays it through NGUITools.
		AudioClip click1 = (AudioClip)Resources.Load("Sound/click", typeof(AudioClip));
		NGUITools.PlaySound (click1);
	}

	//new added sound from unity
	public AudioClip soundGemsCollectClip;
	/// <summary>
	/// Needs an AudioSource on the same GameObject. Assigning the clip and calling Play starts the
	/// clip from its beginning on every call.
	/// </summary>
	public void soundGemsCollect() {
		this.GetComponent<AudioSource>().clip = soundGemsCollectClip;
		this.GetComponent<AudioSource>().Play();
		print("collectGemsSound");
	}

	/// <summary>
	/// Opens the starter pack offer under "UI Root/Camera/Panel" with the usual 0.9 to 0.85 bounce.
	/// </summary>
	public static void showStarterPack(){
		Debug.Log ("show SPPPPPPPPPPPPPPPPPPPPPPPPPPPPPPPP");
		GameObject startPack = MonoBehaviour.Instantiate(Resources.Load("Prefab/Startpacker"), Vector3.one, Quaternion.identity) as GameObject;
		GameObject panel = GameObject.Find("UI Root/Camera/Panel");
		startPack.transform.parent = panel.transform;
		startPack.transform.localPosition = Vector3.zero;
		startPack.transform.localScale = new Vector3 (0.9f,0.9f,1);
		startPack.SetActive (true);
		LeanTween.scale(startPack,new Vector3(0.85f,0.85f,1.0f),0.3f).setEase(LeanTweenType.easeInBack).setOnComplete( () => {
			LeanTween.scale(startPack,new Vector3(0.9f,0.9f,1.0f),0.3f).setEase(LeanTweenType.easeOutBack).setOnComplete( () => {
			});
		});
	}

	/// <summary>
	/// Attaches the panel to the first result screen it finds, in this order: game over inside the
	/// inner Panel, game over at the top level, wrong-order screen at the top level, then
	/// wrong-order screen inside the inner Panel. The "(Clone)" names are the ones Instantiate
	/// gives. If none exists, the panel stays at the scene root.
	/// </summary>
	public static void openMyRestPanel(){
		GameObject myRestPanel = MonoBehaviour.Instantiate(Resources.Load("Prefab/MyRestaurantPanel"), Vector3.zero, Quaternion.identity) as GameObject;
		if (GameObject.Find ("UI Root/Camera/Panel/Panel/GameOverPrefab(Clone)")){
			myRestPanel.transform.parent = GameObject.Find ("UI Root/Camera/Panel/Panel/GameOverPrefab(Clone)").transform;
		} else{
			if (GameObject.Find ("UI Root/Camera/Panel/GameOverPrefab(Clone)")){
				myRestPanel.transform.parent = GameObject.Find ("UI Root/Camera/Panel/GameOverPrefab(Clone)").transform;
			} else if (GameObject.Find ("UI Root/Camera/Panel/GameWrong(Clone)") ){
				myRestPanel.transform.parent = GameObject.Find ("UI Root/Camera/Panel/GameWrong(Clone)").transform;
			} else if (GameObject.Find ("UI Root/Camera/Panel/Panel/GameWrong(Clone)") ){
				myRestPanel.transform.parent = GameObject.Find ("UI Root/Camera/Panel/Panel/GameWrong(Clone)").transform;
			}
		}
		myRestPanel.SetActive (true);
		myRestPanel.transform.localScale = Vector3.one;
		myRestPanel.transform.localPosition = Vector3.zero;
		LeanTween.scale(myRestPanel,new Vector3(0.95f,0.95f,1.0f),0.3f).setEase(LeanTweenType.easeInBack).setOnComplete( () => {
			LeanTween.scale(myRestPanel, new Vector3(1.0f, 1.0f, 1.0f), 0.3f).setEase(LeanTweenType.easeOutBack).setOnComplete(() => {
			});
		});

	}

	/// <summary>
	/// Both branches use the PopUp100Coins prefab and only switch which children show. The coin
	/// version shows the coin icon and a "100" label; the gem version shows the gem icon with the
	/// x1 child and a blank label. A depth of 999 places the popup above NGUI panels that have
	/// lower depths.
	/// </summary>
	public static void showYouEarnPrefab(bool is100FreeCoin)
	{
		if (is100FreeCoin) {
			GameObject popUpcoins = MonoBehaviour.Instantiate (Resources.Load ("Prefab/PopUp100Coins"), Vector3.one, Quaternion.identity) as GameObject;
			GameObject panel = GameObject.Find ("UI Root/Camera/Panel");
			popUpcoins.transform.GetComponent<UIPanel> ().depth = 999;
			popUpcoins.transform.parent = panel.transform;
			popUpcoins.transform.localPosition = Vector3.zero;
			popUpcoins.transform.localScale = new Vector3 (0.9f, 0.9f, 1.0f);
			popUpcoins.GetComponent<PopUpCoinGemFree> ().coins.SetActive (true);
			popUpcoins.GetComponent<PopUpCoinGemFree> ().gem.SetActive (false);
			popUpcoins.GetComponent<PopUpCoinGemFree> ().lbl.GetComponent<UILabel> ().text = "  100 ";
			popUpcoins.SetActive (true);
			LeanTween.scale (popUpcoins, new Vector3 (0.85f, 0.85f, 1.0f), 0.3f).setEase (LeanTweenType.easeInBack).setOnComplete (() => {
				LeanTween.scale (popUpcoins, new Vector3 (0.9f, 0.9f, 1.0f), 0.3f).setEase (LeanTweenType.easeOutBack).setOnComplete (() => {
				});
			});
			CLICK_100_FREE_COIN = true;
		} else {
			GameObject popUpgem = MonoBehaviour.Instantiate (Resources.Load ("Prefab/PopUp100Coins"), Vector3.one, Quaternion.identity) as GameObject;
			GameObject panel = GameObject.Find ("UI Root/Camera/Panel");
			popUpgem.transform.GetComponent<UIPanel> ().depth = 999;
			popUpgem.transform.parent = panel.transform;
			popUpgem.transform.localPosition = Vector3.zero;
			popUpgem.transform.localScale = new Vector3 (0.9f, 0.9f, 1.0f);
			popUpgem.GetComponent<PopUpCoinGemFree> ().coins.SetActive (false);
			popUpgem.GetComponent<PopUpCoinGemFree> ().gem.SetActive (true);
			popUpgem.GetComponent<PopUpCoinGemFree> ().x1.SetActive (true);
			popUpgem.GetComponent<PopUpCoinGemFree> ().lbl.GetComponent<UILabel> ().text = "   ";
			popUpgem.SetActive (true);
			CLICK_100_FREE_COIN = false;
			LeanTween.scale (popUpgem, new Vector3 (0.85f, 0.85f, 1.0f), 0.3f).setEase (LeanTweenType.easeInBack).setOnComplete (() => {
				LeanTween.scale (popUpgem, new Vector3 (0.9f, 0.9f, 1.0f), 0.3f).setEase (LeanTweenType.easeOutBack).setOnComplete (() => {
				});
			});
		}
	}

	/// <summary>
	/// Unpauses the game, then opens the video offer set up for coins. Children 7, 8 and 4 are
	/// picked by position, so reordering the prefab's children changes which objects are hidden,
	/// shown and labelled.
	/// </summary>
	public static void showDontMissOutPopUp(){
		soundClick ();
		if (currentState == GameState.GamePause) {
			currentState = GameState.GameRunning;
		}
		GameObject video = MonoBehaviour.Instantiate (Resources.Load ("Prefab/PopupVideo"), Vector3.one, Quaternion.identity) as GameObject;
		GameObject panel = GameObject.Find ("Panel");
		video.transform.parent = panel.transform;
		video.transform.localScale = Vector3.one;
		video.transform.localPosition = Vector3.zero;
		video.transform.GetChild (7).gameObject.SetActive (false);
		video.transform.GetChild (8).gameObject.SetActive (true);
		video.transform.GetChild (4).gameObject.GetComponent<UILabel> ().text = " 100 ";
		video.SetActive (true);
		AdsviewVideo.isCoin = true;
		LeanTween.scale (video, new Vector3 (0.95f, 0.95f, 1.0f), 0.3f).setEase (LeanTweenType.easeInBack).setOnComplete (() => {
			LeanTween.scale (video, new Vector3 (1.0f, 1.0f, 1.0f), 0.3f).setEase (LeanTweenType.easeOutBack).setOnComplete (() => {
			});
		});
	}

	/// <summary>
	/// Only writes a log line; no ad is shown.
	/// </summary>
	public static void showALWithCBBackup()
	{
		Debug.Log("Displaying ads with CB backup");
	}

	/// <summary>
	/// The "give_noads" check uses a bare key with no file prefix or slot suffix. A ready Google
	/// interstitial is shown and clears placeMenu and clickNoViewVideo, then the next one is
	/// requested. An AppLovin interstitial is preloaded even when ads are turned off.
	/// </summary>
	public static void showCB()
	{
		if (!ES2.Exists ("give_noads")) {
			if (GoogleMobileAd.IsInterstitialReady) {
				GoogleMobileAd.ShowInterstitialAd ();
				placeMenu = false;
				clickNoViewVideo = false;
			}
			GoogleMobileAd.StartInterstitialAd ();
			GoogleMobileAd.LoadInterstitialAd ();
		}
		AppLovin.PreloadInterstitial ();
	}

	/// <summary>
	/// Same steps as showCB, followed by a log line.
	/// </summary>
	public static void showCBWithALBackUp()
	{
		if (!ES2.Exists ("give_noads")) {
			if (GoogleMobileAd.IsInterstitialReady) {
				GoogleMobileAd.ShowInterstitialAd ();
				placeMenu = false;
				clickNoViewVideo = false;
			}
			GoogleMobileAd.StartInterstitialAd ();
			GoogleMobileAd.LoadInterstitialAd ();
		}
		AppLovin.PreloadInterstitial();
		Debug.Log("---show CB with AL backup after loading----- ");
	}

	
	/// <summary>
	/// Prefers a preloaded AppLovin interstitial and falls back to a ready Google one, after which
	/// it requests an AppLovin rewarded interstitial. A new Google interstitial is loaded even when
	/// ads are turned off.
	/// </summary>
	public static void showApplovin()
	{
		Debug.Log("---mira---show ads on game ");
		if (!ES2.Exists ("give_noads")) {
			if (AppLovin.HasPreloadedInterstitial())
			{
				AppLovin.ShowInterstitial();
			}else if (GoogleMobileAd.IsInterstitialReady) {
				GoogleMobileAd.ShowInterstitialAd ();
				AppLovin.LoadRewardedInterstitial ();
			}
		}
		GoogleMobileAd.LoadInterstitialAd ();
	}

	//Calculator star collect in day
	public static int calculateStarInDay(int coins,int oneStar,int twoStar,int threeStar){
		// Compares coins with three thresholds. With thresholds 50, 100 and 150, 40 coins give 0
		// stars, 120 give 2 and 150 give 3. The thresholds are expected in ascending order.
		long numberOfCoin = coins;
		int numberStar = 0;
		if(numberOfCoin < oneStar){
			numberStar = 0;
		}else if(numberOfCoin >= oneStar && numberOfCoin < twoStar){
			numberStar = 1;
		}else if(numberOfCoin >= twoStar && numberOfCoin < threeStar){
			numberStar = 2;
		}else if(numberOfCoin >= threeStar){
			numberStar = 3;
		}

		return numberStar;
	}

	/// <summary>
	/// Places the loading overlay at depth 999 under the UI panel, with no bounce.
	/// </summary>
	public static void loadingScreen(){//loadingPrefab
		GameObject panelLoadingScene = MonoBehaviour.Instantiate (Resources.Load ("Prefab/loadingPrefab"), Vector3.one, Quaternion.identity) as GameObject;
		GameObject panel = GameObject.Find ("UI Root/Camera/Panel");
		panelLoadingScene.transform.parent = panel.transform;
		panelLoadingScene.transform.localScale = Vector3.one;
		panelLoadingScene.transform.localPosition = Vector3.zero;
		panelLoadingScene.transform.GetComponent<UIPanel> ().depth = 999;
	}
	
	/// <summary>
	/// Opens any Resources prefab by name under the UI panel with the given NGUI depth, scale and
	/// local position. The prefab must have a UIPanel on its root.
	/// </summary>
	public static void showAnPrefab(string name,int dept,Vector3 localScale,Vector3 position){
		GameObject panelLoadingScene = MonoBehaviour.Instantiate (Resources.Load ("Prefab/" + name), Vector3.one, Quaternion.identity) as GameObject;
		GameObject panel = GameObject.Find ("UI Root/Camera/Panel");
		panelLoadingScene.transform.parent = panel.transform;
		panelLoadingScene.transform.localScale = localScale;
		panelLoadingScene.transform.localPosition = position;
		panelLoadingScene.transform.GetComponent<UIPanel> ().depth = dept;
	}

	/// <summary>
	/// Instantiates a prefab passed in by the caller rather than one loaded by name, at panel depth
	/// 18. It starts at 0.95, dips to 0.8 and settles at 0.85, so it ends smaller than it started.
	/// </summary>
	public static void playButton (GameObject panel, GameObject stagePanelPrefab) {
		soundClick ();
		GameObject stagePanel = MonoBehaviour.Instantiate(stagePanelPrefab, Vector3.one, Quaternion.identity) as GameObject;

		stagePanel.GetComponent<UIPanel>().depth = 18;
		stagePanel.transform.parent = panel.transform;
		stagePanel.transform.localPosition = new Vector3 (0f, 0f, 0f);
		stagePanel.transform.localScale = new Vector3 (0.95f, 0.95f, 1.0f);
		stagePanel.SetActive (true);
		LeanTween.scale(stagePanel,new Vector3(0.8f,0.8f,1.0f),0.3f).setEase(LeanTweenType.easeInBack).setOnComplete( () => {
			LeanTween.scale(stagePanel,new Vector3(0.85f,0.85f,1.0f),0.3f).setEase(LeanTweenType.easeOutBack).setOnComplete( () => {
			});
		});
	}
}
