/*
 * Drives the end-of-day results screen. On Start it counts a win and plays its animation when a
 * "win" object exists, sets the global game state to GameOver, sends analytics events for certain
 * city and level pairs, and shows the day's earnings without tips. Two level-up paths pick a level
 * number and a coin and gem reward into shared fields and fill the popup labels; the popup stays
 * open until collectCoinGem credits those stored amounts and hides it. The other public methods
 * are button handlers that load a scene or open the restaurant or stage panel with a short scale
 * bounce.
 */
using System;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class GameOverController : MonoBehaviour {

	public UIAtlas menuAtlas;

	public UILabel BestTime;
	public UILabel averageTime;
	public UILabel Throw;
	public UILabel Served;
	public UILabel Level;
	public UILabel Tips;

	public UILabel moneyEarner; 
	public UILabel totalMoney;
	public UITexture LabelMessage;

    public GameObject topPanel;

    public GameObject myRestaurantPrefab;
    public GameObject stagePanelPrefab;

    public GameObject gameObjLevelUp;
    private GameObject winLevelUp;

    // Level Up
    public UILabel reachLevelTop;
    public UILabel reachLevel;
    public UILabel collectCoin;
    public UILabel collectGem;

    //NUmber LevelUp
    private long numberLevelUp;
    private long numberCoin;
    private long numberGem;
    
	public AudioClip collectGems;

    public AudioClip clipTap_1_star;
    public AudioClip clipTap_2_star;
    public AudioClip clipTap_3_star;

    // The results panel's three stars, shown from the left.
    public GameObject[] screenStars;

    [Header("Stage Panel")]
    public GameObject stagePanel;

    private static Action aev;

    void Start()
    {
        // GameObject.Find returns null when no active object has this name, so the win counter and
        // animation are skipped on screens without one.
        var winObject = GameObject.Find("win");

        if(winObject) {
	        GamePublic.addNumberCount(Constants.NUMBER_GAME_WIN, 1);
    	    winObject.GetComponent<Animator>().SetTrigger("wining");
        }
		
		GamePublic.currentState = GamePublic.GameState.GameOver;

		// These checks are independent ifs, not else-ifs, so city 1 at level 9 sends both "Finish
		// day 9 Level 1" and the general "Finish day 9" event below.
		if (GamePublic.current_city == 1 && GamePublic.current_level == 0)
		{
			const string eventName = "Finish day1 Level 1";
			var eventData = new Dictionary<string, object>();
			eventData.Add("potions", 1);
			
			Analytics.CustomEvent(eventName, eventData);
			Debug.Log(eventName);
		}

		if (GamePublic.current_city == 1 && GamePublic.current_level == 1)
		{
			const string eventName = "Finish day 2 Level 1";
			var eventData = new Dictionary<string, object>();
			eventData.Add("potions", 1);
			
			Analytics.CustomEvent(eventName, eventData);
		}

		if (GamePublic.current_city == 1 &&   GamePublic.current_level == 9)
		{
			const string eventName = "Finish day 9 Level 1";
			var eventData = new Dictionary<string, object>();
			eventData.Add("potions", 1);
			
			Analytics.CustomEvent(eventName, eventData);
		}

		if ( GamePublic.current_level == 9)
		{
			const string eventName = "Finish day 9";
			var eventData = new Dictionary<string, object>();
			eventData.Add("potions", 1);
			
			Analytics.CustomEvent(eventName, eventData);
		}

        
		if (moneyEarner) { 
			// Tips are taken out of the day's total, so earnings of 120 with 20 in tips show
			// "100"; the empty-string concatenation turns the number into label text.
			moneyEarner.text = (GamePublic.money_earn_per_day - GamePublic.money_tip_per_day) + "";
		}
    }

    // sau khi mo xong pop up level up, thi user bam nut take
    public void collectCoinGem() {
		
		// Credits whatever the reward fields hold now; if no level-up method ran first, they still
		// hold their default of zero.
		NGUITools.PlaySound (collectGems);
        GamePublic.addCoins(numberCoin);
        GamePublic.addGems(numberGem);

        // Hide Level Up
        gameObjLevelUp.SetActive(false);
    }
	public void openLevelUp() {
		// Zero matches none of the thresholds in openLevelUp(long), so this overload always takes
		// the branch that hides the level-up panel.
		openLevelUp (0);
	}

    private void openLevelUpPopUp() {

        // The popup window is the second child of the level-up object, so that object needs at
        // least two children or GetChild fails.
        winLevelUp = gameObjLevelUp.transform.GetChild(1).gameObject;
        gameObjLevelUp.SetActive(true);
        winLevelUp.GetComponent<Animator>().SetTrigger("wining");
        reachLevelTop.text = numberLevelUp + "";
        collectCoin.text = numberCoin + "";
        collectGem.text = numberGem + "";
        reachLevel.text = "" + numberLevelUp + "";

        // Recording the level here lets the isLevelUpOpened check in openLevelUpNew keep the same
        // popup from opening twice.
        GamePublic.saveLevelUpOpen(numberLevelUp);
    }
    //--------------------
    public void openLevelUpNew(long totalXp) { 

        // The branch is picked by the stored GamePublic.LEVEL_XP, and totalXp only has to stay
        // below that level's upper bound. For example, LEVEL_XP 3 with totalXp 20 sets level 3,
        // 300 coins and 3 gems, while totalXp 30 at LEVEL_XP 3 matches no branch and hides the
        // panel.
        if (GamePublic.LEVEL_XP == 1 && totalXp < 6)
        {
            gameObjLevelUp.SetActive(false);

        }
        else if (GamePublic.LEVEL_XP == 2 && totalXp < 15)
        { 
            
            // Each branch writes the reward fields before checking whether the popup was already
            // shown, so the fields change even when no popup opens.
            numberLevelUp = 2;
            numberCoin = 200;
            numberGem = 2;
            if (!GamePublic.isLevelUpOpened(numberLevelUp)) {
                openLevelUpPopUp();
            }
        }
        else if (GamePublic.LEVEL_XP == 3 && totalXp < 27)
        { 

            numberCoin = 300;
            numberGem = 3;

            numberLevelUp = 3;
            if (!GamePublic.isLevelUpOpened(numberLevelUp)) {
                openLevelUpPopUp();
            }
        }
        else if (GamePublic.LEVEL_XP == 4 && totalXp < 42)
        { 

            numberCoin = 400;
            numberGem = 4;
            numberLevelUp = 4;
            if (!GamePublic.isLevelUpOpened(numberLevelUp)) {
                openLevelUpPopUp();
            }
        }
        else if (GamePublic.LEVEL_XP == 5 && totalXp < 60)
        { 

            numberCoin = 500;
            numberGem = 5;
            numberLevelUp = 5;
            if (!GamePublic.isLevelUpOpened(numberLevelUp)) {
                openLevelUpPopUp();
            }
        }
        else if (GamePublic.LEVEL_XP == 6 && totalXp < 81)
        { 

            numberCoin = 600;
            numberGem = 6;
            numberLevelUp = 6;
            if (!GamePublic.isLevelUpOpened(numberLevelUp)) {
                openLevelUpPopUp();
            }
        }
        else if (GamePublic.LEVEL_XP == 7 && totalXp < 105)
        { 

            numberCoin = 700;
            numberGem = 7;
            numberLevelUp = 7;
            if (!GamePublic.isLevelUpOpened(numberLevelUp)) {
                openLevelUpPopUp();
            }
        }
        else if (GamePublic.LEVEL_XP == 8 && totalXp < 132)
        { 

            numberCoin = 800;
            numberGem = 8;
            numberLevelUp = 8;
            if (!GamePublic.isLevelUpOpened(numberLevelUp)) {
                openLevelUpPopUp();
            }
        }
        else if (GamePublic.LEVEL_XP == 9 && totalXp < 162)
        { 

            numberCoin = 900;
            numberGem = 9;
            numberLevelUp = 9;
            if (!GamePublic.isLevelUpOpened(numberLevelUp)) {
                openLevelUpPopUp();
            }
        }
        else if (GamePublic.LEVEL_XP == 10 && totalXp < 195)
        { 
            numberCoin = 1000;
            numberGem = 10;
            numberLevelUp = 10;
            if (!GamePublic.isLevelUpOpened(numberLevelUp)) {
                openLevelUpPopUp();
            }
        }
        else
        { 
            
            // Reached for any LEVEL_XP outside 2 to 10, or when totalXp has reached that level's
            // bound.
            gameObjLevelUp.SetActive(false);
            
        }
    }
    
	/// <summary>
	/// The popup appears only when totalXp exactly equals a threshold. Any value in between
	/// hides the panel. This method does not record the level as opened.
	/// </summary>
	public void openLevelUp(long totalXp)
    {
        // popup level up
        if (totalXp == 6 || totalXp == 15 || totalXp == 27 || totalXp == 42 || totalXp == 60 || totalXp == 81 || totalXp == 105 || totalXp == 132 || totalXp == 162 || totalXp == 195)
        {
            // The panel is shown and animated before the switch fills the values, so the switch
            // only has to pick the level and rewards. For example, totalXp 42 gives level 5 with
            // 2000 coins and 20 gems.
            winLevelUp = gameObjLevelUp.transform.GetChild(1).gameObject;
            gameObjLevelUp.SetActive(true);
            winLevelUp.GetComponent<Animator>().SetTrigger("wining");
            
            switch (totalXp)
            {
                case 6:
                    {

                        numberLevelUp = 2;
                        numberCoin = 500;
                        numberGem = 5;
                        break;
                    }
                case 15:
                    {

                        numberLevelUp = 3;
                        numberCoin = 1000;
                        numberGem = 10;

                        break;
                    }
                case 27:
                    {

                        numberLevelUp = 4;
                        numberCoin = 1500;
                        numberGem = 15;
                        break;
                    }
                case 42:
                    {

                        numberLevelUp = 5;
                        numberCoin = 2000;
                        numberGem = 20;
                        break;
                    }
                case 60:
                    {

                        numberLevelUp = 6;
                        numberCoin = 2500;
                        numberGem = 25;
                        
                        break;
                    }
                case 81:
                    {
                        numberLevelUp = 7;
                        numberCoin = 3000;
                        numberGem = 30;

                        break;
                    }
                case 105:
                    {
                        numberLevelUp = 8;
                        numberCoin = 3500;

                        numberGem = 35;

                        break;
                    }
                case 132:
                    {
                        numberLevelUp = 9;
                        numberCoin = 4000;
                        numberGem = 40;
                        break;
                    }
                case 162:
                    {
                        numberLevelUp = 10;
                        numberCoin = 4500;
                        numberGem = 45;

                        break;
                    }

                case 195:
                    {

                        numberLevelUp = 11;
                        numberCoin = 5000;
                        numberGem = 50;

                        break;
                    }
            }

            // The top label shows the bare number, while the lower label adds a "LEVEL " prefix,
            // so level 5 reads "5" and "LEVEL 5".
            reachLevelTop.text = numberLevelUp + "";
            collectCoin.text = numberCoin + "";
            collectGem.text = numberGem + "";
            reachLevel.text = "LEVEL " + numberLevelUp + "";
        }
        else
        {
            gameObjLevelUp.SetActive(false);
        }
    }

	void Update () {
	
	}

    /// <summary>
    /// Shows the day's 0 to 3 stars and plays the sound for that many stars.
    /// </summary>
    public void updateScreenStar(int stars) {
        // Stars are lit from index 0 upward: with three objects, 2 lights indices 0 and 1; 0 or a
        // negative count hides all of them and plays no sound; a count above 3 lights every star
        // and plays the three-star clip.
        for (int i = 0; i < screenStars.Length; i++) {
            screenStars[i].SetActive(i < stars);
        }
        if (stars == 1) {
            NGUITools.PlaySound(clipTap_1_star);
        } else if (stars == 2) {
            NGUITools.PlaySound(clipTap_2_star);
        } else if (stars >= 3) {
            NGUITools.PlaySound(clipTap_3_star);
        }
    }

    public void nextLevel() {

        // At level 3, until the world tutorial has been recorded as seen, the player goes to the
        // world map instead of the next stage.
        if (GamePublic.current_level == 3 && !GamePublic.isSaveSomething(Constants.WATCH_WORLD_TUTORIAL))
        {
            GamePublic.loadingScreen();
            SceneManager.LoadScene("WorldScene");

        }
        else {

            var panel = GameObject.Find("UI Root/Camera/Panel");

            // Hides the stage panel held statically by WashingController when one is set, so it
            // does not remain visible under the panel opened next.
            if (WashingController.stagePanel)
            {
                WashingController.stagePanel.SetActive(false);
            }
            //----------------------------------
            if (GamePublic.current_level > 5)
            {
                // Past level 5 the restaurant upgrade screen opens instead of the stage panel,
                // with the upgrade tab index set to 1 before the prefab is created.
                GamePublic.TAB_UPGRADE_ACTIVE = 1;
                var myRestPanel = Instantiate(myRestaurantPrefab, Vector3.zero, Quaternion.identity) as GameObject;

                // The new panel is parented under the first matching path in this order; if none
                // is found it stays at the scene root where Instantiate placed it.
                if (panel) {
                    myRestPanel.transform.parent = panel.transform;
                }
                else if (GameObject.Find("UI Root/Camera/Panel/GameOverPrefab(Clone)"))
                {
                    myRestPanel.transform.parent = GameObject.Find("UI Root/Camera/Panel").transform;
                }
                // Khi thua
                else if (GameObject.Find("UI Root/Camera/Panel/GameWrong(Clone)"))
                {
                    myRestPanel.transform.parent = GameObject.Find("UI Root/Camera/Panel").transform;
                }
                else if (GameObject.Find("UI Root/Camera/Panel/Panel/GameWrong(Clone)"))
                {
                    myRestPanel.transform.parent = GameObject.Find("UI Root/Camera/Panel/Panel").transform;
                }

                myRestPanel.SetActive(true);
                // The resting scale is set first so the tween has a fixed start: it shrinks to
                // 0.75 by 0.85 over 0.3 seconds, then returns to 0.8 by 0.9 over another 0.3
                // seconds, a 0.6-second bounce.
                myRestPanel.transform.localScale = new Vector3 (0.8f, 0.9f, 1.0f);
                myRestPanel.transform.localPosition = Vector3.zero;
                LeanTween.scale (myRestPanel, new Vector3(0.75f, 0.85f, 1), 0.3f).setEase(LeanTweenType.easeInBack).setOnComplete(() => {
                    LeanTween.scale (myRestPanel, new Vector3(0.8f, 0.9f, 1), 0.3f).setEase(LeanTweenType.easeOutBack).setOnComplete(() => {
                    });
                });
            }
            else
            {
                // Below level 6 the shared stage panel is opened through GamePublic.playButton,
                // then dips to 0.95 and returns to full scale with the same two-step 0.3-second
                // tween.
                GamePublic.playButton(panel, stagePanel);

                // Animation
                LeanTween.scale(stagePanel, new Vector3(0.95f, 0.95f, 1), 0.3f).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
                {
                    LeanTween.scale(stagePanel, new Vector3(1f, 1f, 1), 0.3f).setEase(LeanTweenType.easeOutBack).setOnComplete(() =>
                    {
                    });
                });
            }
        }
    }

    public void onRestart()
    {
        Debug.Log ("cLeveL:" + GamePublic.current_level);
        // Level 5 is replayed in the Washing scene, and every other level reloads GamePlay.
        if (GamePublic.current_level != 5)
        {
            SceneManager.LoadScene("GamePlay");
        }
        else {
            SceneManager.LoadScene("Washing");
        }
    }

    public void onGoToMenuScene()
    {
		SceneManager.LoadScene("Menu");
	}

    public void shareFB()
    {
        // The store link from GamePublic.gameurl is appended to a fixed message before the share
        // call.
        GamePublic.shareFB("I have just completed another level. Download Deli Dash now " + GamePublic.gameurl);
    }
}

/// <summary>
/// Serializable lets Unity store and show the four public integers; the constructor copies each
/// argument into the field of the same name in lower case.
/// </summary>
[Serializable]
public class Stars
{
    public int city, onestar, twostar, threestar;
    public Stars(int city, int oneStar, int twoStar, int threeStar)
    {
        this.city = city;
        onestar = oneStar;
        twostar = twoStar;
        threestar = threeStar;
    }
}
