/*
 * Runs one level of a food-serving game from setup to scoring. Start reads the level's star
 * thresholds, art and stock and shows any unlock or goal popups; restartGame or startGame then
 * clears the four customer slots and objectContain and, through delayShowPopup, seats a customer
 * and sets isReadyToCountTime so Update counts down. A TouchKit pan gesture registered in OnEnable
 * picks objects up and, on release, places them into objectContain over khay, serves it, hands
 * over drinks or bins it. Tutorial levels advance through the shared helpb counter, which gates
 * input. GameOver scores coins against the thresholds and saves money, stars and unlocks.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections;
using System.Collections.Generic;
using System;
using Facebook.Unity;

public class PlayGameController : MonoBehaviour {

	/// <summary>
	/// Awake assigns this only while it is null; under Unity's overloaded ==, a destroyed earlier
	/// controller also compares equal to null, so a reloaded scene registers its new controller.
	/// </summary>
	public static PlayGameController instance;
    /// <summary>
    /// Service times appended by addService as boxed values. bestTime and averageTime unbox each
    /// entry with a float cast, so anything other than a float stored here would throw
    /// InvalidCastException when the game-over panel is filled.
    /// </summary>
    public ArrayList TimeService = new ArrayList();
    /// <summary>
    /// Per-slot flags for customer slots 0 to 3, all starting true. checkRemovePaidMoney reads them
    /// and RemovePaidMoney writes them; the seating methods only pick a slot whose flag is true and
    /// set it to false once a customer is placed there.
    /// </summary>
    private bool slot0 = true;
    private bool slot1 = true;
    private bool slot2 = true;
    private bool slot3 = true;

    /// <summary>
    /// Update sets the bar's value every frame to currentLevelCoins divided by threeStar, then
    /// compares that value with the one- and two-star fractions to fire the star effects.
    /// </summary>
    [Header("ProgressBar Coins")]
    public UIProgressBar coinsProgressBar;
    public GameObject blurBg;
    public GameObject moreInfo;
    public Camera camera;
    [Header("Food items")]
    public List<GameObject> foodItems = new List<GameObject>();
    [Header("Utensils")]
    public List<GameObject> utensils = new List<GameObject>();

    [Header("Prefab/PopupGoaLevel")]
    public GameObject popupGoalLevel;

    [Header("Prefab/Common/TitlePanel")]
    public GameObject TitlePanel;
    [Header("Prefab/PopupReward5Gems")]
    public GameObject PopupReward5Gems;


    [Header("CoinPanel,GemPanel")]
    public GameObject CoinPanel;
    [Header("CoinPanel,GemPanel")]
    public GameObject GemPanel;

    [HeaderAttribute("Pause Menu")]
    public GameObject PauseMenu;

    [HeaderAttribute("In-game Customer")]
    public GameObject character;

    public GameObject[] go_foodAndUtensils;

    /// <summary>
    /// Found in Start by the BuyContainer tag; creditCoins feeds it the running coin total and
    /// GameOver calls its updateXP.
    /// </summary>
    GameObject buyObj;
    BuyContainerManager buy;

    /// <summary>
    /// Day statistics for the game-over panel: thrown and servedCount add one each, TipsCount adds
    /// the given tip amount.
    /// </summary>
    int throwCount;
    int serveCount;
    int tipsCount;

    /// <summary>
    /// Coins picked up during this level. Only creditCoins adds to it; Update turns it into the
    /// progress bar and star effects, and GameOver compares it with oneStar and passes it to
    /// calculateStarInDay.
    /// </summary>
    public int currentLevelCoins = 0;
    /// <summary>
    /// Star burst animators in threshold order (one, two, three stars). Update activates each one
    /// once and destroys its object ten seconds later.
    /// </summary>
    public Animator[] starAnims;
    [Header("Progress stars")]
    public GameObject[] coinStars;
    /// <summary>
    /// Latches so each star's effect in Update fires only once.
    /// </summary>
    bool oneStarAchieved = false;
    bool twoStarAchieved = false;
    bool threeStarAchieved = false;

    /// <summary>
    /// Keeps Update from starting the final two-second coin pick-up delay more than once.
    /// </summary>
    bool hasPickedUpLastCoins = false;

    /// <summary>
    /// Seconds left in the level. Start, restartGame and startGame set it to 60 for city 1 levels
    /// below 6 and to 120 otherwise; Update subtracts Time.deltaTime only while the game is
    /// running, no tutorial is active and isReadyToCountTime is set.
    /// </summary>
    public float timeLeft = 15.0f;
    public UILabel timeLabel;
    public GameObject gameOverPrefab;
    public GameObject gamewrongPrefab;
    public GameObject unlockNewCharPrefab;
    public GameObject unlockNewFoodPrefab;
    public GameObject currentSelectObject;
    public GameObject[] invisibleObjectSelect;
    public GameObject khay;
    public GameObject Plate;
    public GameObject objectContain;
    public PanelItemController drinkPanel;
    public StockPanelController stockPanel;
    public GameObject cartButton;
    public GameObject drinkButton;
    public GameObject topBarPreventClick;
    [HeaderAttribute("Prefab/ErrorFood")]
    public GameObject errorFood;
    [HeaderAttribute("Prefab/ErrorFoodPerson")]
    public GameObject errorFoodPersonObj;
    public GameObject PNPopupInfo;
    [HeaderAttribute("Prefab/PopupOverGems")]
    public GameObject popUpOverGems;
    public GameObject[] personArray;
    public GameObject[] stepsHelpArray;
    public GameObject[] stepsHelpArrayDayTwo;
    public GameObject[] stepsHelpArrayDayThree;
    public GameObject[] stepsHelpArrayDayFour;
    /// <summary>
    /// Tutorial step counter shared by every nextHelp method. Besides the plain 0, 1, 2 sequence it
    /// takes -4 to -1 for the level-0 intro, 987 as the first level-3 pause and 100 for the level-0
    /// trash step; Update, the pan gesture and openBuyConfirmsPopup compare it with fixed values to
    /// decide which drags, taps and buttons count.
    /// </summary>
    public int helpb = 0;
    public GameObject helpObject;
    public GameObject nextButton;
    public GameObject helpContainer;
    public GameObject[] bakeryFomulaObsject;
    public GameObject khayItem;
    /// <summary>
    /// Set when a piece is placed in objectContain against the placement rules or outside every
    /// bakery formula, and when nextHelp plants a faulty plate. While set, a released object other
    /// than objectContain is destroyed and serving is refused; removeAllFoodInObjectContain clears
    /// it.
    /// </summary>
    bool currentFoodFail = false;

    public UILabel coinLabel;
    /// <summary>
    /// Loaded from GamePublic.getCoins in Start; addCoin moves it by the signed amount.
    /// </summary>
    public long currentCoin;
    public GameObject panelSelect;
    public UILabel goalLabel;

    /// <summary>
    /// Coin thresholds for one, two and three stars; they stay 1 unless Start finds the level's
    /// ObjectGoalInLevel. threeStar is the divisor in Start and Update, so a zero value makes those
    /// float divisions give infinity or NaN instead of throwing.
    /// </summary>
    int oneStar = 1;
    int twoStar = 1;
    int threeStar = 1;

    /// <summary>
    /// Static counters reset by restartGame; each seating through addPersonRandom or
    /// addPersonRandom2 adds one to totalPerson. GameOver only considers the failure panel when
    /// totalPerson is above zero.
    /// </summary>
    public static int totalStar;
    public static int totalPerson;
    int max_Call_Ads = 10;

    /// <summary>
    /// addCoin splits signed amounts: zero and gains go to moneyEarner, losses to expenses, so
    /// expenses stays at or below zero until GameOver negates it.
    /// </summary>
    public int moneyEarner;
    public int expenses;

    public UITexture backgroundTexture;
    public UITexture bananTexture;
    public string nameBackground;
    public string nameTable;
    /// <summary>
    /// Pool of character numbers from 1 to characterRange that are not in charInScene, built by
    /// fillCharNumberIfEmpty.
    /// </summary>
    public List<int> randomCharNumber = new List<int>();
    public List<int> charInScene = new List<int>();
    /// <summary>
    /// Defaults to 7; Awake replaces it with the saved gameplay_character_range value when one
    /// exists.
    /// </summary>
    private int characterRange = 7;
    public GameObject btnFreeeze;
    public GameObject btnRestock;
    public GameObject btnFastMaker;
    public GameObject btnBuyCoin;
    public GameObject btnBuyGems;

    public AudioClip addIngredientSound;
    public AudioClip addSoupSound;
    public AudioClip mistakeSound;
    public AudioClip picUpCoin;
    public AudioClip collectGems;

	private static int index5;
    /// <summary>
    /// Set by Start on levels that need no unlock panel first; OnLevelWasLoaded consumes it so
    /// firstInitGame runs once.
    /// </summary>
    private bool isStartNow = false;
    private static bool isRestart = false;
    /// <summary>
    /// Gate for the countdown and the star effects in Update. Being static it keeps its value
    /// across scene reloads; restartGame and startGame clear it, while delayShowPopup types 2 and 5
    /// and the level-4 goal popup set it.
    /// </summary>
    private static bool isReadyToCountTime = false;
    /// <summary>
    /// Counts GameOver calls since the app started (static) and is passed to
    /// GamePublic.showCustomRate.
    /// </summary>
    public static int coutGameOverRating = 0;
    BuyContainerManager buyContainer;
    GameObject gameObjBuyContainer;

    /// <summary>
    /// Replaced with a new dictionary before each app event is logged, so keys from one event do
    /// not carry into the next.
    /// </summary>
    Dictionary<string ,object> parameters = new Dictionary<string,object>();
    ObjectGoalInLevel objectGoalLevel;

    /// <summary>
    /// True while a tutorial level is running. firstInitGame sets it for city 1 levels 0 to 3; the
    /// last step of each tutorial and the tutorial restock clear it. Static, so every reader in the
    /// process sees the same value.
    /// </summary>
    public static bool isHelp = false;

    /// <summary>
    /// Character number kept by restartGame for the delayed first customer seated by delayShowPopup
    /// type 5.
    /// </summary>
    private int charNoGlobal = 0;

    /// <summary>
    /// Slot used when delayShowPopup runs type 6.
    /// </summary>
    private int indexCharDayFour = 0;

    public static int numberCharacterTutorialDay4 = 0;
    public AudioSource sound;
    public SoundManager soundManager;

	int numberBackground;
    public int CountNumberAds = 0;
    /// <summary>
    /// Latch so Update schedules GameOver only once per level.
    /// </summary>
    bool isGameover = false;

    void Awake()
    {
        GamePublic.placeMenu = false;
        isGameover = false;
        // Save the current Scene Controller so that other classes can get to it
        if (instance == null)
        {
            instance = this;
        }

        // Read in character range for this scene
        if (ES2.Exists("gameplay_character_range"))
        {
            // loadUnlockNewCharacterPanel saves the unlocked character number under this key, so
            // the range follows the latest unlock and persists between sessions.
            characterRange = ES2.Load<int>("gameplay_character_range");
        }
        GamePublic.placeMenu = false;
        // Runs after the range is read, so the pool covers the current range.
        fillCharNumberIfEmpty();
    }

    /// <summary>
    /// Leaves a non-empty pool untouched; otherwise adds every number from 1 to characterRange that
    /// is not in charInScene. With range 7 and charInScene {2, 5} the pool becomes {1, 3, 4, 6, 7};
    /// if every number is already in the scene the pool stays empty.
    /// </summary>
    public void fillCharNumberIfEmpty()
    {
        if (randomCharNumber.Count > 0)
        {
            return;
        }

        for (int x = 1; x<=characterRange; x++)
        {
            if (!charInScene.Contains(x))
            {
                randomCharNumber.Add(x);
            }
        }
    }

    public void addService(float time)
    {
        TimeService.Add(time);
    }

    /// <summary>
    /// Compares references across the slots and returns the first match, or -1 when the object is
    /// not seated.
    /// </summary>
    public int getPersonIndex(GameObject g)
    {
        for(int i = 0; i < personArray.Length; i++)
        {
            if (personArray[i] == g)
            {
                return i;
            }
        }
        return -1;
    }

    public void servedCount()
    {
        serveCount++;
    }

    public void thrown()
    {
        throwCount++;
    }

    public void TipsCount(int tip)
    {
        tipsCount += tip;
    }

    /// <summary>
    /// Starts from 50, so it returns 50 when no time was recorded or none is under 50; with {12.5,
    /// 8, 30} it returns 8.
    /// </summary>
    private float bestTime()
    {
        float min = 50;
        for(int i = 0; i < TimeService.Count; i++)
        {
            if ((float)TimeService[i] < min)
            {
                min = (float)TimeService[i];
            }
        }
        return min;
    }

    /// <summary>
    /// Sums first and returns 0 for an empty list rather than dividing by zero; {4, 6, 11} gives 21
    /// / 3 = 7.
    /// </summary>
    private float averageTime()
    {
        float totalTime = 0;
        for (int i = 0; i < TimeService.Count; i++)
        {
            totalTime += (float)TimeService[i];
        }
        if (TimeService.Count == 0)
        {
            return totalTime;
        }
        return totalTime / TimeService.Count;
    }

    /// <summary>
    /// Maps 0, 1 and 2 to their own flags and every other index, negative ones included, to slot3.
    /// </summary>
    public bool checkRemovePaidMoney(int index)
    {

        if (index == 0)
        {
            return slot0;
        }
        else if (index == 1)
        {
            return slot1;
        } else if (index == 2)
        {
            return slot2;
        }
        else 
            return slot3;
    }

    /// <summary>
    /// Same index mapping as checkRemovePaidMoney: anything other than 0, 1 or 2 writes slot3.
    /// </summary>
    public void RemovePaidMoney(int index, bool ok)
    {
        if(index == 0)
        {
            slot0 = ok;
        }
        else if (index == 1)
        {
            slot1 = ok;
        }
        else if (index == 2)
        {
            slot2 = ok;
        }
        else slot3 = ok;
        
    }


    /// <summary>
    /// Builds a goal popup showing the level one-based (level 0 shows as 1) and the coin goal. Its
    /// yes button hides the popup; only when isPause is true and the level is not 2 does it also
    /// resume the game, add the title panel if none was shown, and on level 4 with the day-5
    /// tutorial already saved restart the level.
    /// </summary>
    public void showGoalPopup(int goal, int day, bool isPause)
    {
        day += 1;
        // The position given to Instantiate does not matter; the popup is reparented under the UI
        // panel and its local position and scale are reset below.
        GameObject goalPopup = Instantiate(popupGoalLevel, Vector3.one, Quaternion.identity) as GameObject;
        goalPopup.transform.FindChild("dayLbl").GetComponent<UILabel>().text = ""+day+"";
        goalPopup.transform.FindChild("numberCoinLbl").GetComponent<UILabel>().text = "" + goal + "";
        goalPopup.transform.FindChild("yesButton").GetComponent<UIButton>().onClick.Add(new EventDelegate(() =>
        {
            GamePublic.soundClick();
            goalPopup.SetActive(false);
            if (isPause)
            {
                // On level 2 the button only hides the popup; nothing here changes the game state.
                if (GamePublic.current_level == 2)
                {
                   
                }
                else
                {
                    GamePublic.currentState = GamePublic.GameState.GameRunning;
                    if (!GamePublic.showTitlePanel)
                    {
                        showTitleAnimation();
                        Debug.Log("show title 2222222222");
                        GamePublic.PICK_UP_MONEY_AFTER_2_SECOND = false;
                    }

                    // isReadyToCountTime is set before restartGame runs, and restartGame then
                    // resets the level from scratch.
                    if (GamePublic.current_level == 4 && GamePublic.isSaveSomething(Constants.IS_COMPLETE_TUTORIAL_DAY_5))
                    {
                        isReadyToCountTime = true;
                        restartGame();
                    }
                }
            }

        }));

        GameObject panel = GameObject.Find("UI Root/Camera/Panel");
        goalPopup.transform.parent = panel.transform;
        goalPopup.transform.localPosition = Vector3.zero;
        goalPopup.transform.localScale = new Vector3(0.95f, 0.95f, 1);
        goalPopup.SetActive(true);
        // Two chained tweens dip the popup from 0.95 to 0.9 and back, 0.3 seconds each, for a
        // bounce; the other popups in this class use the same pattern with their own scales.
        LeanTween.scale(goalPopup, new Vector3(0.9f, 0.9f, 1), 0.3f).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
        {
            LeanTween.scale(goalPopup, new Vector3(0.95f, 0.95f, 1), 0.3f).setEase(LeanTweenType.easeOutBack).setOnComplete(() =>
            {
            });
        });
    }

    /// <summary>
    /// Pauses the game and shows the reward popup. Its ok button grants 5 gems only while the day-5
    /// tutorial flag is unsaved, then restarts the level and saves the flag; because the check
    /// comes before the save, a second press adds nothing.
    /// </summary>
    public void showPopupReward5Gems(bool isPause){
        GamePause();
        GameObject reward5GemsPopUp = Instantiate(PopupReward5Gems, Vector3.one, Quaternion.identity) as GameObject;
        reward5GemsPopUp.transform.FindChild("okBtn").GetComponent<UIButton>().onClick.Add(new EventDelegate(() =>
        {
            reward5GemsPopUp.SetActive(false);
            if (!GamePublic.isSaveSomething(Constants.IS_COMPLETE_TUTORIAL_DAY_5))
            {
                GamePublic.addGems(5);
            }
            restartGame();
            GamePublic.saveSomething(Constants.IS_COMPLETE_TUTORIAL_DAY_5);
          
        }));
   
        GameObject panel = GameObject.Find("UI Root/Camera/Panel");
        reward5GemsPopUp.transform.parent = panel.transform;
        reward5GemsPopUp.transform.localPosition = Vector3.zero;
        reward5GemsPopUp.transform.localScale = new Vector3(0.8f, 0.8f, 1);
        reward5GemsPopUp.SetActive(true);
        LeanTween.scale(reward5GemsPopUp, new Vector3(0.75f, 0.75f, 1), 0.3f).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
        {
            LeanTween.scale(reward5GemsPopUp, new Vector3(0.8f, 0.8f, 1), 0.3f).setEase(LeanTweenType.easeOutBack).setOnComplete(() =>
            {
            });
        });
    }

    void showDrinkCart()
    {
        cartButton.SetActive(true);
        drinkButton.SetActive(true);
    }

    /// <summary>
    /// In city 1 the buttons appear with the levels: level 0 hides both, level 1 shows only the
    /// drinks button, later levels show both; other cities always show both.
    /// </summary>
    void hideShowDrinkCartButtons()
    {
        if(GamePublic.current_city == 1)
        {
            switch (GamePublic.current_level)
            {
                case 0:
                    cartButton.SetActive(false);
                    drinkButton.SetActive(false);
                    break;
                case 1:
                    cartButton.SetActive(false);
                    drinkButton.SetActive(true);
                    break;
                default:
                    cartButton.SetActive(true);
                    drinkButton.SetActive(true);
                    break;
            }
        }else{
            cartButton.SetActive(true);
            drinkButton.SetActive(true);
        }
    }

    void showPowerUps()
    {
        btnFreeeze.SetActive(true);
        btnRestock.SetActive(true);
        btnFastMaker.SetActive(true);
    }

    void hidePowerUps()
    {
        btnFreeeze.SetActive(false);
        btnRestock.SetActive(false);
        btnFastMaker.SetActive(false);
    }

    void Start()
    {

		GamePublic.removeDrink = false;
		GamePublic.nextHelpDay2 = true;
        //time thoi gian 
        if (GamePublic.current_city == 1 && GamePublic.current_level < 6)
        {
            // Level length: 60 seconds for city 1 levels 0 to 5, 120 seconds otherwise;
            // restartGame and startGame apply the same rule.
            timeLeft = 60f;
        }
        else
        {
            timeLeft = 120.0f;
        }

		timeLabel.text = GamePublic.convertTimeToHumanReading(timeLeft); 
        // One-time starting grant of gems and coins, guarded by a saved flag so it is given once
        // per save file.
        if (!ES2.Exists(GamePublic.sceneObjectFile + "?tag=add5gems50coins"))
        {
            GamePublic.addGems(GamePublic.add_4gems);
            GamePublic.addCoins(GamePublic.add_50coins);
            ES2.Save<bool>(true, GamePublic.sceneObjectFile + "?tag=add5gems50coins");
        }
        
        numberCharacterTutorialDay4 = 0;

        GamePublic.isWorldMap = false;
        GamePublic.PICK_UP_MONEY_AFTER_2_SECOND = false;
        GamePublic.money_earn_per_day = 0;
        GamePublic.money_tip_per_day = 0;
        // The buy container is looked up by name here and by tag further down; GetComponent on a
        // null result would throw, so the scene must contain it.
        gameObjBuyContainer = GameObject.Find("BuyContainer");
        buyContainer = GameObject.Find("BuyContainer").GetComponent<BuyContainerManager>();

        // Scans every goal entry; when several match city and level the last one wins, and when
        // none match the thresholds stay 1 and objectGoalLevel stays null.
        foreach (ObjectGoalInLevel objectGoal in Constants.getListGoalInLevel())
        {
            if (objectGoal.level == GamePublic.current_city && objectGoal.day == GamePublic.current_level)
            {
                objectGoalLevel = objectGoal;
                oneStar = objectGoal.oneStar;
                twoStar = objectGoal.twoStar;
                threeStar = objectGoal.threeStar;
            }
        }

        // All star bursts start hidden; Update turns each one on when its threshold is reached.
        foreach(Animator anim in starAnims)
        {
            anim.gameObject.SetActive(false);
        }

        // The markers sit on a 400-unit bar starting at x = -135, so x = -135 + 400 × fraction.
        // With thresholds of 100, 200 and 400 coins the fractions are 0.25 and 0.5, putting the
        // first two markers at -35 and 65; the third is always at 265.
        float oneStarValue = (float)oneStar/(float)threeStar;
        float twoStarValue = (float)twoStar/(float)threeStar;
        float oneStarPos, twoStarPos, threeStarPos;

        oneStarPos = -135+oneStarValue*400;
        twoStarPos = -135+twoStarValue*400;
        threeStarPos = 265;

        coinStars[0].transform.localPosition = new Vector3(oneStarPos, coinStars[0].transform.localPosition.y, 0);
        coinStars[1].transform.localPosition = new Vector3(twoStarPos, coinStars[1].transform.localPosition.y, 0);
        coinStars[2].transform.localPosition = new Vector3(threeStarPos, coinStars[2].transform.localPosition.y, 0);

        buyObj = GameObject.FindGameObjectWithTag("BuyContainer");
        buy = buyObj.GetComponent<BuyContainerManager>();

        currentCoin = GamePublic.getCoins();

        // Records this level as reached before any popup opens.
        GamePublic.saveCurrentDayUnlocked(GamePublic.current_level);
        // City 1 has per-level openings: level 4 may run the day-5 tutorial reward, levels 6 to 8
        // unlock a new character while their flags are unset, and other levels start straight away
        // with power-ups shown from level 3 on.
        if (GamePublic.current_city == 1)
        {
            if (GamePublic.current_level == 4)
            {
                //show popup tutorial day 5
                if (!GamePublic.isSaveSomething(Constants.IS_COMPLETE_TUTORIAL_DAY_5)){
                    // First visit to level 4: the goal popup without resuming, plus the reward
                    // popup whose ok button restarts the level.
                    showGoalPopup(oneStar,GamePublic.current_level,false);
                    showPopupReward5Gems(true);
                    parameters = new Dictionary<string, object>();
                    parameters["day_5_tutorial"] = Constants.CURRENT_DAY_UNLOCKED;
                    FB.LogAppEvent("Day5Tutorial", 5, parameters);
                }else{
                    showGoalPopup(oneStar,GamePublic.current_level,true);
                }
            }
            else if (GamePublic.current_level == 7 && !GamePublic.unLockNewCharacter8)
            {
                // Each unlock level sets its flag so the panel is not shown again while the flag
                // holds; the panel's buttons call restartGame with the character number. Level 6
                // unlocks character 9, level 7 character 8 and level 8 character 10.
                GamePublic.unLockNewCharacter8 = true;
                loadUnlockNewCharacterPanel(8);
                showGoalPopup(oneStar, GamePublic.current_level, false);
            }
            else if (GamePublic.current_level == 6 && !GamePublic.unLockNewCharacter9)
            {
                loadUnlockNewCharacterPanel(9);
                GamePublic.unLockNewCharacter9 = true;
                showGoalPopup(oneStar, GamePublic.current_level, false);
            }
            else if (GamePublic.current_level == 8 && !GamePublic.unLockNewCharacter10)
            {
                loadUnlockNewCharacterPanel(10);
                GamePublic.unLockNewCharacter10 = true;
                showGoalPopup(oneStar, GamePublic.current_level, false);
            }
            else
            {
                // Ordinary city-1 level: OnLevelWasLoaded will call firstInitGame, and no goal
                // popup is shown from Start on this path.
                isStartNow = true;
                if(GamePublic.current_level<3){
                    hidePowerUps();
                }else{
                    showPowerUps();
                }
                hideShowDrinkCartButtons();
            }

        }
        else if (GamePublic.current_city == 2 && GamePublic.current_level == 0)
        {
            // Level 0 of cities 2 to 4 shows the new-food panel, whose button calls restartGame
            // with the city number.
            loadUnlockNewFoodPanel(2);
            showGoalPopup(oneStar, GamePublic.current_level, false);
        }
        else if (GamePublic.current_city == 3 && GamePublic.current_level == 0)
        {
            loadUnlockNewFoodPanel(3);
            showGoalPopup(oneStar, GamePublic.current_level, false);
        }
        else if (GamePublic.current_city == 4 && GamePublic.current_level == 0)
        {
            loadUnlockNewFoodPanel(4);
            showGoalPopup(oneStar, GamePublic.current_level, false);
        }
        else
        {
            // Every other level starts through OnLevelWasLoaded and shows the goal popup with
            // resuming enabled.
            isStartNow = true;
            showGoalPopup(oneStar, GamePublic.current_level,true);
        }

		// With numberBackground fixed at 4, every city takes the first branch of its check: cities
		// 1 and 7 load background 1, cities 2, 4 and 6 background 2, city 3 background 3 and city
		// 5 background 4; every city uses table 1.
		numberBackground = 4;

        switch (GamePublic.current_city)
        {
            case 1:
                {
					nameBackground = "bg/background/1";
                    nameTable = "bg/table/1";
                }
                break;
            case 2:
                {
					if (numberBackground==4)
					{							
						nameBackground = "bg/background/2";
					}
					else
					{							
						nameBackground = "bg/background/2";
					}
                    nameTable = "bg/table/1";
                }
                break;
            case 3:
                {
					if (numberBackground==4)
					{							
						nameBackground = "bg/background/3";
					}
					else
					{							
						nameBackground = "bg/background/3";
					}
                    nameTable = "bg/table/1";
                }
                break;
            case 4:
                {
					if (numberBackground==4)
					{							
						nameBackground = "bg/background/2";
					}
					else
					{							
						nameBackground = "bg/background/4";
					}
                    nameTable = "bg/table/1";
                }
                break;
            case 5:
                {
					if (numberBackground==4)
					{							
						nameBackground = "bg/background/4";
					}
					else
					{							
						nameBackground = "bg/background/4";
					}
                    nameTable = "bg/table/1";
                }
                break;
            case 6:
                {
					if (numberBackground==4)
					{							
						nameBackground = "bg/background/2";
					}
					else
					{							
						nameBackground = "bg/background/6";
					}
                    nameTable = "bg/table/1";
                }
                break;
            case 7:
                {
					if (numberBackground==4)
					{							
						nameBackground = "bg/background/1";
					}
					else
					{							
						nameBackground = "bg/background/7";
					}
                    nameTable = "bg/table/1";
                }
                break;
            default:
                {
					nameBackground = "bg/background/1";
                    nameTable = "bg/table/1";
                }
                break;
        }
        // Resources.Load returns null for a missing path, which leaves the texture empty rather
        // than throwing.
        backgroundTexture.mainTexture = Resources.Load(nameBackground,typeof(Texture))as Texture;
		int key_level = GamePublic.current_city;
		// Whatever the city, key_level ends as 1, so only the table saved under newestTable_lvl1
		// is consulted.
		key_level =1; // fix to discover in day 4....
		
		if(ES2.Exists(GamePublic.sceneObjectFile+"?tag=newestTable_lvl"+key_level)){
			string nameTables = ES2.Load<string>(GamePublic.sceneObjectFile+"?tag=newestTable_lvl"+key_level);
			// Rewrites the saved name's level part using the character at index 3: for a name
			// starting with lvl3, index 3 is '3' and "lvl3" becomes "lvl1". The name must have at
			// least four characters or the indexer throws.
			nameTables = nameTables.Replace("lvl"+nameTables[3],"lvl1");
			bananTexture.mainTexture = Resources.Load("bg/level_1/"+nameTables,typeof(Texture))as Texture;
		}else{
			bananTexture.mainTexture = Resources.Load(nameTable,typeof(Texture))as Texture;
		}


        currentFoodFail = false;
		GameObject Food = GameObject.Find("UI Root/Camera/Panel/Food");
        List<string> activeFood = GamePublic.activeFoodInlevel();
        // Food slots not stocked on this level are disabled and switched to their closed sprite;
        // stocked ones keep their state.
        foreach (Transform child in Food.transform)
        {
            
            if(!activeFood.Contains(child.gameObject.tag)){
                
                FoodItemManager node = child.gameObject.GetComponent<FoodItemManager>();
                node.disableActive();
                UITexture tx = child.gameObject.GetComponent<UITexture>();

                tx.mainTexture = Resources.Load<Texture>("Game Play/"+node.closeSpriteName);
            }
            
        }
        UpdateNewestItems();
		GamePublic.msSingleton.displayingRate = false;

    }

    /// <summary>
    /// Applies saved equipment upgrades: for each saved name N it loads "Game Play/N_display" onto
    /// khay, onto invisibleObjectSelect[2] for the newestLargerBowl entry, and onto Plate. The pan
    /// gesture uses the "_display_1" variant of the same names for dragged copies.
    /// </summary>
    public void UpdateNewestItems()
    {
        if (ES2.Exists(GamePublic.sceneObjectFile + "?tag=newestSmallTable"))
        {
            khay.GetComponent<UITexture>().mainTexture = Resources.Load("Game Play/" + ES2.Load<string>(GamePublic.sceneObjectFile + "?tag=newestSmallTable") + "_display") as Texture;
        }
        if (ES2.Exists(GamePublic.sceneObjectFile + "?tag=newestLargerBowl"))
        {
            invisibleObjectSelect[2].GetComponent<UITexture>().mainTexture = Resources.Load("Game Play/" + ES2.Load<string>(GamePublic.sceneObjectFile + "?tag=newestLargerBowl") + "_display") as Texture;
        }
        if (ES2.Exists(GamePublic.sceneObjectFile + "?tag=newestPlate"))
        {
            Plate.GetComponent<UITexture>().mainTexture = Resources.Load("Game Play/" + ES2.Load<string>(GamePublic.sceneObjectFile + "?tag=newestPlate") + "_display") as Texture;
        }
    }

    public IEnumerator OnLevelWasLoaded(int level)
    {
        // Waits half a second after the scene loads, then starts the level only when Start chose
        // an immediate start.
        yield return new WaitForSeconds(0.5f);
        

        if (isStartNow)
        {
            firstInitGame();
            isStartNow = false;
        }
    }
    

    public void firstInitGame()
    {
        // Turns the tutorial on for city 1 levels 0 to 3 and off everywhere else before
        // restarting, because restartGame branches on isHelp.
        if (GamePublic.current_city == 1){
            if (GamePublic.current_level == 0 || GamePublic.current_level == 1 || GamePublic.current_level == 3 || GamePublic.current_level == 2)
            {
                isHelp = true;

            }
            else
            {
                isHelp = false;
            }
        }else{
             isHelp = false;
        }
    
        restartGame();
       
    }

    public void addCoin(int coin)
    {
        // Positive amounts and zero go to moneyEarner, negative ones to expenses, and every amount
        // to currentCoin; addCoin(-30) leaves expenses 30 lower. Only profiles "1" and "2" also
        // write the change to the saved coin total.
        if (coin >= 0)
        {
            moneyEarner += coin;
        }
        else
        {
            expenses += coin;
        }
        currentCoin += coin;
        if (GamePublic.selectProfile == "1" || GamePublic.selectProfile == "2")
        {
            GamePublic.addCoins(coin);
        }

    }

    public void showPanelItem()
    {
        // Must run inside an NGUI click, since it reads UIButton.current: the button named
        // DrinkButton toggles the drink panel, any other button the stock panel.
        if (UIButton.current.name == "DrinkButton")
        {
           
            drinkPanel.toggleDialog();
        }
        else
        {
           
            stockPanel.toggleDialog();
        }
    }

    /// <summary>
    /// Opens the coin panel over the game with the shrink-and-return bounce used by the other
    /// popups.
    /// </summary>
    public void showCoin()
    {
        GameObject coinPanel = Instantiate(CoinPanel, Vector3.zero, Quaternion.identity) as GameObject;
        GameObject panel = GameObject.Find("UI Root/Camera/Panel");

        coinPanel.transform.parent = panel.transform;
        coinPanel.SetActive(true);

        coinPanel.transform.localScale = new Vector3(0.85f, 0.85f, 1);
        coinPanel.transform.localPosition = Vector3.zero;
        LeanTween.scale(coinPanel, new Vector3(0.8f, 0.8f, 1), 0.3f).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
        {
            LeanTween.scale(coinPanel, new Vector3(0.85f, 0.85f, 1), 0.3f).setEase(LeanTweenType.easeOutBack).setOnComplete(() =>
            {
            });
        });
    }

    /// <summary>
    /// Gem counterpart of showCoin.
    /// </summary>
    public void showGems()
    {
        GameObject gemPanel = Instantiate(GemPanel, Vector3.zero, Quaternion.identity) as GameObject;
        GameObject panel = GameObject.Find("UI Root/Camera/Panel");

        gemPanel.transform.parent = panel.transform;
        gemPanel.SetActive(true);

        gemPanel.transform.localScale = new Vector3(0.85f, 0.85f, 1);
        gemPanel.transform.localPosition = Vector3.zero;
        LeanTween.scale(gemPanel, new Vector3(0.8f, 0.8f, 1), 0.3f).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
        {
            LeanTween.scale(gemPanel, new Vector3(0.85f, 0.85f, 1), 0.3f).setEase(LeanTweenType.easeOutBack).setOnComplete(() =>
            {
            });
        });
    }

    /// <summary>
    /// Resets the level and starts it again; the goal, reward and unlock popups use it as their
    /// button callback. CharNo picks the first customer's character (0 keeps the prefab default),
    /// and loadUnlockNewFoodPanel passes its city number here. After clearing customers and
    /// objectContain and zeroing the day counters, it either runs the tutorial through construction
    /// or shows the title panel and, two seconds later, seats a customer and starts the clock.
    /// </summary>
    public void restartGame(int CharNo = 0)
    {
        // Cleared first so the title check below adds the panel again.
        GamePublic.showTitlePanel = false;
        GamePublic.removeDrink = false;
        GamePublic.nextHelpDay2 = true;
        //time thoi gian
        if (GamePublic.current_city == 1 && GamePublic.current_level < 6)
        {
            timeLeft = 60f;
        }
        else
        {
            timeLeft = 120f;
        }
        charNoGlobal = CharNo;
        // The clock stays stopped until delayShowPopup seats the first customer.
        isReadyToCountTime = false;

        removeAllPerson();
        removeAllFoodInObjectContain();
        GamePublic.currentState = GamePublic.GameState.GameRunning;
        moneyEarner = 0;
        expenses = 0;
        totalStar = 0;
        totalPerson = 0;
        goalLabel.text = "Goal: "+GamePublic.getGoalInLevel()+"";
       

        if (isHelp)
        {
            
            // The level-3 tutorial blocks the top bar; the level-1 tutorial disables the coin and
            // gem buttons.
            if (GamePublic.current_level == 3)
            {
                topBarPreventClick.SetActive(true);
                
            }
            else if(GamePublic.current_level == 1){
                btnBuyCoin.GetComponent<UIButton>().enabled = false;
                btnBuyGems.GetComponent<UIButton>().enabled = false;
                
            }
            construction();
        }
        else
        {

            btnBuyCoin.GetComponent<UIButton>().enabled = true;
            btnBuyGems.GetComponent<UIButton>().enabled = true;

            topBarPreventClick.SetActive(false);
            if (!GamePublic.showTitlePanel)
            {
                showTitleAnimation();
                Debug.Log("show title 11111111111");
                GamePublic.PICK_UP_MONEY_AFTER_2_SECOND = false;
            }

            // Type 5 seats a customer with charNoGlobal and sets isReadyToCountTime after 2
            // seconds.
            StartCoroutine(delayShowPopup(2,5));

        }

        timeLabel.text = GamePublic.convertTimeToHumanReading(timeLeft);
        // Refills each stocked food slot, except in the level-3 tutorial where the slots are
        // emptied so the restock step has something to restock.
        foreach (Transform child in stockPanel.transform)
        {
            if (checkisFoodItem(child.gameObject))
            {
				GameObject Food = GameObject.Find("UI Root/Camera/Panel/Food/"+child.gameObject.tag);
				if (Food)
				{
					FoodItemManager foodManager = Food.GetComponent<FoodItemManager>();
					if(GamePublic.current_level==3 && isHelp){
						foodManager.removeAllItem();
					}else{
						foodManager.activeAllItem();
					}
				}
            }
        }

        // Outside the tutorial the restock button starts disabled; placing the last item of a slot
        // enables it again.
        if (!isHelp)
        {
            activeButtonRestock(false);
        }
    }

    /// <summary>
    /// Starts play after a tutorial ends (delayShowPopup type 4) or after the tutorial restock.
    /// Unlike restartGame it also removes the PaidMoney popup and leaves the money counters and
    /// title flag alone; outside the tutorial it schedules the goal popup (after 2 seconds on level
    /// 0, else 1) and, after 1 second, a first customer plus the clock start.
    /// </summary>
    public void startGame()
    {
        //time thoi gian 
        if (GamePublic.current_city == 1 && GamePublic.current_level < 6)
        {
            timeLeft = 60f;
        }
        else
        {
            timeLeft = 120f;
        }
        GamePublic.removeDrink = false;
        GamePublic.nextHelpDay2 = true;

        Debug.Log("STARTGAME");
        Debug.Log("Title panel");

        isReadyToCountTime = false;

        removeAllPerson();
        removeAllFoodInObjectContain();
        removePaidMoney();
        if (isHelp)
        {
            if (GamePublic.current_level == 3)
            {
                topBarPreventClick.SetActive(true);
                
            }
            else if(GamePublic.current_level == 1){
                btnBuyCoin.GetComponent<UIButton>().enabled = false;
                btnBuyGems.GetComponent<UIButton>().enabled = false;
            }
            construction();
        }else{ 
            topBarPreventClick.SetActive(false);
            btnBuyCoin.GetComponent<UIButton>().enabled = true;
            btnBuyGems.GetComponent<UIButton>().enabled = true; 

            if (GamePublic.current_level == 0)
            {
                StartCoroutine(delayShowPopup(2,1));
            }
            else
            {
                StartCoroutine(delayShowPopup(1,1));
            }

            StartCoroutine(delayShowPopup(1,2));
            timeLabel.text = GamePublic.convertTimeToHumanReading(timeLeft);
        }
        foreach (Transform child in stockPanel.transform)
        {
            if (checkisFoodItem(child.gameObject))
            {

				GameObject Food = GameObject.Find("UI Root/Camera/Panel/Food/"+child.gameObject.tag);
				if (Food)
				{
					FoodItemManager foodManager = Food.GetComponent<FoodItemManager>();
					if(GamePublic.current_level==3 && isHelp){
						foodManager.removeAllItem();
					}else{
						foodManager.activeAllItem();
					}
				}
            }
        }

        if (!isHelp)
        {
            activeButtonRestock(false);
        }
    }

    /// <summary>
    /// Adds the title panel at y -540 under the UI panel and sets showTitlePanel so restartGame and
    /// the goal popup do not add a second one. Update stops the countdown while any object tagged
    /// TitlePanel exists.
    /// </summary>
    public void showTitleAnimation()
    {
        GameObject titleMenu = Instantiate(TitlePanel, Vector3.zero, Quaternion.identity) as GameObject;
        GameObject panel = GameObject.Find("UI Root/Camera/Panel");

        titleMenu.transform.parent = panel.transform;
        titleMenu.SetActive(true);

        titleMenu.transform.localScale = Vector3.one;
        titleMenu.transform.localPosition = new Vector3(0,-540,0);

        GamePublic.showTitlePanel = true;
    }

    /// <summary>
    /// Seats a customer in a random slot that is both empty and still flagged free, marking it
    /// first and taking the flag. Example: slots 0 and 2 qualify, so emptySlot is {0, 2} and
    /// Random.Range(0, 2) picks index 0 or 1. When none qualifies, levels 1 to 3 of city 1 fall
    /// back to slot 1, which addPersonAtIndex leaves alone if occupied.
    /// </summary>
    public void addPersonRandom2()
    {
     
        List<int> emptySlot = new List<int>();
        for (int i = 0; i < personArray.Length; i++)
        {
            if (personArray[i] == null && checkRemovePaidMoney(i))
            {
                emptySlot.Add(i);
            }
        }

        if (emptySlot.Count > 0)
        {
            int index = UnityEngine.Random.Range(0, emptySlot.Count);
            addPersonAtIndex(emptySlot[index], true);
            RemovePaidMoney(emptySlot[index], false);
            totalPerson++;
        }
        else
        {
            if (GamePublic.current_city == 1)
            {
                if (GamePublic.current_level == 1 || GamePublic.current_level == 2 || GamePublic.current_level == 3)
                {
                    addPersonAtIndex(1, true);
                    totalPerson++;
                }
            }
        }
    }

    /// <summary>
    /// Like addPersonRandom2 but without the first mark and with a chosen character. If personArray
    /// is empty it creates four slots and picks slot 0, 1 or 2, since the integer Random.Range
    /// excludes its upper bound.
    /// </summary>
    public void addPersonRandom(int charNo = 0)
    {
        if (personArray.Length == 0)
        {
            personArray = new GameObject[4];
            int index = UnityEngine.Random.Range(0, 3);
                addPersonAtIndex(index, true, charNo);
                RemovePaidMoney(index, false);
                totalPerson++;
            return;
        }
        
        List<int> emptySlot = new List<int>();
        for(int i = 0; i < personArray.Length; i++)
        {
            if (personArray[i] == null && checkRemovePaidMoney(i))
            {
                emptySlot.Add(i);
            }
        }

        if(emptySlot.Count > 0)
        {
            int index = UnityEngine.Random.Range(0, emptySlot.Count);
            addPersonAtIndex(emptySlot[index], false, charNo);
            RemovePaidMoney(emptySlot[index], false);
            totalPerson++;
        }
    }

    public void removeAllPerson()
    {
        // Removes every seated customer through its controller and empties the slot; the free
        // flags are not touched.
        for (int i = 0; i < personArray.Length;i++)
        {
            if (personArray[i] == null)
            {
                continue;
            }

            personArray[i].GetComponent<MyCharacterController>().removeCharacter();
            personArray[i] = null;
        }
    }

    public void removePaidMoney()
    {
        // Finds the PaidMoney clone by its full path under the UI panel and destroys it.
        GameObject paidMoneyObj = GameObject.Find("UI Root/Camera/Panel/PaidMoney(Clone)");
        Destroy(paidMoneyObj);
    }
    
    public void removePerson(GameObject g)
    {
        // Empties every slot holding g; the free flag for that slot is not changed here.
        for(int i = 0; i < personArray.Length; i++)
        {
            if(personArray[i] == g)
            {
                personArray[i] = null;
            }
        }
    }

    public void showPauseMenu()
    {
        // Counts the pause under pausegame_ads, pauses the music, sets the pause state, and opens
        // the pause menu with a bounce from 1.1 through 0.97 to 1.
        GamePublic.isShowPause = true;
        GamePublic.addNumberCount("pausegame_ads",1);
        sound.GetComponent<BackgroundMusicManager>().audioSouce.Pause();
        GamePublic.showDontMissOutPopUp();
        GamePublic.currentState = GamePublic.GameState.GamePause;
        GameObject pauseMenu = Instantiate(PauseMenu, Vector3.zero, Quaternion.identity) as GameObject;
        GameObject panel = GameObject.Find("UI Root/Camera/Panel");
                
        pauseMenu.transform.parent = panel.transform;
        pauseMenu.transform.localScale = new Vector3(1.1f,1.1f,1);
        pauseMenu.transform.localPosition = Vector3.zero;
        pauseMenu.SetActive(true);

        LeanTween.scale(pauseMenu, new Vector3(0.97f, 0.97f, 1), 0.3f).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
        {
            LeanTween.scale(pauseMenu, new Vector3(1, 1, 1), 0.3f).setEase(LeanTweenType.easeOutBack).setOnComplete(() =>
            {
            });
        });
    }

    public void construction()
    {
        // Starts the tutorial for the current city-1 level. Level 0 begins the intro at helpb -4
        // and resets isTrashHelp; level 3 first empties the Meat selection slot when it has items,
        // then runs the first level-3 step.
        helpb = 0;
        if (GamePublic.current_city == 1)
        {
            if (GamePublic.current_level == 0)
            {
                helpb = -4;
                
                nextHelpDayOne();
                
				GamePublic.isTrashHelp = false;
            }
            else if (GamePublic.current_level == 1)
            {
                nextHelpDayTwo();
            }
            else if (GamePublic.current_level == 2)
            {
                nextHelpDayThree();
            }
			if (GamePublic.current_level==3){
                foreach (GameObject curObj in invisibleObjectSelect) {

                    FoodItemManager curNode = curObj.GetComponent<FoodItemManager>();
                    if (curNode.name == "Meat" && curNode.isAvailableItem()) {
                        curNode.removeAllItem();
                    }
                 }
				nextHelpDayFour();
			}
        }
    }

    /// <summary>
    /// Shows the level-0 tutorial steps in order. From -4 to -1 it cycles intro panels 20, 21 and
    /// 22, and at -1 seats the tutorial customer in slot 1. From 0 it shows panel 0, hides it, then
    /// steps through panels 2 to 8, one per call. Every call ends with helpb++, so -1 becomes 0 in
    /// one call. Update calls it on touch while helpb is negative; the pan release calls it at 3 to
    /// 7 when the requested piece lands.
    /// </summary>
    public void nextHelpDayOne() {
        Debug.Log(" next helpb :" + helpb);    
        if(helpb == -4)
        {
            stepsHelpArray[20].SetActive(true);
        }
        if (helpb == -3)
        {
            stepsHelpArray[20].SetActive(false);
            stepsHelpArray[21].SetActive(true);
        }

        if(helpb == -2)
        {
            stepsHelpArray[21].SetActive(false);
            stepsHelpArray[22].SetActive(true);
        }
        if(helpb == -1) 
        {
            stepsHelpArray[22].SetActive(false);
            addPersonAtIndex(1, true, 0);
        }
        if (helpb == 0)
        {
            stepsHelpArray[0].SetActive(true);
        }
        else if (helpb == 1)
        {
            stepsHelpArray[0].SetActive(false);
        }
        else if (helpb == 2)
        {
            stepsHelpArray[2].SetActive(true);
        }
        else if (helpb == 3)
        {
            stepsHelpArray[2].SetActive(false);
            stepsHelpArray[3].SetActive(true);
        }
        else if (helpb == 4)
        {
            stepsHelpArray[3].SetActive(false);
            stepsHelpArray[4].SetActive(true);

        }
        else if (helpb == 5)
        {
            stepsHelpArray[4].SetActive(false);
            stepsHelpArray[5].SetActive(true);

        }
        else if (helpb == 6)
        {
            stepsHelpArray[5].SetActive(false);
            stepsHelpArray[6].SetActive(true);

        }
        else if (helpb == 7)
        {
            stepsHelpArray[6].SetActive(false);
            stepsHelpArray[7].SetActive(true);

        }
        else if (helpb == 8)
        {
            stepsHelpArray[7].SetActive(false);
            stepsHelpArray[8].SetActive(true);
        }
        helpb++;
    }


    public void nextButtonHelpDayTwo()
    {
        // Entry point for the tutorial's next button.
        nextHelpDayTwo();
    }

    /// <summary>
    /// Level-1 tutorial: calls 0 to 4 walk panels 0 to 4 (the next button appears at 1), call 5
    /// hides the button and seats a customer, calls 7 to 9 show the level-0 panels 8 to 10 in turn,
    /// and call 10 closes the drink panel, ends the tutorial, logs it and a second later restarts
    /// play through startGame. The pan gesture allows drink pick-up once helpb passes 9.
    /// </summary>
    public void nextHelpDayTwo()
    {
        if (helpb == 0)
        {
            stepsHelpArrayDayTwo[0].SetActive(true);
        }
        else if (helpb == 1)
        {
            stepsHelpArrayDayTwo[0].SetActive(false);
            stepsHelpArrayDayTwo[1].SetActive(true);
            nextButton.SetActive(true);

        }
        else if (helpb == 2)
        {
            stepsHelpArrayDayTwo[1].SetActive(false);
            stepsHelpArrayDayTwo[2].SetActive(true);
        }
        else if (helpb == 3)
        {
            stepsHelpArrayDayTwo[2].SetActive(false);
            stepsHelpArrayDayTwo[3].SetActive(true);
        }
        else if (helpb == 4)
        {
            stepsHelpArrayDayTwo[3].SetActive(false);
            stepsHelpArrayDayTwo[4].SetActive(true);
        }
        else if (helpb == 5)
        {
            stepsHelpArrayDayTwo[4].SetActive(false);
            nextButton.SetActive(false);
            addPersonRandom2();
        }

        else if (helpb == 6)
        {
            stepsHelpArrayDayTwo[4].SetActive(false);
        }

        else if (helpb == 7)
        {
            stepsHelpArray[8].SetActive(true);
            

        }
        else if (helpb == 8)
        {
            stepsHelpArray[8].SetActive(false);
            stepsHelpArray[9].SetActive(true);
        }
        else if (helpb == 9)
        {
            stepsHelpArray[9].SetActive(false);
            stepsHelpArray[10].SetActive(true);
        }
        else if (helpb == 10)
        {
            stepsHelpArray[10].SetActive(false);
            if (drinkPanel.isExpand)
            {
                drinkPanel.hiddenDialog();
            }
            isHelp = false;
            parameters = new Dictionary<string, object>();
            parameters["day_2_tutorial"] = Constants.TAG_NUMBER_DRINK_GET_SALED;
            FB.LogAppEvent("Day2Tutorial", 2, parameters);

            StartCoroutine(delayShowPopup(1,4));
            
        }
        helpb++;
    }

    /// <summary>
    /// Level-2 tutorial: three panels in turn, then the fourth call ends the tutorial, logs it and
    /// schedules startGame a second later.
    /// </summary>
    public void nextHelpDayThree()
    {
        if (helpb == 0)
        {
            stepsHelpArrayDayThree[0].SetActive(true);
        }
        else if (helpb == 1)
        {
            stepsHelpArrayDayThree[0].SetActive(false);
            stepsHelpArrayDayThree[1].SetActive(true);
        }
        else if (helpb == 2)
        {
            stepsHelpArrayDayThree[1].SetActive(false);
            stepsHelpArrayDayThree[2].SetActive(true);
        }
        else if (helpb == 3)
        {
            stepsHelpArrayDayThree[2].SetActive(false);
            isHelp = false;
            
            parameters = new Dictionary<string, object>();
            parameters["day_3_tutorial"] = Constants.CURRENT_DAY_UNLOCKED;
            FB.LogAppEvent("Day3Tutorial", 3, parameters);
            StartCoroutine(delayShowPopup(1,4));
        }
        helpb++;
    }

    /// <summary>
    /// Invoked by name five seconds after step 3 of the level-3 tutorial: shows the restock hint
    /// and re-enables the restock button.
    /// </summary>
    private void OpenRestockIngredient()
    {
        stepsHelpArrayDayFour[2].SetActive(true);
        btnRestock.GetComponent<UIButton>().enabled = true;
    }

    /// <summary>
    /// Level-3 tutorial. The first call disables the three power-up buttons, seats customers at 1,
    /// 2, 3 and 4 seconds and parks helpb at 987, returning before the increment. The next mouse
    /// release (see Update) shows panel 4, re-enables the buttons and sets helpb to 1. Then 1 shows
    /// panel 0, 2 shows panel 1 and 3 disables restock until OpenRestockIngredient runs, each
    /// moving one step on. openBuyConfirmsPopup accepts freeze at 2, fast maker at 3 and restock at
    /// 4.
    /// </summary>
    public void nextHelpDayFour()
    {
        if (helpb == 0)
        {
            btnRestock.GetComponent<UIButton>().enabled = false;
            btnFastMaker.GetComponent<UIButton>().enabled = false;
            btnFreeeze.GetComponent<UIButton>().enabled = false;
            StartCoroutine(delayAddPersonRandom(1,0));
            StartCoroutine(delayAddPersonRandom(2,0));
            StartCoroutine(delayAddPersonRandom(3,0));
            StartCoroutine(delayAddPersonRandom(4,0));
            helpb = 987;
            return;
            
        }
        if (helpb == 987)
        {
            stepsHelpArrayDayFour[4].SetActive(true);
            btnRestock.GetComponent<UIButton>().enabled = true;
             btnFastMaker.GetComponent<UIButton>().enabled = true;
             btnFreeeze.GetComponent<UIButton>().enabled = true;
            helpb=1;
            return;
        }
        if (helpb == 1)
        {
            stepsHelpArrayDayFour[0].SetActive(true);
            stepsHelpArrayDayFour[4].SetActive(false);
        }
        else if (helpb == 2)
        {
            stepsHelpArrayDayFour[1].SetActive(true);
        }
        else if (helpb == 3)
        {
            btnRestock.GetComponent<UIButton>().enabled = false;
            Invoke("OpenRestockIngredient",5);
        }
        helpb++;
    }




    /// <summary>
    /// Later level-0 steps after the first serve. Called at 8 it hides panel 7; 8, 9 and 10 all
    /// jump to 11. At 12 it swaps panel 8 for panel 11, puts a plate carrying the error marker into
    /// objectContain and sets currentFoodFail, so the player has to bin it, then jumps to 100. At
    /// 100 it swaps panel 11 for panel 19. Any other value just increments, so 11 becomes 12.
    /// </summary>
    public void nextHelp()
    {
        if (helpb == 8)
        {
            stepsHelpArray[7].SetActive(false);
        }
        else
            if (helpb == 12)
            {
                stepsHelpArray[8].SetActive(false);
                stepsHelpArray[11].SetActive(true);
                GameObject Dish = Instantiate(utensils.Find(x => x.name.Equals("Dia")), Vector3.zero, Quaternion.identity) as GameObject;
                Dish.transform.parent = objectContain.transform;
                Dish.transform.localPosition = new Vector3(0, 0, 0f);
                Dish.transform.localScale = Vector3.one;
                Dish.GetComponent<UIWidget>().depth = 30;
                Dish.SetActive(true);

                GameObject f = Instantiate(errorFood, Vector3.one, Quaternion.identity) as GameObject;
                f.transform.parent = Dish.transform;
                f.transform.localPosition = Vector3.zero;
                f.transform.localScale = Vector3.one;
                f.SetActive(true);
                currentFoodFail = true;

            }
        else
                if (helpb == 100)
                {
                    stepsHelpArray[11].SetActive(false);
					stepsHelpArray[19].SetActive(true);
                }
        if (helpb == 8 || helpb == 9 || helpb == 10)
        {
            helpb = 11;
        }

        if (helpb == 12)
        {
            helpb = 100;
        }
        else
        {
            helpb++;
        }
    }


    

    /// <summary>
    /// Seats a customer in slot index when it is empty; an occupied slot is left unchanged.
    /// personArray is created with four slots on first use, so index must be 0 to 3 or the array
    /// access throws. CharNo above 0 overrides the character, and each slot has a fixed x (-268.4,
    /// -68.4, 142, 331.4) at y 100 under the UI panel.
    /// </summary>
    private void addPersonAtIndex(int index, bool isFirst, int CharNo = 0)
    {
        if (personArray.Length == 0)
        {
            personArray = new GameObject[4];
        }
        if (personArray[index] == null)
        {
            GameObject panel = GameObject.Find("UI Root/Camera/Panel");
            GameObject persons = Instantiate(character, Vector3.zero, Quaternion.identity) as GameObject;
            persons.transform.parent = panel.transform;
            persons.transform.localScale = Vector3.one;

            MyCharacterController m = persons.GetComponent<MyCharacterController>();
            if (CharNo > 0)
            {
                m.loadCharNo = CharNo;
            }
            m.characterPos = index;

            persons.SetActive(true);
            if (isFirst)
            {
                m.isFirst = true;
            }

            personArray[index] = persons;
            switch (index)
            {
                case 0:
                    persons.transform.localPosition = new Vector3(-268.4f, 100f, 0f);
                    break;
                case 1:
                    persons.transform.localPosition = new Vector3(-68.4f, 100f, 0f);
                    break;
                case 2:
                    persons.transform.localPosition = new Vector3(142f, 100f, 0f);
                    break;
                case 3:
                    persons.transform.localPosition = new Vector3(331.4f, 100f, 0f);
                    break;
                default:
                    break;
            }

        }

    }

    /// <summary>
    /// Fills every empty slot with a default customer at y 124, without setting characterPos or
    /// isFirst.
    /// </summary>
    private void updatePerson()
    {
        if (personArray.Length == 0)
        {
            personArray = new GameObject[4];
        }
        for (int i = 0; i < personArray.Length; i++)
        {
            if (personArray[i] == null)
            {
                GameObject panel = GameObject.Find("UI Root/Camera/Panel");
                GameObject persons = Instantiate(character, Vector3.zero, Quaternion.identity) as GameObject;
                persons.transform.parent = panel.transform;
                persons.transform.localScale = Vector3.one;
                persons.SetActive(true);

                personArray[i] = persons;
                switch (i)
                {
                    case 0:
                        persons.transform.localPosition = new Vector3(-268.4f, 124f, 0f);
                        break;
                    case 1:
                        persons.transform.localPosition = new Vector3(-68.4f, 124f, 0f);
                        break;
                    case 2:
                        persons.transform.localPosition = new Vector3(142f, 124f, 0f);
                        break;
                    case 3:
                        persons.transform.localPosition = new Vector3(331.4f, 124f, 0f);
                        break;
                    default:
                        break;
                }
            }

        }
    }

    private bool checkPersonContain()
    {
        // Unity's bool conversion is false for destroyed objects, so a customer destroyed without
        // removePerson still counts as gone.
        for (int i = 0; i < personArray.Length; i++)
        {
            if (personArray[i])
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Chooses between the starter pack and GamePublic.showApplovin from the game-over count; a
    /// saved remove-ads flag skips both. On the first app open it acts only on levels above 1:
    /// times 4 (4 % 3 = 1) shows the starter pack, times 6 the other call. On later opens the
    /// starter pack also needs times above 2, so 1 shows nothing, 3 the other call and 4 the
    /// starter pack.
    /// </summary>
    public static void showAdsSBR(int times)
    {
        Debug.Log("---debug---number game over = "+ times);

        Debug.Log("---debug---number OPEN GAME= "+GamePublic.getNumberCount(Constants.NUMBER_OPEN_GAME_INIT));
        if (GamePublic.getNumberCount(Constants.NUMBER_OPEN_GAME_INIT) == 1)
        {
            if (!GamePublic.isSaveRemoveAds())
            {
                if (GamePublic.current_level > 1)
                {
                    if (times % 3 == 1)
                    {
                        GamePublic.showStarterPack();
                    }
                    else if (times % 3 == 0)
                    {
                        GamePublic.showApplovin();
                    }
                }
            }
        }
        else
        {
            if (!GamePublic.isSaveRemoveAds())
            {
                if (times % 3 == 1 && times > 2)
                {
                    GamePublic.showStarterPack();
                }
                else if (times % 3 == 0)
                {
                    GamePublic.showApplovin();
                }
            }
        }
    }


    private void Update()
    {
        // Runs every frame, even during pauses and tutorials, so the bar and label always follow
        // currentLevelCoins.
        coinsProgressBar.value = (float)currentLevelCoins / (float)threeStar;
        coinLabel.text = currentLevelCoins.ToString();

        // Star effects wait for the clock. With thresholds of 100, 200 and 400, a total of 100
        // coins gives a bar value of 0.25 and fires the first star.
        if (isReadyToCountTime){
            if (coinsProgressBar.value >= (float)oneStar / (float)threeStar && !oneStarAchieved)
            {
                oneStarAchieved = true;
                coinStars[0].transform.GetChild(2).gameObject.SetActive(true);
                coinStars[0].transform.GetChild(1).gameObject.SetActive(false);
                starAnims[0].gameObject.SetActive(true);
                starAnims[0].SetBool("play", true);
                Destroy(starAnims[0].gameObject, 10.0f);
                
            }
            if ((coinsProgressBar.value >= (float)twoStar / (float)threeStar) && !twoStarAchieved)
            {
                twoStarAchieved = true;
                coinStars[1].transform.GetChild(2).gameObject.SetActive(true);
                coinStars[1].transform.GetChild(1).gameObject.SetActive(false);
                starAnims[1].gameObject.SetActive(true);
                starAnims[1].SetBool("play", true);
                Destroy(starAnims[1].gameObject, 10.0f);
                
            }
            // The third star is tested by equality with 1 rather than by a threshold fraction like
            // the other two.
            if (coinsProgressBar.value == 1 && !threeStarAchieved)
            {
                threeStarAchieved = true;
                coinStars[2].transform.GetChild(2).gameObject.SetActive(true);
                coinStars[2].transform.GetChild(1).gameObject.SetActive(false);
                starAnims[2].gameObject.SetActive(true);
                starAnims[2].SetBool("play", true);
                Destroy(starAnims[2].gameObject, 10.0f);
                
            }
        }
        // While an object tagged TitlePanel exists, the countdown and the fast maker check below
        // are skipped.
        GameObject titlePanel  = GameObject.FindGameObjectWithTag("TitlePanel");
        if(titlePanel){
            // neu co title panel show ra
        }else{
            if (GamePublic.currentState == GamePublic.GameState.GameRunning && !isHelp && isReadyToCountTime)
            {

                timeLeft -= Time.deltaTime;


                // Once time is up, AddPersonController is removed from this object and the label
                // shows 00:00, but the level ends only after every seat is empty: with
                // PICK_UP_MONEY clear, GameOver runs one second later (once, through isGameover);
                // otherwise delayPickUp2Second is started once for the last pick-up.
                if (timeLeft <= 0)
                {

                    if (timeLeft <= 0)
                    {
                        Destroy(gameObject.GetComponent<AddPersonController>());

                        timeLabel.text = "00:00";
                    }
                    else
                    {
                        timeLabel.text = GamePublic.convertTimeToHumanReading(timeLeft);
                    }


                    if (GamePublic.currentState != GamePublic.GameState.GameOver && !checkPersonContain())
                    {
                        if (!GamePublic.PICK_UP_MONEY)
                        {
                            GamePublic.currentState = GamePublic.GameState.GameOver;
                            if (!isGameover)
                            {
                                Invoke("GameOver", 1f);
                                isGameover = true;
                            }
                        }
                        else
                        {

                            if (!hasPickedUpLastCoins)
                            {
                                hasPickedUpLastCoins = true;
                                StartCoroutine(delayPickUp2Second(2));
                            }
                        }
                    }
                }
                else
                {
                    timeLabel.text = GamePublic.convertTimeToHumanReading(timeLeft);
                }
            }
            // During a tutorial the label is fixed at 01:00 while timeLeft does not change.
            if (isHelp)
            {
                timeLabel.text = "01:00";
            }


            // Counts seated customers with a food request. Outside the tutorial the fast maker is
            // enabled exactly when someone waits for food; during the tutorial it is forced on
            // when nobody waits and left as it is otherwise.
            int requestFood = 0;
            foreach (GameObject g in personArray)
            {
                if (g)
                {
                    MyCharacterController m = g.GetComponent<MyCharacterController>();
                    if (m.foodRequest)
                    {
                        requestFood++;
                    }
                }
            }

            if (requestFood == 0)
            {
                if (!isHelp)
                {
                    btnFastMaker.GetComponent<UIButton>().isEnabled = false;
                }
                else
                {
                    btnFastMaker.GetComponent<UIButton>().isEnabled = true;
                }
            }
            else
            {
                if (!isHelp)
                {
                    btnFastMaker.GetComponent<UIButton>().isEnabled = true;
                }

            }
        }
        

        // Level-3 tutorial at step 1: a mouse release is cast with Physics.Raycast, so only 3D
        // colliders named more or BreathingFadeBG react; the first opens the more-info view, the
        // second advances the tutorial.
        if (helpb == 1 && GamePublic.current_level == 3)
        {
            if (Input.GetMouseButtonUp(0))
            {
                RaycastHit hit;
                Ray ray = camera.ScreenPointToRay(Input.mousePosition);

                if (Physics.Raycast(ray, out hit))
                {

                    if (hit.collider.gameObject.name == "more")
					{
                        moreButtonClicked();
                    }
					else if (hit.collider.gameObject.name == "BreathingFadeBG")
					{
						nextHelpDayFour();
					}else if (hit.collider.gameObject.name == "MoreInfoBlurBackground")
					{
						
					}
                }

            }

        }
        else
        {
            // Level-0 intro steps advance on touch begins read from Input touches only, so a mouse
            // click alone does not move them.
            if (helpb <= -1)
            {
            
                for (int i = 0; i < Input.touchCount; i++)
                {
                    if (Input.GetTouch(i).phase == TouchPhase.Began)
                    {
                        nextHelpDayOne();
                    }
                }
            }
            // Day four's sentinel step 987 moves on at the next tap.
            else if (helpb == 987 && Input.GetMouseButtonUp(0))
            {
                nextHelpDayFour();
            }
        }

    }

    /// <summary>
    /// Ends the level once the timer is out and the seats are empty. It pauses the music, updates
    /// the game-over counters, may show the notification-info or rating popups and adds the day's
    /// net money to the saved profile total. Then it either shows the failure panel and stops
    /// (customers seated but fewer coins than oneStar) or shows the result panel, saves the best
    /// star count and unlocks the next level.
    /// </summary>
    private void GameOver()
    {
		bool isWin = false;
        GameObject backgroundMusic = GameObject.Find("BackgroundMusic");
        AudioSource source = backgroundMusic.transform.GetComponent<AudioSource>();
        source.Pause();
        // The saved gameoverIndex defaults to 1 and ends one higher than loaded: a stored 3 is
        // saved back as 4.
        int click_ask_history = 1;
        if(ES2.Exists(GamePublic.sceneObjectFile+"?tag=gameoverIndex")){
            click_ask_history = ES2.Load<int>(GamePublic.sceneObjectFile+"?tag=gameoverIndex");
        }
        coutGameOverRating++;
        // Level 2 of city 1 shows the push-notification info popup while none is open and no
        // pushnotifications flag is saved.
        if (GamePublic.current_level == 2 && GamePublic.current_city == 1 &&
            GameObject.Find("PNPopUpInfo(Clone)") == null &&
            !ES2.Exists(GamePublic.sceneObjectFile + "?tag=pushnotifications"))
        {
            GameObject PNPopUpInfo = Instantiate(PNPopupInfo, Vector3.zero, Quaternion.identity) as GameObject;
            GameObject rightObj = GameObject.Find("UI Root/Camera/");

            PNPopUpInfo.transform.parent = rightObj.transform;
            PNPopUpInfo.transform.localPosition = Vector3.zero;
            PNPopUpInfo.transform.localScale = Vector3.one;

            LeanTween.scale(PNPopUpInfo, new Vector3(0.95f, 0.95f, 1), 0.3f).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
            {
                LeanTween.scale(PNPopUpInfo, Vector3.one, 0.3f).setEase(LeanTweenType.easeOutBack).setOnComplete(() =>
                {
                });
            });
        }
        // Level 9 of city 1 shows the done-training popup the first time (saving a flag and
        // marking TAG_MISSION_12 collected); every other game over gets the custom rating popup
        // with the running count.
        if (GamePublic.current_level == 9 && GamePublic.current_city == 1)
        {
            if (!ES2.Exists(GamePublic.sceneObjectFile + "?tag=isRatingDoneTraining"))
            {
                GamePublic.showDoneTrainingPopup(GamePublic.getCoins(), GamePublic.getGems());
                ES2.Save<bool>(true, GamePublic.sceneObjectFile + "?tag=isRatingDoneTraining");

                GamePublic.missionGetCollect(Constants.TAG_MISSION_12, true);
            }
            else
            {
                GamePublic.showCustomRate(coutGameOverRating);
            }
            
        }
        else
        {
            GamePublic.showCustomRate(coutGameOverRating);
        }
        click_ask_history++;
        ES2.Save<int>(click_ask_history,GamePublic.sceneObjectFile+"?tag=gameoverIndex");
        ES2.Save<int>(click_ask_history++,GamePublic.sceneObjectFile+"?tag=gameoverIndex");
		GamePublic.currentState = GamePublic.GameState.GameOver;
        // expenses is still negative here, so this adds the net: a saved 1000 with 150 earned and
        // 40 spent gives 1000 + 150 - 40 = 1110.
        long totalMoneyGlobal = 0;

        if (ES2.Exists(GamePublic.sceneObjectFile + "?tag=totalMoney" + GamePublic.selectProfile))
        {
            totalMoneyGlobal = ES2.Load<long>(GamePublic.sceneObjectFile + "?tag=totalMoney" + GamePublic.selectProfile);
        }
        totalMoneyGlobal = totalMoneyGlobal + moneyEarner + expenses;
        ES2.Save<long>(totalMoneyGlobal, GamePublic.sceneObjectFile + "?tag=totalMoney" + GamePublic.selectProfile);
        // With no customers at all, the failure branch is skipped, and the day is scored only by
        // coins through calculateStarInDay below.
        if (totalPerson > 0)
        {
            NGUITools.PlaySound(soundManager.GetClip("buzzer"));

            float current_star = (float)totalStar / (float)totalPerson;
            // Failure needs seated customers and fewer coins than oneStar: it logs the event,
            // shows the failure panel and returns before any stars or unlocks are saved. The
            // indexShowStarpacker counter goes to 1, then to 2 which is saved as 0, so it
            // alternates between 1 and 0.
            if (currentLevelCoins < oneStar )
            {

                parameters = new Dictionary<string, object>();
				parameters["city"] = GamePublic.current_city;
				parameters["level"] = GamePublic.current_level;
				FB.LogAppEvent("GameOver", GamePublic.CURRENTLY_LEVEL + 1, parameters);

                GameObject gameWrongPanel = Instantiate(gamewrongPrefab, Vector3.one, Quaternion.identity) as GameObject;
                GameObject rightObj = GameObject.Find("Panel");


                gameWrongPanel.transform.parent = rightObj.transform;
                gameWrongPanel.transform.localScale = new Vector3(0.8f, 0.8f, 0.8F);
                gameWrongPanel.transform.localPosition = Vector3.one;
                gameWrongPanel.SetActive(true);
                
                LeanTween.scale(gameWrongPanel, new Vector3(0.75f, 0.75f, 1), 0.3f).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
                {
                    LeanTween.scale(gameWrongPanel, new Vector3(0.8f, 0.8f, 1), 0.3f).setEase(LeanTweenType.easeOutBack).setOnComplete(() =>
                    {
                    });
                });
                //num popup show game over times
                int numGameOverTimes = 0;

                if (ES2.Exists(GamePublic.sceneObjectFile + "?tag=indexShowStarpacker"))
                {
                    numGameOverTimes = ES2.Load<int>(GamePublic.sceneObjectFile + "?tag=indexShowStarpacker");
                }
                numGameOverTimes += 1;
                ES2.Save<int>(numGameOverTimes, GamePublic.sceneObjectFile + "?tag=indexShowStarpacker");
                if (numGameOverTimes > 0 && numGameOverTimes % 2 == 0)
                {
                    ES2.Save<int>(0, GamePublic.sceneObjectFile + "?tag=indexShowStarpacker");
                }

                return;
            }
        }

        // Success path: expenses becomes positive, then a saved power-up of type 3 for this city
        // cuts it by 20 percent, truncated to an int: 33 gives 6.6, cut 6, leaving 27.
        timeLeft = 0;
        expenses = -expenses;

        float percent = 0;
        if (ES2.Exists(GamePublic.sceneObjectFile + "?tag=unlockPower" + GamePublic.current_city + "type" + 3))
        {
            percent = 0.2f * expenses;
        }
        expenses -= (int)percent;

        parameters = new Dictionary<string, object>();
        parameters["city"] = GamePublic.current_city;
        parameters["gems"] = GamePublic.getGems();
        parameters["coins"] = GamePublic.getCoins();
        FB.LogAppEvent("LevelCompleted", GamePublic.CURRENTLY_LEVEL + 1, parameters);
        // Finishing level 9 activates the next city.
        if (GamePublic.current_level == 9)
        {
            GamePublic.updateCityActive((GamePublic.current_city + 1) + "");
        }

        GamePublic.money_earn_per_day = currentLevelCoins;
        GameObject gameOverPanel = Instantiate(gameOverPrefab, Vector3.one, Quaternion.identity) as GameObject;
        GameObject parent = GameObject.Find("Panel");


        gameOverPanel.transform.parent = parent.transform;
        gameOverPanel.transform.localScale = new Vector3(0.8f,0.8f,0.8F);
        gameOverPanel.transform.localPosition = Vector3.one;
        gameOverPanel.SetActive(true);
		
		
		LeanTween.scale(gameOverPanel, new Vector3(0.75f, 0.75f, 1), 0.3f).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
        {
            LeanTween.scale(gameOverPanel, new Vector3(0.8f, 0.8f, 1), 0.3f).setEase(LeanTweenType.easeOutBack).setOnComplete(() =>
            {
            });
        });

        // Fills the result panel; tips are shown on their own, so the earnings figure is
        // moneyEarner minus tipsCount, and the best and average service times use up to two
        // decimals.
        GameOverController gameOverController = gameOverPanel.transform.GetComponent<GameOverController>();
        gameOverController.Served.text = serveCount + "";
        gameOverController.Throw.text = throwCount + "";
        gameOverController.BestTime.text = string.Format("{0:0.##}", bestTime()) + "s";
        gameOverController.averageTime.text = string.Format("{0:0.##}", averageTime()) + "s";
        gameOverController.Tips.text = tipsCount + "";
        GamePublic.money_tip_per_day = tipsCount;
        gameOverController.moneyEarner.text = (moneyEarner - tipsCount) + "";
        
        gameOverController.totalMoney.text = totalMoneyGlobal + "";
		
        int num_star = 0;
        if (totalPerson > 0)
        {
            num_star = Mathf.RoundToInt((float)totalStar / (float)totalPerson);

        }

        
        if (num_star > 3 || (float)totalStar / (float)totalPerson > 2)
        {
            num_star = 3;
        }

        if (isWin)
        {
            num_star = 3;
            isWin = false;
        }
		
		// The star count that is shown and saved comes from calculateStarInDay with the day's
		// coins and the three thresholds; it replaces the value worked out from totalStar above.
		num_star = GamePublic.calculateStarInDay(currentLevelCoins,oneStar,twoStar,threeStar);
        // Best stars per profile and level: the tag joins level + 10 × city with the profile, so
        // city 2, level 3, profile "1" uses totalStar231. A stored value is only ever raised.
        if (ES2.Exists(GamePublic.sceneObjectFile + "?tag=totalStar" + (GamePublic.current_level + 10 * GamePublic.current_city) + GamePublic.selectProfile))
        {
            int t = ES2.Load<int>(GamePublic.sceneObjectFile + "?tag=totalStar" + (GamePublic.current_level + 10 * GamePublic.current_city) + GamePublic.selectProfile);
            if (t < num_star)
            {
                ES2.Save<int>(num_star, GamePublic.sceneObjectFile + "?tag=totalStar" + (GamePublic.current_level + 10 * GamePublic.current_city) + GamePublic.selectProfile);
            }
        }
        else
        {
            ES2.Save<int>(num_star, GamePublic.sceneObjectFile + "?tag=totalStar" + (GamePublic.current_level + 10 * GamePublic.current_city) + GamePublic.selectProfile);
        }

		// Three stars also count toward the three-star mission.
		if (num_star == 3)
		{
			GamePublic.addObjectMission(Constants.TAG_NUMBER_DAY_3_STARS_LEVEL1, 1);
		}
        buy.updateXP();
        gameOverController.updateScreenStar(num_star);
        // Unlocks the next level with the same scheme, using level + 1 + 10 × city: finishing
        // level 4 of city 1 sets lastDayUnlock15 followed by the profile.
        if (ES2.Exists(GamePublic.sceneObjectFile + "?tag=lastDayUnlock" + (GamePublic.current_level + 1 + (10 * GamePublic.current_city)) + GamePublic.selectProfile))
        {
            bool t = ES2.Load<bool>(GamePublic.sceneObjectFile + "?tag=lastDayUnlock" + (GamePublic.current_level + 1 + (10 * GamePublic.current_city)) + GamePublic.selectProfile);
            if (!t)
            {

                ES2.Save<bool>(true, GamePublic.sceneObjectFile + "?tag=lastDayUnlock" + (GamePublic.current_level + 1 + (10 * GamePublic.current_city)) + GamePublic.selectProfile);
                
            }
        }
        else
        {

            ES2.Save<bool>(true, GamePublic.sceneObjectFile + "?tag=lastDayUnlock" + (GamePublic.current_level + 1 + (10 * GamePublic.current_city)) + GamePublic.selectProfile);
            
        }

        //total gameover time
        GamePublic.addNumberCount(Constants.NUMBER_GAME_OVERTIME, 1);
        // Finishing level 6 saves the IS_SHOW_SHOPTUTORIAL_AFTER_DAY7 flag.
        if (GamePublic.current_level == 6)
        {
            GamePublic.saveSomething(Constants.IS_SHOW_SHOPTUTORIAL_AFTER_DAY7);
        }
    }


    public void GamePause()
    {
        GamePublic.currentState = GamePublic.GameState.GamePause;
    }

    public void GameResume()
    {
        GamePublic.currentState = GamePublic.GameState.GameRunning;
    }

    void OnEnable()
    {
        // Registers one TouchKit pan recognizer that drives all dragging. Each time it reports the
        // pan as recognized, the first handler picks an object up if none is held and moves the
        // held one to the touch; when the pan completes, the second handler decides what the drop
        // did. UnsubscribeEvent clears every recognizer, so enabling the component again registers
        // a fresh one.
        TKPanRecognizer panRecognizer = new TKPanRecognizer();
        panRecognizer.gestureRecognizedEvent += (r) => {

            // Picking up only happens while nothing is held and the game is running; otherwise the
            // held object just follows the touch.
            if (currentSelectObject == null && GamePublic.currentState == GamePublic.GameState.GameRunning)
            {
                if (drinkPanel.isExpand)
                {

                    // With the drink panel open (outside the tutorial or after step 9) the touch
                    // may take a drink: the dock entry under the touch is copied from its last
                    // child tagged other than Progress or Untagged, and only while its count is
                    // above zero. The loop stops at the first entry under the touch.
                    if (!isHelp || helpb > 9)
                    {
                        foreach (GameObject g in drinkPanel.DockItem)
                        {
                            if (IsInRect(NGUIObjectToRect(g), UICamera.lastEventPosition))
                            {
                                ItemManager drink1Manager = g.GetComponent<ItemManager>();

                                if (drink1Manager.numItem > 0)
                                {
                                    GameObject drink1Object = null;
                                    foreach (Transform child in g.transform)
                                    {
                                        if (child.gameObject.tag != "Progress" && child.gameObject.tag != "Untagged")
                                        {
                                            drink1Object = child.gameObject;
                                        }
                                    }

                                    if (drink1Object != null)
                                    {
                                        currentSelectObject = Instantiate(drink1Object, Vector3.one, Quaternion.identity) as GameObject;
                                        currentSelectObject.transform.parent = panelSelect.transform;
                                        currentSelectObject.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                                        currentSelectObject.SetActive(true);
                                    }

                                }

                                break;
                            }
                        }
                        // With the drink panel open nothing else can be picked up.
                        moveSelectObjectToTouch();
                        return;
                    }
                }
                // An open stock panel also blocks picking up.
                if (stockPanel.isExpand)
                {
                    moveSelectObjectToTouch();
                    return;
                }
                // Otherwise the first selection area under the touch decides by its tag what
                // spawns.
                foreach (GameObject obj in invisibleObjectSelect)
                {
                    if (IsInRect(NGUIObjectToRect(obj), UICamera.lastEventPosition))
                    {
                        switch (obj.tag)
                        {
                            // Plates spawn from Prefab/Dia, showing the saved plate upgrade's
                            // _display_1 art when one exists.
                            case "Dia":
                                currentSelectObject = Instantiate(Resources.Load("Prefab/Dia"), Vector3.zero, Quaternion.identity) as GameObject;
                                if (ES2.Exists(GamePublic.sceneObjectFile + "?tag=newestPlate"))
                                {
                                    currentSelectObject.GetComponent<UITexture>().mainTexture = Resources.Load<Texture>("Game Play/" + ES2.Load<string>(GamePublic.sceneObjectFile + "?tag=newestPlate") + "_display_1");
                                }
                                currentSelectObject.GetComponent<UITexture>().depth = 29;
                                break;
                            case "Buns":

                                // Buns take one item from the slot, remember the slot in khayItem
                                // so it can be given back, and spawn the Bakery utensil stripped
                                // to its Bakery1 and Bakery2 children; an empty slot spawns
                                // nothing.
                                FoodItemManager foodItem1 = obj.GetComponent<FoodItemManager>();
                                if (foodItem1.isAvailableItem())
                                {
                                    foodItem1.removeItem();
                                    khayItem = obj;
                                    currentSelectObject = Instantiate(utensils.Find(x => x.name.Equals("Bakery")), Vector3.zero, Quaternion.identity) as GameObject;
                                    for (int i = 0; i < currentSelectObject.transform.childCount; i++)
                                    {

                                        GameObject childObj = currentSelectObject.transform.GetChild(i).gameObject;
                                        if (childObj.tag != "Bakery1" && childObj.tag != "Bakery2")
                                        {
                                            Destroy(childObj);
                                        }
                                    }
                                }

                                break;
                            case "Meat":
                            case "Meat1":
                            case "Tomato":
                            case "Cucumber":
                            case "Cheese":
                            case "Lectuce":
                                // Ingredients follow the same pattern and spawn Prefab/ plus the
                                // tag; an empty slot spawns nothing.
                                FoodItemManager foodItem = obj.GetComponent<FoodItemManager>();
                                if (foodItem.isAvailableItem())
                                {
                                    foodItem.removeItem();
                                    khayItem = obj;
                                    currentSelectObject = Instantiate(Resources.Load("Prefab/" + obj.tag), Vector3.zero, Quaternion.identity) as GameObject;

                                }
                                break;
                            case "BatNho":
                                currentSelectObject = Instantiate(utensils.Find(x => x.name.Equals("Batnho")), Vector3.zero, Quaternion.identity) as GameObject;
                                break;
                            case "BatLon":
                                currentSelectObject = Instantiate(Resources.Load("Prefab/Batlon"), Vector3.zero, Quaternion.identity) as GameObject;
                                if (ES2.Exists(GamePublic.sceneObjectFile + "?tag=newestLargerBowl"))
                                {
                                    currentSelectObject.GetComponent<UITexture>().mainTexture = Resources.Load<Texture>("Game Play/" + ES2.Load<string>(GamePublic.sceneObjectFile + "?tag=newestLargerBowl") + "_display_1");
                                }
                                currentSelectObject.GetComponent<UITexture>().depth = 41;
                                break;
                            case "Noi-Soup-Big":
                                currentSelectObject = Instantiate(utensils.Find(x => x.name.Equals("Thia-Soup-Big")), Vector3.zero, Quaternion.identity) as GameObject;
                                break;
                            case "Noi-Soup-Small":
                                currentSelectObject = Instantiate(utensils.Find(x => x.name.Equals("Thia-Soup-Small")), Vector3.zero, Quaternion.identity) as GameObject;
                                break;
                            case "Noi-Soup":
                                currentSelectObject = Instantiate(utensils.Find(x => x.name.Equals("Thia-Soup")), Vector3.zero, Quaternion.identity) as GameObject;
                                break;
                        }
                        // Level 0 allows only the piece the current step asks for: nothing at 1,
                        // the plate at 3, Buns at 4, Meat at 5, Cheese at 6, Lectuce at 7, and at
                        // 8 only objects tagged ObjectSelectIndex. A refused piece is destroyed
                        // and any item taken from a slot is returned with reActiveItem.
                        if (GamePublic.current_level == 0)
                        {
							if (currentSelectObject && helpb == 1)
                            {
                                Destroy(currentSelectObject);
                                currentSelectObject = null;
                                if (khayItem)
                                {
                                    FoodItemManager i1 = khayItem.GetComponent<FoodItemManager>();
                                    i1.reActiveItem();
                                    khayItem = null;
                                }
                            }
                            else if (currentSelectObject && helpb == 3)
                            {
                                if (currentSelectObject.tag != "Dia")
                                {
                                    Destroy(currentSelectObject);
                                    currentSelectObject = null;
                                }
                                if (khayItem)
                                {
                                    FoodItemManager i1 = khayItem.GetComponent<FoodItemManager>();
                                    i1.reActiveItem();
                                    khayItem = null;
                                }
                            }
                            else if (currentSelectObject && helpb == 4)
                            {
                                if (currentSelectObject.tag != "Buns")
                                {
                                    Destroy(currentSelectObject);
                                    currentSelectObject = null;
                                }
                                if (khayItem && khayItem.tag != "Buns")
                                {
                                    FoodItemManager i1 = khayItem.GetComponent<FoodItemManager>();
                                    i1.reActiveItem();
                                    khayItem = null;
                                }
                            }
                            else if (currentSelectObject && helpb == 5)
                            {
                                if (currentSelectObject.tag != "Meat")
                                {
                                    Destroy(currentSelectObject);
                                    currentSelectObject = null;
                                }
                                if (khayItem && khayItem.tag != "Meat")
                                {
                                    FoodItemManager i1 = khayItem.GetComponent<FoodItemManager>();
                                    i1.reActiveItem();
                                    khayItem = null;
                                }
                            }
                            else if (currentSelectObject && helpb == 6)
                            {
                                if (currentSelectObject.tag != "Cheese")
                                {
                                    Destroy(currentSelectObject);
                                    currentSelectObject = null;
                                }
                                if (khayItem && khayItem.tag != "Cheese")
                                {
                                    FoodItemManager i1 = khayItem.GetComponent<FoodItemManager>();
                                    i1.reActiveItem();
                                    khayItem = null;
                                }
                            }
                            else if (currentSelectObject && helpb == 7)
                            {
                                if (currentSelectObject.tag != "Lectuce")
                                {
                                    Destroy(currentSelectObject);
                                    currentSelectObject = null;
                                }
                                if (khayItem && khayItem.tag != "Lectuce")
                                {
                                    FoodItemManager i1 = khayItem.GetComponent<FoodItemManager>();
                                    i1.reActiveItem();
                                    khayItem = null;
                                }
                            }
                            else if (currentSelectObject && helpb == 8)
                            {
                                if (currentSelectObject.tag != "ObjectSelectIndex")
                                {
                                    Destroy(currentSelectObject);
                                    currentSelectObject = null;
                                }
                                if (khayItem)
                                {
                                    FoodItemManager foodNode = khayItem.GetComponent<FoodItemManager>();
                                    foodNode.reActiveItem();
                                    khayItem = null;
                                }
                            }
                        }

                        break;
                    }
                }
                // Anything picked up goes under panelSelect; non-food objects are drawn at 1.5
                // times size.
                if (currentSelectObject)
                {
                    currentSelectObject.transform.parent = panelSelect.transform;
                    if (!checkisFoodItem(currentSelectObject))
                    {
                        currentSelectObject.transform.localScale = Vector3.one * 1.5f;
                    }
                    else
                    {
                        currentSelectObject.transform.localScale = Vector3.one;
                    }
                    currentSelectObject.SetActive(true);

                }
                else
                    if (!currentSelectObject && IsInRect(NGUIObjectToRect(objectContain), UICamera.lastEventPosition))
                    {
                        if (helpb == 8 || !isHelp || helpb == 100)
                        {
                            currentSelectObject = objectContain;
                        }

                    }
            }

            moveSelectObjectToTouch();
        };
        // Handles the drop. checkHaveFood stays true while nothing has been consumed, so at the
        // end the item taken from a slot is given back; a consumed piece only clears the slot's
        // lastRemoveItem.
        panRecognizer.gestureCompleteEvent += (r) => {
            bool checkHaveFood = true;
            // While currentFoodFail is set, any held object other than objectContain is destroyed;
            // Destroy waits until the end of the frame, so the code below still sees it.
            if (currentFoodFail && currentSelectObject && currentSelectObject.tag != "ObjectSelectIndex")
            {
                Destroy(currentSelectObject);
            }
            if (currentSelectObject && GamePublic.currentState == GamePublic.GameState.GameRunning)
            {
                // With the drink panel open, dropping on a customer hands over the drink when its
                // tag matches the drink request and the customer has read the menu: the matching
                // dock count drops by one and the customer gets removeDrinkRequest. Only the first
                // customer under the touch is checked.
                if (drinkPanel.isExpand)
                {
                    foreach (GameObject g in personArray)
                    {
                        if (g && IsInRect(NGUIObjectToRect(g), UICamera.lastEventPosition))
                        {
                            MyCharacterController m = g.GetComponent<MyCharacterController>();
                            if (m.drinkRequest != null && m.drinkRequest.tag == currentSelectObject.tag && m.isReadMenu)
                            {
                                foreach (GameObject drink in drinkPanel.DockItem)
                                {
                                    if (drink.tag == currentSelectObject.tag)
                                    {
                                        ItemManager iM = drink.GetComponent<ItemManager>();
                                        iM.updateNumitem(iM.numItem - 1);
                                        break;
                                    }
                                }
                                g.SendMessage("removeDrinkRequest");
                            }
                            break;
                        }
                    }
                }
                else
                    if (IsInRect(NGUIObjectToRect(khay), UICamera.lastEventPosition) && currentSelectObject.tag != "ObjectSelectIndex")
                {
                    // A misfit is still added as a visual piece, with the error marker, the
                    // mistake sound and currentFoodFail set. With a BatLon inside, ingredients
                    // other than Meat use their Salad_ variant.
                    if (!checkContainObjectAvailable(currentSelectObject))
                    {
                        GameObject subObject = null;

                        if (currentSelectObject.tag == "Meat" || currentSelectObject.tag == "Meat1" || currentSelectObject.tag == "Tomato" || currentSelectObject.tag == "Cucumber" || currentSelectObject.tag == "Cheese" || currentSelectObject.tag == "Lectuce")
                        {
                            if (getChildByTag(objectContain, "BatLon") && currentSelectObject.tag != "Meat")
                            {
                                subObject = Instantiate(Resources.Load("Prefab/SubFood/Salad_" + currentSelectObject.tag), Vector3.one, Quaternion.identity) as GameObject;
                            }
                            else
                            {
                                subObject = Instantiate(Resources.Load("Prefab/SubFood/" + currentSelectObject.tag), Vector3.one, Quaternion.identity) as GameObject;
                            }
                            // When this took the slot's last item, levels 0 to 2 refill every
                            // stocked food at once and other levels enable the restock button
                            // instead.
                            if (khayItem.GetComponent<FoodItemManager>().getActiveChildCount() <= 1)
                            {

                                if (GamePublic.current_level == 0 || GamePublic.current_level == 1 || GamePublic.current_level == 2)
                                {
                                    List<string> activeFood = GamePublic.activeFoodInlevel();
                                    foreach (string activeFoodName in activeFood)
                                    {

                                        GameObject Food = GameObject.Find("UI Root/Camera/Panel/Food/" + activeFoodName);
                                        if (Food)
                                        {
                                            FoodItemManager foodManager = Food.GetComponent<FoodItemManager>();
                                            if (GamePublic.current_level == 3 && isHelp)
                                            {
                                                foodManager.removeAllItem();
                                            }
                                            else
                                            {
                                                foodManager.activeAllItem();
                                            }
                                            activeButtonRestock(false);

                                        }
                                    }
                                }
                                else
                                {
                                    activeButtonRestock(true);
                                }
                            }
                        }
                        else
                        {
                            subObject = Instantiate(currentSelectObject, Vector3.one, Quaternion.identity) as GameObject;
                        }
                        subObject.transform.parent = objectContain.transform;
                        subObject.transform.localPosition = new Vector3(0, 0, 0);
                        subObject.transform.localScale = Vector3.one;
                        subObject.SetActive(true);
                        checkHaveFood = false;

                        GameObject f = Instantiate(errorFood, Vector3.one, Quaternion.identity) as GameObject;
                        f.transform.parent = subObject.transform;
                        f.transform.localPosition = Vector3.zero;
                        f.transform.localScale = Vector3.one;
                        f.SetActive(true);

                        NGUITools.PlaySound(mistakeSound);
                        currentFoodFail = true;
                    }
                    else
                    {
                        // A fitting ingredient or bun is added: with a BatLon inside it uses the
                        // salad variant (the first lettuce uses Salad_Lectuce1), a bun becomes
                        // bakery10, anything else its SubFood prefab. checkBakeryFormula then
                        // marks the piece as an error when the ingredients match no formula.
                        GameObject subObject;
                        if (currentSelectObject.tag == "Meat" || currentSelectObject.tag == "Meat1" || currentSelectObject.tag == "Tomato" || currentSelectObject.tag == "Cucumber" || currentSelectObject.tag == "Cheese" || currentSelectObject.tag == "Lectuce" || currentSelectObject.tag == "Buns")
                        {

                            NGUITools.PlaySound(addIngredientSound);
                            if (getChildByTag(objectContain, "BatLon"))
                            {
                                if (currentSelectObject.tag == "Lectuce" && !getChildByTag(objectContain, "Salad_Lectuce"))
                                {
                                    subObject = Instantiate(Resources.Load("Prefab/SubFood/Salad_Lectuce1"), Vector3.one, Quaternion.identity) as GameObject;
                                }
                                else
                                {
                                    subObject = Instantiate(Resources.Load("Prefab/SubFood/Salad_" + currentSelectObject.tag), Vector3.one, Quaternion.identity) as GameObject;
                                }
                            }
                            else if (currentSelectObject.tag == "Buns")
                            {
                                subObject = Instantiate(Resources.Load("Prefab/bakery10"), Vector3.one, Quaternion.identity) as GameObject;
                            }
                            else
                            {
                                subObject = Instantiate(Resources.Load("Prefab/SubFood/" + currentSelectObject.tag), Vector3.one, Quaternion.identity) as GameObject;
                            }

                            subObject.transform.parent = objectContain.transform;
                            subObject.transform.localPosition = new Vector3(0, 0, 0);
                            subObject.transform.localScale = Vector3.one;
                            subObject.SetActive(true);
                            if (!checkBakeryFormula())
                            {
                                GameObject f = Instantiate(errorFood, Vector3.one, Quaternion.identity) as GameObject;
                                f.transform.parent = subObject.transform;
                                f.transform.localPosition = Vector3.zero;
                                f.transform.localScale = Vector3.one;
                                f.SetActive(true);

                                NGUITools.PlaySound(mistakeSound);
                                currentFoodFail = true;
                            }
                            checkHaveFood = false;

                            if (khayItem.GetComponent<FoodItemManager>().getActiveChildCount() <= 1)
                            {
                                activeButtonRestock(true);
                            }
                        }

                        else if (currentSelectObject.tag == "Thia-Soup")
                        {
                            NGUITools.PlaySound(addSoupSound);
                            foreach (Transform child in objectContain.transform)
                            {
                                if (child.gameObject.tag == "BatNho")
                                {
                                    Destroy(child.gameObject);
                                    GameObject soup = Instantiate(utensils.Find(x => x.name.Equals("Batmy")), Vector3.one, Quaternion.identity) as GameObject;

                                    soup.transform.parent = objectContain.transform;
                                    soup.transform.localPosition = new Vector3(0f, 4f, 0f);
                                    soup.transform.localScale = new Vector3(1.3f, 1.3f, 1);
                                    soup.SetActive(true);
                                    break;
                                }
                            }
                        }

                        else if (currentSelectObject.tag == "Thia-Soup-Small" || currentSelectObject.tag == "Thia-Soup-Big")
                        {
                            NGUITools.PlaySound(addSoupSound);
                            foreach (Transform child in objectContain.transform)
                            {
                                if (child.gameObject.tag == "Thia-Soup")
                                {
                                    Destroy(child.gameObject);
                                    GameObject soup = null;
                                    if (currentSelectObject.tag == "Thia-Soup-Small")
                                    {
                                        soup = Instantiate(utensils.Find(x => x.name.Equals("Batnho-smallsoup")), Vector3.one, Quaternion.identity) as GameObject;
                                    }
                                    else if (currentSelectObject.tag == "Thia-Soup-Big")
                                    {
                                        soup = Instantiate(utensils.Find(x => x.name.Equals("Batnho-bigsoup")), Vector3.one, Quaternion.identity) as GameObject;
                                    }
                                    soup.transform.parent = objectContain.transform;
                                    soup.transform.localPosition = new Vector3(0f, 4f, 0f);
                                    soup.transform.localScale = new Vector3(1.3f, 1.3f, 1);
                                    soup.SetActive(true);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            subObject = Instantiate(currentSelectObject, Vector3.one, Quaternion.identity) as GameObject;
                            subObject.transform.parent = objectContain.transform;
                            subObject.transform.localPosition = new Vector3(0, 0, 0);
                            subObject.transform.localScale = Vector3.one;
                            NGUITools.PlaySound(soundManager.GetClip("dish"));

                            if (subObject.gameObject.tag == "BatNho")
                            {
                                subObject.transform.localScale = new Vector3(1.3f, 1.3f, 1);
                            }

                            subObject.SetActive(true);
                        }

                        // Level 0 moves on when the step's piece lands correctly: the plate at 3,
                        // Buns at 4, Meat at 5, Cheese at 6, Lectuce at 7.
                        if (GamePublic.current_level == 0)
                        {
                            if (helpb == 3 && currentSelectObject.tag == "Dia")
                            {
                                nextHelpDayOne();
                            }
                            else
                                if (helpb == 4 && currentSelectObject.tag == "Buns")
                                {
                                    nextHelpDayOne();
                                }
                                else
                                    if (helpb == 5 && currentSelectObject.tag == "Meat")
                                    {
                                        nextHelpDayOne();
                                    }
                                    else
                                        if (helpb == 6 && currentSelectObject.tag == "Cheese")
                                        {
                                            nextHelpDayOne();
                                        }
                                        else
                                            if (helpb == 7 && currentSelectObject.tag == "Lectuce")
                                            {
                                                nextHelpDayOne();
                                            }

                        }
                    }



                }
                else
                {
                    GameObject recycleBin = GameObject.FindWithTag("RecycleBin");
                    if (IsInRect(NGUIObjectToRect(recycleBin), UICamera.lastEventPosition))
                    {
                        NGUITools.PlaySound(soundManager.GetClip("trash"));


						// Binning a plate counts toward a mission, and binning any salad vegetable
						// counts as a thrown dish. On the tutorial trash step it also sets
						// isTrashHelp, and once the tray is emptied the tutorial moves on.
						bool checkPlateInFood =  false;
						foreach (Transform child in objectContain.transform)
						{
							if (child.gameObject.tag == "Dia")
							{
                                if (isHelp && helpb == 100)
                                {
									GamePublic.isTrashHelp = true;
									Debug.Log("drag somethings to the trash  : "+helpb);
                                }
                                GamePublic.addObjectMission(Constants.TAG_NUMBER_PLATE_GET_THROW,1);
							}
                            if (child.gameObject.tag == "Lectuce" || 
                                child.gameObject.tag == "Cucumber" || 
                                child.gameObject.tag == "Tomato") {
                            
                                GamePublic.addObjectMission(Constants.TAG_NUMBER_PLATE_GET_THROWS, 1);
                                thrown();
							}
						}

                        // During the tutorial the container is emptied only at step 100, and then
                        // nextHelp moves on if a plate was binned.
                        if (isHelp && helpb != 100)
                        {
                            Debug.Log("dont destroy food");
                        }
                        else
                        {
                            removeAllFoodInObjectContain();
                            if (isHelp && GamePublic.isTrashHelp)
                            {
                                nextHelp();
                            }
                        }
                    }
                    else
                    {
                        // Elsewhere, dropping objectContain on a customer serves it when the
                        // customer wants food, the contents pass checkFoodComplete and nothing
                        // failed; the contents are then cleared. On a mismatch the container snaps
                        // back and, if the customer has a request, an error marker appears on
                        // them. Only the first customer under the touch counts.
                        foreach (GameObject g in personArray)
                        {
                            if (g && IsInRect(NGUIObjectToRect(g), UICamera.lastEventPosition))
                            {
                                MyCharacterController m = g.GetComponent<MyCharacterController>();
                                if (currentSelectObject.tag == "ObjectSelectIndex")
                                {
                                    if (m.foodRequest && checkFoodComplete(m) && !currentFoodFail)
                                    {
                                        g.SendMessage("updateEat");
                                        removeAllFoodInObjectContain();
                                        if (helpb == 8 && GamePublic.current_level == 0)
                                        {
                                            nextHelp();
                                        }
                                    }
                                    else
                                    {
                                        currentSelectObject.transform.localPosition = new Vector3(0, -301, 0);
                                        if (m.foodRequest)
                                        {
                                            GameObject errorFoodPerson = Instantiate(errorFoodPersonObj, Vector3.zero, Quaternion.identity) as GameObject;
                                            errorFoodPerson.transform.parent = g.transform;
                                            errorFoodPerson.SetActive(true);
                                            errorFoodPerson.transform.localScale = Vector3.one;
                                            errorFoodPerson.transform.localPosition = Vector3.zero;
                                            NGUITools.PlaySound(mistakeSound);
                                        }

                                    }
                                }
                                break;
                            }
                        }
                    }

                }

                // Each released lettuce, cucumber or tomato counts as thrown while a failure is
                // set and as served otherwise.
                if (currentSelectObject.tag == "Lectuce" || currentSelectObject.tag == "Cucumber" || currentSelectObject.tag == "Tomato")
                {
                    if (currentFoodFail)
                    {
                        thrown();
                    }
                    else
                    {
                        servedCount();
                    }
                }


                // objectContain returns to its rest position at y -301; any other held object is
                // destroyed, after its slot item is given back if it was not placed or kept as
                // used if it was.
                if (currentSelectObject.tag == "ObjectSelectIndex")
                {
                    objectContain.transform.localPosition = new Vector3(0, -301, 0);
                    currentSelectObject = null;
                }
                else
                {
                    if (currentSelectObject && checkHaveFood)
                    {
                        if (khayItem)
                        {
                            FoodItemManager node = khayItem.GetComponent<FoodItemManager>();
                            node.reActiveItem();
                            khayItem = null;
                        }
                    }
                    else
                    {
                        if (khayItem)
                        {
                            FoodItemManager node = khayItem.GetComponent<FoodItemManager>();
                            node.lastRemoveItem = null;
                            khayItem = null;
                        }
                    }
                    Destroy(currentSelectObject);
                }
            }
            else
            {

            }
        };
        TouchKit.addGestureRecognizer(panRecognizer);
    }

    private void moveSelectObjectToTouch()
    {
        // Moves the held object to the origin of the UI camera's ray through the last touch point.
        if (currentSelectObject)
        {
            Vector3 p = UICamera.currentCamera.
                ScreenPointToRay(UICamera.lastEventPosition).origin;
            currentSelectObject.transform.position = p;
        }
    }

    private bool checkisFoodItem(GameObject foodItem)
    {
        // A tag counts as a food item when GamePublic.foodItem lists it.
        return GamePublic.foodItem().Contains(foodItem.tag);
    }

    /// <summary>
    /// Placement rules for objectContain: Buns need a plate inside; Dia, BatLon and BatNho need an
    /// empty container; an ingredient fits on a plate with Buns when that ingredient is not there
    /// yet, or in any BatLon even repeated; Thia-Soup needs a BatNho; Thia-Soup-Big or -Small need
    /// a Thia-Soup. Example: Dia, Buns and Meat accept Cheese but refuse a second Meat. Anything
    /// else is refused.
    /// </summary>
    private bool checkContainObjectAvailable(GameObject gObject)
    {
        switch (gObject.tag)
        {
            case "Buns":
                if (getChildByTag(objectContain, "Dia"))
                {
                    return true;
                }

                break;
            case "Dia":
                if (objectContain.transform.childCount == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            case "BatLon":
                if (objectContain.transform.childCount == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            case "BatNho":
                if (objectContain.transform.childCount == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
        }

        if (gObject.tag == "Meat" || gObject.tag == "Meat1" || gObject.tag == "Tomato" || gObject.tag == "Cucumber" || gObject.tag == "Cheese" || gObject.tag == "Lectuce")
        {
            if (getChildByTag(objectContain, "Dia") && getChildByTag(objectContain, "Buns") && !getChildByTag(objectContain, gObject.tag))
            {
                return true;
            }
            if (getChildByTag(objectContain, "BatLon"))
            {
                return true;
            }
        }
        else
            if (gObject.tag == "Thia-Soup")
            {
                if (getChildByTag(objectContain, "BatNho"))
                {
                    return true;
                }
            }
            else
                if (gObject.tag == "Thia-Soup-Big" || gObject.tag == "Thia-Soup-Small")
                {
                    if (getChildByTag(objectContain, "Thia-Soup"))
                    {
                        return true;
                    }
                }

        return false;
    }

    /// <summary>
    /// True when at least one formula from GamePublic.bakeryFormula accepts the current
    /// ingredients.
    /// </summary>
    private bool checkBakeryFormula()
    {
        List<List<string>> bakeryFormulaFood = GamePublic.bakeryFormula();
        foreach (List<string> item in bakeryFormulaFood)
        {
            if (checkFormulaObject(item))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Checks the ingredient children of objectContain against one formula, removing each match so
    /// a repeated ingredient needs a repeated entry; other children are ignored and leftover
    /// entries do not matter. For [Meat, Cheese, Lectuce], Meat plus Cheese passes while Meat plus
    /// Meat fails on the second Meat. Matches are removed from the list passed in.
    /// </summary>
    private bool checkFormulaObject(List<string> formula)
    {
        foreach (Transform food in objectContain.transform) {
            if (food.gameObject.tag == "Meat" || food.gameObject.tag == "Meat1" || food.gameObject.tag == "Tomato" || food.gameObject.tag == "Cucumber" || food.gameObject.tag == "Cheese" || food.gameObject.tag == "Lectuce") {
                if (formula.Contains(food.gameObject.tag)){
                    formula.Remove(food.gameObject.tag);
                }
                else {
					return false;
				}
            }
        }
        return true;
    }

    /// <summary>
    /// Returns the first direct child with the tag, or null; grandchildren are not searched.
    /// </summary>
    private GameObject getChildByTag(GameObject parentObject,string tag)
    {
        foreach (Transform child in parentObject.transform)
        {
            if (child.gameObject.tag == tag)
            {
                return child.gameObject;
            }
        }
        return null;
    }

    /// <summary>
    /// Compares the held contents with the customer's request by child tags, as a multiset. Soup
    /// requests need every held child to carry the request's tag. Buns requests add Bakery1 and
    /// Bakery2 and drop one Buns before an exact match, so held {Buns, Meat, Cheese} matches
    /// request children {Bakery1, Bakery2, Meat, Cheese}. BatLon requests drop one BatLon first;
    /// anything else must match exactly. Nothing held or no request gives false.
    /// </summary>
    public bool checkFoodComplete(MyCharacterController characterController)
    {
        if (!currentSelectObject)
        {
            return false;
        }
        if (characterController.foodRequest == null)
        {
            return false;
        }
        if (characterController.foodRequest.tag == "BatNho-SmallSoup")
        {
            foreach (Transform child in currentSelectObject.transform)
            {
                if (child.gameObject.tag != characterController.foodRequest.tag)
                {
                    return false;
                }
            }
        }
        else
            if (characterController.foodRequest.tag == "BatNho-BigSoup")
            {
                foreach (Transform child in currentSelectObject.transform)
                {
                    if (child.gameObject.tag != characterController.foodRequest.tag)
                    {
                        return false;
                    }
                }
            }
            else
                if (characterController.foodRequest.tag == "Buns")
                {
                    List<string> foods = new List<string>();
                    foreach (Transform child in currentSelectObject.transform)
                    {
                        foods.Add(child.gameObject.tag);
                    }
                    foods.Add("Bakery1");
                    foods.Add("Bakery2");

                    foods.Remove("Buns");
                    foreach (Transform child in characterController.foodRequest.transform)
                    {
                        if (!foods.Contains(child.gameObject.tag))
                        {

                            return false;
                        }
                        else
                        {
                            foods.Remove(child.gameObject.tag);
                        }
                    }
                    if (foods.Count > 0)
                    {

                        return false;
                    }
                }
                else
                    if (characterController.foodRequest.tag == "BatLon")
                    {
                        List<string> foods = new List<string>();
                        foreach (Transform child in currentSelectObject.transform)
                        {
                            foods.Add(child.gameObject.tag);
                        }
                        foods.Remove("BatLon");
                        foreach (Transform child in characterController.foodRequest.transform)
                        {
                            if (!foods.Contains(child.gameObject.tag))
                            {
                                return false;
                            }
                            else
                            {
                                foods.Remove(child.gameObject.tag);
                            }
                        }
                        if (foods.Count > 0)
                        {
                            return false;
                        }

                    }
                    else
                    {

                        List<string> foods = new List<string>();
                        foreach (Transform child in currentSelectObject.transform)
                        {
                            foods.Add(child.gameObject.tag);
                        }
                        foreach (Transform child in characterController.foodRequest.transform)
                        {
                            if (!foods.Contains(child.gameObject.tag))
                            {
                                return false;
                            }
                            else
                            {
                                foods.Remove(child.gameObject.tag);
                            }
                        }
                        if (foods.Count > 0)
                        {
                            return false;
                        }
                    }

        return true;
    }

    /// <summary>
    /// Clears the failure flag, parks objectContain at y -301 and destroys its children; Destroy is
    /// deferred, so they remain until the frame ends.
    /// </summary>
    private void removeAllFoodInObjectContain()
    {
        currentFoodFail = false;
        objectContain.transform.localPosition = new Vector3(0, -301, 0);
        foreach (Transform child in objectContain.transform)
        {
            Destroy(child.gameObject);
        }
    }

    void OnDisable()
    {
        UnsubscribeEvent();

    }

    void OnDestroy()
    {
        UnsubscribeEvent();
    }

    /// <summary>
    /// Removes every TouchKit recognizer, not only the one OnEnable added.
    /// </summary>
    void UnsubscribeEvent()
    {
        TouchKit.removeAllGestureRecognizers();
    }

    /// <summary>
    /// Tap handler: a tap on the Dia selection area selects that area object itself rather than a
    /// spawned copy.
    /// </summary>
    void On_SimpleTap(Gesture gesture)
    {
        foreach (GameObject obj in invisibleObjectSelect)
        {
            if (gesture.IsInRect(NGUIObjectToRect(obj)))
            {
                switch (obj.tag)
                {
                    case "Dia":
                        currentSelectObject = obj;
                        break;
                }
                break;
            }
        }
    }

    /// <summary>
    /// Swipe handler that places the held object at the gesture's delta position.
    /// </summary>
    void On_Swipe(Gesture gesture)
    {
        if (currentSelectObject != null)
        {
            currentSelectObject.transform.position = gesture.deltaPosition;
        }
    }

    void On_SwipeEnd(Gesture gesture)
    {
        if (currentSelectObject != null)
        {

        }
    }

    public bool IsInRect(Rect rect, Vector3 position)
    {
        return rect.Contains(position);
    }

    /// <summary>
    /// Converts a widget's combined bounds to a screen rectangle through the camera that draws its
    /// layer, so it can be compared with UICamera.lastEventPosition.
    /// </summary>
    private Rect NGUIObjectToRect(GameObject go)
    {
        Camera cam = NGUITools.FindCameraForLayer(go.layer);
        Bounds bounds = NGUIMath.CalculateAbsoluteWidgetBounds(go.transform);
        Vector3 min = cam.WorldToScreenPoint(bounds.min);
        Vector3 max = cam.WorldToScreenPoint(bounds.max);
        return new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
    }

    /// <summary>
    /// During the tutorial the restock is free and ends the lesson: the Help object is destroyed,
    /// the final pick-up flag is set, startGame runs a second later, and the tutorial is saved and
    /// logged. Otherwise it costs gems: too few opens one PopupOverGem (none if one is already
    /// open), enough deducts the cost and refills every stocked slot.
    /// </summary>
    public void restockAllIngredients()
    {
        if (isHelp)
        {
            isHelp = false;
            GameObject help = GameObject.FindGameObjectWithTag("Help");
            Destroy(help);
            GamePublic.PICK_UP_MONEY_AFTER_2_SECOND = true;
            
            StartCoroutine(delayShowPopup(1,4));
            GamePublic.saveSomething(Constants.IS_COMPLETE_TUTORIAL_4_FIRST_DAY);

            parameters = new Dictionary<string, object>();
            parameters["day_4_tutorial"] = Constants.CURRENT_DAY_UNLOCKED;
            FB.LogAppEvent("Day4Tutorial", 4, parameters);
        }
        else
        {
            if (GamePublic.getGems() < GamePublic.cost_for_filling_all_ingredients)
            {
                if(!GameObject.FindGameObjectWithTag("PopupOverGem")){
                    GameObject popupGem = (GameObject)Instantiate(popUpOverGems, Vector3.zero, Quaternion.identity);
                    GameObject right = GameObject.Find("UI Root/Camera/Panel");
                    popupGem.transform.parent = right.transform;
                    popupGem.SetActive(true);
                    popupGem.transform.localScale = Vector3.one;
                    popupGem.transform.localPosition = Vector3.zero;

                    LeanTween.scale(popupGem, new Vector3(0.95f, 0.95f, 1), 0.3f).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
                    {
                        LeanTween.scale(popupGem, Vector3.one, 0.3f).setEase(LeanTweenType.easeOutBack).setOnComplete(() =>
                        {
                        });
                    });
                }
                

            }
            else
            {
                GamePublic.addGems(-GamePublic.cost_for_filling_all_ingredients);
                List<string> activeFood = GamePublic.activeFoodInlevel();
                foreach (string activeFoodName in activeFood)
                {
                    GameObject Food = GameObject.Find("UI Root/Camera/Panel/Food/" + activeFoodName);

                    if (Food)
                    {
                        FoodItemManager foodManager = Food.GetComponent<FoodItemManager>();
                        foodManager.activeAllItem();
                        activeButtonRestock(false);

                    }
                }
            }
        }
    }

    /// <summary>
    /// Freezes every seated customer in the Happy, Waiting1, Angry1 or Angry2 state for
    /// GamePublic.freeze_time. Free in the tutorial; otherwise too few gems opens one PopupOverGem,
    /// and enough gems are deducted before the customers are frozen.
    /// </summary>
    public void freezeClientPatient()
    {
        if (isHelp)
        {
            foreach (GameObject g in personArray)
            {
                if (g)
                {
                    MyCharacterController m = g.GetComponent<MyCharacterController>();
                    if (m.currentState == MyCharacterController.CharacterState.CharacterHappy
                        || m.currentState == MyCharacterController.CharacterState.CharacterWaiting1
                        || m.currentState == MyCharacterController.CharacterState.CharacterAngry1
                        || m.currentState == MyCharacterController.CharacterState.CharacterAngry2
                        )
                    {
                        StartCoroutine(m.freezeCharacter(GamePublic.freeze_time));
                    }
                }
            }
        }else{
            if (GamePublic.getGems() < GamePublic.cost_for_freeze_all_users)
            {
                if(GameObject.FindGameObjectWithTag("PopupOverGem") ==null){
                    GameObject popupGem = (GameObject)Instantiate(popUpOverGems, Vector3.zero, Quaternion.identity);
                    GameObject right = GameObject.Find("UI Root/Camera/Panel");
                    popupGem.transform.parent = right.transform;
                    popupGem.SetActive(true);
                    popupGem.transform.localScale = Vector3.one;
                    popupGem.transform.localPosition = Vector3.zero;

                    LeanTween.scale(popupGem, new Vector3(0.95f, 0.95f, 1), 0.3f).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
                    {
                        LeanTween.scale(popupGem, Vector3.one, 0.3f).setEase(LeanTweenType.easeOutBack).setOnComplete(() =>
                        {
                        });
                    });
                }
                
            }
            else
            {
                GamePublic.addGems(-GamePublic.cost_for_freeze_all_users);
                foreach (GameObject g in personArray)
                {
                    if (g)
                    {
                        MyCharacterController m = g.GetComponent<MyCharacterController>();
                        if (m.currentState == MyCharacterController.CharacterState.CharacterHappy
                            || m.currentState == MyCharacterController.CharacterState.CharacterWaiting1
                            || m.currentState == MyCharacterController.CharacterState.CharacterAngry1
                             || m.currentState == MyCharacterController.CharacterState.CharacterAngry2
                            )
                        {
                            StartCoroutine(m.freezeCharacter(GamePublic.freeze_time));
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Serves every customer with a food request through foodHandleInFastMaker. Free in the
    /// tutorial; otherwise the gems are charged only when at least one request existed.
    /// </summary>
    public void fastSandwichMaker()
    {
        if (isHelp)
        {
            int requestFood = 0;
            foreach (GameObject g in personArray)
            {
                if (g)
                {
                    MyCharacterController m = g.GetComponent<MyCharacterController>();
                    if (m.foodRequest)
                    {
                        requestFood++;
                        StartCoroutine(foodHandleInFastMaker(m));
                    }
                }
            }
        }else{
            if (GamePublic.getGems() < GamePublic.cost_for_filling_fast_sandwich_maker)
            {
                if(!GameObject.FindGameObjectWithTag("PopupOverGem"))
                {
                    GameObject popupGem = (GameObject)Instantiate(popUpOverGems, Vector3.zero, Quaternion.identity);
                    GameObject right = GameObject.Find("UI Root/Camera/Panel");

                    LeanTween.scale(popupGem, new Vector3(0.95f, 0.95f, 1), 0.3f).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
                    {
                        LeanTween.scale(popupGem, Vector3.one, 0.3f).setEase(LeanTweenType.easeOutBack).setOnComplete(() =>
                        {
                        });
                    });

                    popupGem.transform.parent = right.transform;
                    popupGem.SetActive(true);
                    popupGem.transform.localScale = Vector3.one;
                    popupGem.transform.localPosition = Vector3.zero;
                }
                
            }
            else
            {
                int requestFood = 0;
                foreach (GameObject g in personArray)
                {
                    if (g)
                    {
                        MyCharacterController m = g.GetComponent<MyCharacterController>();
                        if (m.foodRequest)
                        {
                            requestFood++;
                            StartCoroutine(foodHandleInFastMaker(m));
                        }
                    }
                }
                if (requestFood != 0)
                {
                    GamePublic.addGems(-GamePublic.cost_for_filling_fast_sandwich_maker);
                }
            }
        }
    }

   

    /// <summary>
    /// Opens the confirm popup for a power-up button. In the tutorial only the step's button reacts
    /// (freeze at 2, fast maker at 3, restock at 4, 8, 11 or 19), with cancel disabled and an arrow
    /// shown. Outside it the game pauses first. EventDelegate.Set replaces earlier buy handlers
    /// before closePopup is added, so the buy button runs one action and then closes.
    /// </summary>
    public void openBuyConfirmsPopup()
    {
        if (isHelp)
        {
            if(helpb == 2 && UIButton.current.name == "BtnFreeeze"){
                stepsHelpArrayDayFour[0].SetActive(false);
                GameObject confirmPopup = GamePublic.showConfirmtionPopup(string.Empty, string.Empty, false);
                UIButton btnBuy = confirmPopup.transform.FindChild("btnBuy").GetComponent<UIButton>();
                UIButton btnCancel = confirmPopup.transform.FindChild("btnCancel").GetComponent<UIButton>();
                btnCancel.enabled = false;

                ConfirmPopupControler controller = confirmPopup.GetComponent<ConfirmPopupControler>();
                confirmPopup.transform.FindChild("ArrowUp").gameObject.SetActive(true);
                // CONTENT FREEZE POWERUPS
                controller.title.text = "FREEZE CLIENTS PATIENCE FOR 5 SECS";
                controller.TitleTexture.mainTexture = Resources.Load<Texture>("Bigupdate/Lable_1");

                controller.price.text = "1";
                EventDelegate.Set(btnBuy.onClick, new EventDelegate.Callback(this.freezeClientPatient));
                EventDelegate.Add(btnBuy.onClick, new EventDelegate.Callback(controller.closePopup));
            }else if(helpb == 3 && UIButton.current.name == "FastMaker"){
                stepsHelpArrayDayFour[1].SetActive(false);
                GameObject confirmPopup = GamePublic.showConfirmtionPopup(string.Empty, string.Empty, false);
                UIButton btnBuy = confirmPopup.transform.FindChild("btnBuy").GetComponent<UIButton>();
                UIButton btnCancel = confirmPopup.transform.FindChild("btnCancel").GetComponent<UIButton>();
                btnCancel.enabled = false;

                ConfirmPopupControler controller = confirmPopup.GetComponent<ConfirmPopupControler>();
                confirmPopup.transform.FindChild("ArrowUp").gameObject.SetActive(true);
                //FAST MAKER POWERUPS
                controller.title.text = "SERVE ALL YOUR CUSTOMERS WHO ORDERED FOOD";
                controller.TitleTexture.mainTexture = Resources.Load<Texture>("Bigupdate/Lable_22");

                controller.price.text = "3";
                EventDelegate.Set(btnBuy.onClick, new EventDelegate.Callback(this.fastSandwichMaker));
                EventDelegate.Add(btnBuy.onClick, new EventDelegate.Callback(controller.closePopup));
            }else if(helpb == 11 || helpb == 8 || helpb == 4 || helpb == 19){
                if(UIButton.current.name == "BtnRestock"){
                    stepsHelpArrayDayFour[2].SetActive(false);
                    GameObject confirmPopup = GamePublic.showConfirmtionPopup(string.Empty, string.Empty, false);
                    UIButton btnBuy = confirmPopup.transform.FindChild("btnBuy").GetComponent<UIButton>();
                    UIButton btnCancel = confirmPopup.transform.FindChild("btnCancel").GetComponent<UIButton>();
                    btnCancel.enabled = false;

                    ConfirmPopupControler controller = confirmPopup.GetComponent<ConfirmPopupControler>();
                    confirmPopup.transform.FindChild("ArrowUp").gameObject.SetActive(true);
                    controller.title.text = "RESTOCK ALL YOUR FOOD INGREDIENTS INSTANTLY!!";
                    controller.TitleTexture.mainTexture = Resources.Load<Texture>("Bigupdate/Lable_2");

                    controller.price.text = "2";
                    EventDelegate.Set(btnBuy.onClick, new EventDelegate.Callback(this.restockAllIngredients));
                    EventDelegate.Add(btnBuy.onClick, new EventDelegate.Callback(controller.closePopup));
                }
            }
        }else{
            Analytics.CustomEvent("Power Up buttons ", new Dictionary<string, object>() { {"potions", 1} });
            GamePause();
            GameObject confirmPopup = GamePublic.showConfirmtionPopup(string.Empty, string.Empty, false);
            UIButton btnBuy = confirmPopup.transform.FindChild("btnBuy").GetComponent<UIButton>();

            ConfirmPopupControler controller = confirmPopup.GetComponent<ConfirmPopupControler>();
            switch (UIButton.current.name)
            {
                case "BtnFreeeze":
                    controller.title.text = "FREEZE CLIENTS PATIENCE FOR 5 SECS";
                    controller.TitleTexture.mainTexture = Resources.Load<Texture>("Bigupdate/Lable_1");
                    controller.price.text = "1";
                    EventDelegate.Set(btnBuy.onClick, new EventDelegate.Callback(this.freezeClientPatient));
                    EventDelegate.Add(btnBuy.onClick, new EventDelegate.Callback(controller.closePopup));
                    break;
                case "BtnRestock":
                    controller.title.text = "RESTOCK ALL YOUR FOOD INGREDIENTS INSTANTLY!!";
                    controller.TitleTexture.mainTexture = Resources.Load<Texture>("Bigupdate/Lable_2");
                    controller.price.text = "2";
                    EventDelegate.Set(btnBuy.onClick, new EventDelegate.Callback(this.restockAllIngredients));
                    EventDelegate.Add(btnBuy.onClick, new EventDelegate.Callback(controller.closePopup));
                    break;
                case "FastMaker":
                    controller.title.text = "SERVE ALL CUSTOMERS INSTANTLY";
                    controller.TitleTexture.mainTexture = Resources.Load<Texture>("Bigupdate/Lable_3");
                    controller.price.text = "3";
                    EventDelegate.Set(btnBuy.onClick, new EventDelegate.Callback(this.fastSandwichMaker));
                    EventDelegate.Add(btnBuy.onClick, new EventDelegate.Callback(controller.closePopup));
                    break;
            }
        }
    }
  
    protected void moveObjectToContainer(GameObject obj)
    {
        // Starts a 0.3-second tween from the object's world position towards objectContain's world
        // position.
        TweenPosition t = TweenPosition.Begin(obj, 0.3f, obj.transform.position);
        t.to = objectContain.transform.position;
    }

    protected void addObjectToContainer(GameObject obj)
    {
        obj.transform.parent = objectContain.transform;
    }

    protected void moveObject(GameObject start, GameObject destination)
    {
        // Tweens start from its local position towards destination's local position over
        // auto_move_animation_time.
        Vector3 from = start.transform.localPosition;
        Vector3 to = destination.transform.localPosition;
        TweenPosition t = TweenPosition.Begin(start, GamePublic.auto_move_animation_time, from);
        t.to = to; 
    }

    protected void moveFinished()
    {
    }

    /// <summary>
    /// Spawns the named utensil beside objectContain (same parent and local position), not inside
    /// it, so removeAllFoodInObjectContain does not clear it.
    /// </summary>
    protected GameObject loadObjectToContainer(string objName)
    {
        GameObject food = Instantiate(utensils.Find(x => x.name.Equals(objName)), Vector3.zero, Quaternion.identity) as GameObject;
        food.transform.parent = objectContain.transform.parent;
        food.transform.localPosition = objectContain.transform.localPosition;
        food.transform.localScale = Vector3.one;
        food.SetActive(true);
        return food;
    }

    /// <summary>
    /// Fast-maker delivery for one customer: a copy of the requested item (on a plate for Bakery
    /// requests, otherwise with an empty placeholder object) moves to the customer, who eats once
    /// it arrives; both objects are then destroyed. A pending drink request is removed four seconds
    /// later.
    /// </summary>
    protected IEnumerator foodHandleInFastMaker(MyCharacterController personController)
    {
        GameObject dish = new GameObject();
        if (personController.foodRequest.name.Contains("Bakery"))
        {
            Destroy(dish);
            dish = loadObjectToContainer("Dia");
            dish.GetComponent<UIWidget>().depth = 31;
        }
        GameObject food = loadObjectToContainer(personController.foodRequest.name);

        dish.transform.parent = food.transform;
        moveObject(food, personController.gameObject);

        // Waits the tween time plus 0.1 seconds so updateEat runs after the food has arrived.
        yield return new WaitForSeconds(GamePublic.auto_move_animation_time + 0.1f);
        personController.updateEat();
        NGUITools.Destroy(dish);
        NGUITools.Destroy(food);
        if (personController.drinkRequest)
        {

            yield return new WaitForSeconds(4f);
            personController.removeDrinkRequest();
        }
    }


    /// <summary>
    /// Shows the new-food panel for a city, addressing its children by index. City 2 shows variant
    /// 0 of children 2 and 4, city 3 variant 1, and city 4 variant 2 of child 2 with children 3 and
    /// 4 hidden and children 1 and 2 moved to the centre. The Got It button calls restartGame by
    /// name with the city number as its argument.
    /// </summary>
    protected void loadUnlockNewFoodPanel(int unlock_city)
    {
        GamePause();
        GameObject unlockFood = Instantiate(unlockNewFoodPrefab, Vector3.one, Quaternion.identity) as GameObject;
        GameObject panel = GameObject.Find("Panel");

        unlockFood.transform.parent = panel.transform;
        unlockFood.transform.localScale = Vector3.one;
        unlockFood.transform.localPosition = Vector3.zero;

        LeanTween.scale(unlockFood, new Vector3(0.95f, 0.95f, 1), 0.3f).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
        {
            LeanTween.scale(unlockFood, Vector3.one, 0.3f).setEase(LeanTweenType.easeOutBack).setOnComplete(() =>
            {
            });
        });
        GameObject food1 = unlockFood.transform.GetChild(0).gameObject;
        UITexture oldFood1 = food1.gameObject.GetComponent<UITexture>();
        GameObject food2 = unlockFood.transform.GetChild(1).gameObject;
        UITexture oldFood2 = food2.gameObject.GetComponent<UITexture>();

        GameObject newFood1 = unlockFood.transform.GetChild(2).gameObject;

        GameObject newFoodSecond = unlockFood.transform.GetChild(3).gameObject;
        UITexture newFoodSecond1 = newFoodSecond.gameObject.GetComponent<UITexture>();
        GameObject newFoodThird = unlockFood.transform.GetChild(4).gameObject;
        switch (unlock_city)
        {
            case 2:
                newFood1.transform.GetChild(0).gameObject.SetActive(true);
                newFood1.transform.GetChild(1).gameObject.SetActive(false);
                newFood1.transform.GetChild(2).gameObject.SetActive(false);

                newFoodThird.transform.GetChild(0).gameObject.SetActive(true);
                newFoodThird.transform.GetChild(1).gameObject.SetActive(false);
                break;
            case 3:
                newFood1.transform.GetChild(0).gameObject.SetActive(false);
                newFood1.transform.GetChild(1).gameObject.SetActive(true);
                newFood1.transform.GetChild(2).gameObject.SetActive(false);

                newFoodThird.transform.GetChild(0).gameObject.SetActive(false);
                newFoodThird.transform.GetChild(1).gameObject.SetActive(true);
                break;
            case 4:
                newFood1.transform.GetChild(0).gameObject.SetActive(false);
                newFood1.transform.GetChild(1).gameObject.SetActive(false);
                newFood1.transform.GetChild(2).gameObject.SetActive(true);

                food2.transform.localPosition = Vector3.zero;
                newFood1.transform.localPosition = Vector3.zero;

                newFoodThird.SetActive(false);
                newFoodSecond.SetActive(false);
                break;
        }

        UIButton button = unlockFood.transform.FindChild("BtnGotIt").GetComponent<UIButton>();
        EventDelegate gotItDelegate = new EventDelegate(this, "restartGame");
        gotItDelegate.parameters[0].value = unlock_city;
        EventDelegate.Add(button.onClick, gotItDelegate);
    }

    /// <summary>
    /// Saves charNo as the new character range, shows that character's joyful face and wires both
    /// Got It and ok to restartGame(charNo), so outside a tutorial the first customer seated
    /// afterwards uses that character.
    /// </summary>
    protected void loadUnlockNewCharacterPanel(int charNo)
    {
        GamePause();
        NGUITools.PlaySound(collectGems);
        ES2.Save<int>(charNo, "gameplay_character_range");
        GameObject unlockNewCharPanel = Instantiate(unlockNewCharPrefab, Vector3.one, Quaternion.identity) as GameObject;
        GameObject panel = GameObject.Find("Panel");
        Texture textureCh = Resources.Load("character/character"+charNo+"/trangthai/joyful") as Texture;
        unlockNewCharPanel.transform.FindChild("ClientFace").GetComponent<UITexture>().mainTexture = textureCh;
        
        unlockNewCharPanel.transform.parent = panel.transform;
        unlockNewCharPanel.transform.localScale = Vector3.one;
        unlockNewCharPanel.transform.localPosition = Vector3.zero;

        LeanTween.scale(unlockNewCharPanel, new Vector3(0.95f, 0.95f, 1), 0.3f).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
        {
            LeanTween.scale(unlockNewCharPanel, Vector3.one, 0.3f).setEase(LeanTweenType.easeOutBack).setOnComplete(() =>
            {
            });
        });
        UIButton button = unlockNewCharPanel.transform.FindChild("BtnGotIt").GetComponent<UIButton>();
        EventDelegate gotItDelegate = new EventDelegate(this, "restartGame");
        gotItDelegate.parameters[0].value = charNo;
        EventDelegate.Add(button.onClick, gotItDelegate);

        UIButton okButton = unlockNewCharPanel.transform.FindChild("ok").GetComponent<UIButton>();
        EventDelegate okDelegate = new EventDelegate(this, "restartGame");
        okDelegate.parameters[0].value = charNo;
        EventDelegate.Add(okButton.onClick, okDelegate);
    }

	public void activeButtonRestock(bool isActive = true){
	
		if (isActive)
		{
			// Only toggles the UIButton component's enabled flag, leaving the button object
			// visible.
			btnRestock.GetComponent<UIButton>().enabled = true;
		}
		else
		{
			btnRestock.GetComponent<UIButton>().enabled = false;
		}
	}

    public void addCoinsInGame(long coins)
    {
        creditCoins(coins);
    }

    /// <summary>
    /// Saves the new total under the profile's totalMoney tag, adds the amount to currentLevelCoins
    /// and clears PICK_UP_MONEY, which Update checks before ending the level. Zero or negative
    /// amounts skip the display loop entirely.
    /// </summary>
    void creditCoins(long coins)
    {
        long currentCoins = GamePublic.getCoins(); 
        ES2.Save<long>(currentCoins + coins, GamePublic.sceneObjectFile + "?tag=totalMoney" + GamePublic.selectProfile);
        // updateCoins1 is called once per coin with the running total, so the top bar counts up to
        // the new total.
        for (long index = 1; index <= coins; index++)
        {
            currentCoins += 1;
            buy.updateCoins1(currentCoins);
        }
        currentLevelCoins += (int)coins;
        GamePublic.PICK_UP_MONEY = false;
    }

    //delay to pick up coin.
    private IEnumerator delayPickUp2Second(long second)
    {
        // Sets PICK_UP_MONEY_AFTER_2_SECOND once the wait is over; Update starts this with 2
        // seconds after time runs out.
        yield return new WaitForSeconds(second);
        GamePublic.PICK_UP_MONEY_AFTER_2_SECOND = true;
    }

    /// <summary>
    /// Runs a delayed action by type: 1 the goal popup (on level 2 the character-7 unlock first), 2
    /// a first-customer seat and clock start, 3 the next level-1 tutorial step, 4 startGame, 5 a
    /// seat with charNoGlobal and clock start, 6 a seat at indexCharDayFour. Other types do
    /// nothing.
    /// </summary>
    private IEnumerator delayShowPopup(long second,int type)
    {
        yield return new WaitForSeconds(second);
        switch (type)
        {
            case 1:
                if(GamePublic.current_level == 2){
                    
                    GamePublic.unLockNewCharacter7 = true;
                    loadUnlockNewCharacterPanel(7);
                }
                showGoalPopup(oneStar,GamePublic.current_level,true);
                break;
            case 2:
                addPersonRandom2();
                isReadyToCountTime = true;
                break;
            case 3:
                nextHelpDayTwo();
                break;
            case 4:
                startGame();
                break;
            case 5:

                addPersonRandom(charNoGlobal);
                isReadyToCountTime = true;
                break;
            case 6:
                addPersonAtIndex(indexCharDayFour,true);
                break;
        }
    }

    private IEnumerator delayAddPersonRandom(long second,int type){
        // Seats one customer through addPersonRandom2 after the delay.
        yield return new WaitForSeconds(second);

        addPersonRandom2();
        
    }

    //MOreInfo
    public void moreButtonClicked() {
        // Opens the more-info view over a blurred background and hides level-3 tutorial panel 4.
        blurBg.SetActive(true);
        moreInfo.SetActive(true);
        stepsHelpArrayDayFour[4].SetActive(false);
    }

    public void moreInfoBgClicked() {
        // Closing more-info advances the level-3 tutorial unless the pause menu is open, since
        // moreButtonOnPause opens the same view from there.
        blurBg.SetActive(false);
        moreInfo.SetActive(false);
        if (GameObject.Find("PauseMenu(Clone)") == null)
        {
            nextHelpDayFour();
        }
    }

    public void otherThanMoreButton() {
    
    }

    public void moreButtonOnPause() {
        // Opens the more-info view and removes the pause menu.
        blurBg.SetActive(true);
        moreInfo.SetActive(true);

        Destroy(GameObject.Find("PauseMenu(Clone)"));
    }
    
    public void FBShare() {

        // Shares a fixed message with GamePublic.gameurl appended through GamePublic.shareFB.
        GamePublic.shareFB("“Got stress? I just learned a great new way to manage it! Come check out the tutorial in Deli Dash!" + GamePublic.gameurl);
    }
}
