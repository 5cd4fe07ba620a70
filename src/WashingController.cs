/*
 * Runs a timed dish-washing mini game. Start picks the background, a 60-second timer and a target
 * from GamePublic.current_city, then holds the game paused until nextHelp has stepped through
 * three help screens and set the running state. A pan gesture registered in OnEnable drives play:
 * the player drags a random dirty item from the pile into the wash area, scrubs it with the wash
 * tool until enough drag distance builds up to turn it clean, then drops the clean item on the
 * finish area, which stacks a copy and counts one wash. Update counts the timer down and calls
 * gameOver when it runs out. gameOver either shows a failure panel or pays coins and saves best
 * profit, stars and the next day's unlock through ES2. The fields washObject, currentSelectObject,
 * completeWashObject and washDistance carry this state between gesture events.
 */
using UnityEngine;
using System;
public class WashingController : MonoBehaviour
{
    public GameObject voinuoc_wash, voinuoc_normal, batdiaban;
    /// <summary>
    /// The object that follows the finger during a drag: a wash-tool clone, a dirty-item clone or
    /// the clean washObject itself. The gesture-complete handler destroys it at the end of each
    /// drag.
    /// </summary>
    public GameObject currentSelectObject;

    public GameObject panelSelect;
    public GameObject panelWash;
    public GameObject containerWash;

    /// <summary>
    /// The item in the wash area. It is null, or destroyed (which Unity compares as null), when the
    /// area is empty and a new dirty item may be placed.
    /// </summary>
    GameObject washObject;

    public GameObject containerComplete; // noi xuat hien dia/bat... da duoc rua
    public GameObject DiaContainer; // noi
    public GameObject BattoContainer; // noi chua bat to da rua
    public GameObject BatnhoContainer; // noi chua bat nho da rua
    public UILabel timeLabel;
    public UILabel counterLabel;
    public float timeLeft = 0f;
    /// <summary>
    /// True once the item in the wash area is clean. While it is set, the wash tool cannot be
    /// picked and only the clean item can be dragged.
    /// </summary>
    bool completeWashObject;
    /// <summary>
    /// Number of washes needed to pass. Start sets it and gameOver compares currentQuest against
    /// it.
    /// </summary>
    public int totalQuest = 0;
    public int currentQuest = 0;

    /// <summary>
    /// Counts nextHelp calls: 1 and 2 swap help screens, and 3 removes them and starts the timer.
    /// </summary>
    public int currentHelpIndex;
    public GameObject help1;
    public GameObject help2;
    public GameObject help3;

    public UILabel questLabel;

    /// <summary>
    /// Scrub distance built up from pan deltas on the current dirty item; it is reset to zero when
    /// the item turns clean.
    /// </summary>
    public float washDistance;

    public AudioClip soundTap;
    public AudioClip dishWash;

    public UITexture backgroundTexture;
    private string namebackground;

    /// <summary>
    /// Static so that nextLevel and the Continue handler can reach the popup made by
    /// congratualationPopup; it stays null until that popup is shown.
    /// </summary>
    public static GameObject stagePanel;
    
    public GameOverController gController;

    /// <summary>
    /// Set after the timer first runs out, so the congratulation check in Update can pass only on
    /// that first expiry.
    /// </summary>
    public bool isShowGameOve;
    /// <summary>
    /// Mirrors the game state in Update; the gesture handler ignores new picks while it is true.
    /// </summary>
    public bool isPauseGame;

    public int onceStart = 15;

    public GameObject titleMenu;

    [Header("Congrats Prefab")]
    public GameObject congratsDay6;

    [Header("Pause Panel")]
    public GameObject pauseScreen;

    [Header("Click sound")]
    public AudioClip clickSound;

    [Header("Game Wrong")]
    public GameObject gameOverPanel;

    [Header("Game Over")]
    public GameObject gameOverPrefab;

    [Header("Wash tool")]
    public GameObject washTool;

    [Header("Dirty plate/diaban")]
    public GameObject dirtyPlate;

    [Header("Dirty bowl/batto-ban")]
    public GameObject dirtyBowl;

    [Header("Dirty small bowl/batnho-ban")]
    public GameObject dirtySmallBowl;

    [Header("Cleaned plate/Diasach")]
    public GameObject cleanPlate;

    [Header("Cleaned bowl/Batto-sach")]
    public GameObject cleanBowl;

    [Header("Cleaned bowl/Batto-crop")]
    public GameObject cleanBowlStack;

    [Header("Cleaned small bowl/Batnho-sach")]
    public GameObject cleanSmallBowl;

    [Header("Cleaned bowl/Batnho-crop")]
    public GameObject cleanSmallBowlStack;


    void Start()
    {
        transform.GetComponent<AudioSource>().Play();
        GamePublic.PlaceWashing = true;
        GamePublic.placeMenu = false;

        // Cities 1 and 2, 3 and 4, and 6 and 7 share a background; any other city value falls back
        // to the first one.
        switch(GamePublic.current_city)
		{
			case 1:
				namebackground = "bg/background/1";
			break;
			
			case 2:
				namebackground = "bg/background/1";
			break;
			
			case 3:
				namebackground = "bg/background/2";
			break;
			
			case 4:
				namebackground = "bg/background/2";
			break;
			
			case 5:
				namebackground = "bg/background/3";
			break;
			
			case 6:
				namebackground = "bg/background/4";
			break;
			
			case 7:
				namebackground = "bg/background/4";
			break;
			
			default:
				namebackground = "bg/background/1";
			break;
		}

        if (backgroundTexture)
        {
            // Resources.Load returns null for a path it cannot find, which would leave the widget
            // without a texture.
            backgroundTexture.mainTexture = Resources.Load(namebackground, typeof(Texture)) as Texture;
        }	
		// The game starts paused so Update does not run the timer while the help screens are up;
		// nextHelp switches the state to running.
		GamePublic.currentState = GamePublic.GameState.GamePause;
        timeLeft = 60f;
        currentQuest = 0;
        counterLabel.text = currentQuest + string.Empty;

        currentHelpIndex = 0;
        help1.SetActive(true);
        // For city 3 the text shows 44 and totalQuest becomes 25. The two numbers come from
        // separate formulas, and only totalQuest decides pass or fail.
        string questContent = string.Format("Mini game {0} \n Clean {1} in 1 minute", GamePublic.current_city, ((GamePublic.current_city*2) + 38));
        totalQuest = GamePublic.current_city * 5 + 10;

        questLabel.text = questContent;
    }

    public void showTitleAnimation()
    {
		// Places a new title prefab under the main UI panel at unit scale, 540 units below the
		// panel centre. The panel is found by its hierarchy path, so renaming or moving it breaks
		// this lookup.
		GameObject title = (GameObject)Instantiate(Resources.Load("Prefab/TitlePanel"), Vector3.zero, Quaternion.identity);
		GameObject Panel = GameObject.Find ("UI Root/Camera/Panel");
		
        title.transform.parent = Panel.transform;
		
		title.SetActive(true);
		title.transform.localScale = Vector3.one;
		title.transform.localPosition = new Vector3(0f, -540f, 0f);
    }

    public void congratualationPopup()
    {
        GamePublic.soundClick();
        stagePanel = (GameObject)Instantiate(congratsDay6, Vector3.one, Quaternion.identity);
        GameObject Panel = GameObject.Find("UI Root/Camera/Panel");

        stagePanel.GetComponent<UIPanel>().depth = 28;
        // The handler reads the static stagePanel rather than a local, so it hides whichever popup
        // was last stored there.
        stagePanel.transform.FindChild("Continue").GetComponent<UIButton>().onClick.Add(new EventDelegate(() =>
        {
            stagePanel.SetActive(false);
            GamePublic.saveSomething(Constants.IS_SHOW_CONGRA_DAY6);
            GamePublic.saveSomething(Constants.IS_SHOW_FOODCOURT_AFTER_DAY6);
            Application.LoadLevel("WorldScene");
        }));
        stagePanel.transform.parent = Panel.transform;

        stagePanel.transform.localPosition = new Vector3(0f, 0f, 0f);
        stagePanel.transform.localScale = new Vector3(0.95f, 0.95f, 1f);
        stagePanel.SetActive(true);
    }
    
    void Update()
    {
        if (GamePublic.currentState == GamePublic.GameState.GameRunning)
        {
            // The timer counts down only while the game runs. gameOver sets the state to GameOver,
            // so this branch runs no more after the frame in which the time ran out.
            timeLeft -= Time.deltaTime;
            isPauseGame = false;
            if (timeLeft <= 0)
            {
                // call stop game function here
                gameOver();
                // The popup appears only for city 1, only the first time the timer expires in this
                // controller, and only while the saved flag is absent. Because it is created after
                // gameOver, it is built after the result panel.
                if ( !isShowGameOve && !GamePublic.isSaveSomething(Constants.IS_SHOW_CONGRA_DAY6) && GamePublic.current_city == 1)
                {
                    congratualationPopup();
                }
                isShowGameOve = true;
            }
            else
            {
                timeLabel.text = GamePublic.convertTimeToHumanReading(timeLeft);
            }
                
        }
        // isPauseGame becomes false only in the running branch above and true in these two states;
        // any other state leaves it unchanged.
        if(GamePublic.currentState == GamePublic.GameState.GamePause || GamePublic.currentState == GamePublic.GameState.GameOver) {
            isPauseGame = true;
        }
    }

    /// <summary>
    /// Each call creates a new pause menu under the main panel; nothing here removes an earlier
    /// one.
    /// </summary>
    public void showPauseMenu() {
        GamePublic.isShowPause = true;
        GamePublic.showDontMissOutPopUp();

        GameObject pauseMenu = (GameObject)Instantiate(pauseScreen, Vector3.zero, Quaternion.identity);
        GameObject Panel = GameObject.Find("UI Root/Camera/Panel");

        pauseMenu.transform.parent = Panel.transform;

        pauseMenu.SetActive(true);
        pauseMenu.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
        pauseMenu.transform.localPosition = Vector3.zero;
        pauseMenu.GetComponent<PauseMenuController>().washinController = this;
    }

    public void nextHelp()
    {

        currentHelpIndex = currentHelpIndex + 1;
        if (currentHelpIndex == 1)
        {
            help1.SetActive(false);
            help2.SetActive(true);
        }
        else if (currentHelpIndex == 2)
        {
            NGUITools.PlaySound(clickSound);
            help1.SetActive(false);
            help2.SetActive(false);
            help3.SetActive(true);
        }
        else if(currentHelpIndex == 3)
        {
            // At step 3 the help objects are destroyed rather than hidden. The gesture handler
            // tests help1 and help2 for existence, so hiding them would not unblock play. Calls
            // after the third do nothing.
            NGUITools.PlaySound(clickSound);
            Destroy(help1);
            Destroy(help2);
            Destroy(help3);
            GamePublic.currentState = GamePublic.GameState.GameRunning;
            showTitleAnimation();
        }
    }

    public void nextLevel()
    {
        // Needs congratualationPopup to have run first; until then stagePanel is null.
        stagePanel.SetActive(false);
    }

    public void gameOver() {
        // Every game over, pass or fail, adds to the count passed to the rating prompt.
        PlayGameController.coutGameOverRating++;
        GamePublic.showCustomRate(PlayGameController.coutGameOverRating);

        GamePublic.currentState = GamePublic.GameState.GameOver;
        Debug.Log("SO LAN DUA DC:" + currentQuest);
        Debug.Log("TOTAL SO LAN DUA DC:" + totalQuest);
        // The run fails when fewer washes than totalQuest were done; for city 1 that means fewer
        // than 15.
        if (currentQuest < totalQuest)
        {
            GameObject gameOverGo = (GameObject)Instantiate(gameOverPanel, Vector3.one, Quaternion.identity);
            // GameObject.Find matches by name, so this takes the first active object called Panel.
            GameObject panel = GameObject.Find("Panel");
            gameOverGo.transform.parent = panel.transform;
            gameOverGo.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            gameOverGo.transform.localPosition = Vector3.one;
            gameOverGo.SetActive(true);
        }
        else
        {
            // Each wash pays 10 coins, so 20 washes add 200.
            GamePublic.addCoins(currentQuest * 10);
            // GameOverController.Start rewrites the earnings label from the day's totals.
            GamePublic.money_earn_per_day = currentQuest * 10;
            GamePublic.money_tip_per_day = 0;
            GameObject gameOverGo = (GameObject)Instantiate(gameOverPrefab, Vector3.one, Quaternion.identity);
            GameObject panel = GameObject.Find("Panel");
            gameOverGo.transform.parent = panel.transform;
            gameOverGo.transform.localScale = new Vector3(0.85f, 0.85f, 0.7f);
            gameOverGo.transform.localPosition = Vector3.one;
            gameOverGo.SetActive(true);

            gController = gameOverGo.transform.GetComponent<GameOverController>();
            gController.moneyEarner.text = (currentQuest * 10) + string.Empty;

			int totalMoney = currentQuest * 10;

            // The best-profit key joins the level and ten times the city, so level 2 of city 3
            // gives the tag bestProfit32. Unlike the star and unlock keys below, it has no profile
            // suffix.
            if (ES2.Exists(GamePublic.sceneObjectFile + "?tag=bestProfit" + (GamePublic.current_level + (10 * GamePublic.current_city))))
            {
                int bestProfit = ES2.Load<int>(GamePublic.sceneObjectFile + "?tag=bestProfit" + (GamePublic.current_level + (10 * GamePublic.current_city)));
                if (totalMoney > bestProfit)
                {
                    ES2.Save(totalMoney, GamePublic.sceneObjectFile + "?tag=bestProfit" + (GamePublic.current_level + (10 * GamePublic.current_city)));
                }
                else
                {
                    // totalMoney holds the best profit, which gController.totalMoney below displays.
                    totalMoney = bestProfit;
                }
            }
            else
            {
                ES2.Save(totalMoney, GamePublic.sceneObjectFile + "?tag=bestProfit" + (GamePublic.current_level + (10 * GamePublic.current_city)));
            }


            gController.totalMoney.text = totalMoney + string.Empty;
            // Stars start at 1, so a passing score below a city's first threshold, or a city
            // outside 1 to 7, still earns one star.
            int totalStar = 1;
			
			// City n uses the thresholds 13+2n, 23+2n and 38+2n. For city 1, 30 washes fall in the
			// range 25 to 39 and give 2 stars.
			switch(GamePublic.current_city){
				case 1:
					if(currentQuest >= 15 && currentQuest < 25){
						totalStar = 1;
					}
					if(currentQuest >= 25 && currentQuest < 40){
						totalStar = 2;
					}
					if(currentQuest >= 40){
						totalStar = 3;
					}
					break;
				case 2:
					if(currentQuest >= 17 && currentQuest < 27){
						totalStar = 1;
					}
					if(currentQuest >= 27 && currentQuest < 42){
						totalStar = 2;
					}
					if(currentQuest >= 42){
						totalStar = 3;
					}
					break;
				case 3:
					if(currentQuest >= 19 && currentQuest < 29){
						totalStar = 1;
					}
					if(currentQuest >= 29 && currentQuest < 44){
						totalStar = 2;
					}
					if(currentQuest >= 44){
						totalStar = 3;
					}
					break;
				case 4:
					if(currentQuest >= 21 && currentQuest < 31){
						totalStar = 1;
					}
					if(currentQuest >= 31 && currentQuest < 46){
						totalStar = 2;
					}
					if(currentQuest >= 46){
						totalStar = 3;
					}
					break;
				case 5:
					if(currentQuest >= 23 && currentQuest < 33){
						totalStar = 1;
					}
					if(currentQuest >= 33 && currentQuest < 48){
						totalStar = 2;
					}
					if(currentQuest >= 48){
						totalStar = 3;
					}
					break;
				case 6:
					if(currentQuest >= 25 && currentQuest < 35){
						totalStar = 1;
					}
					if(currentQuest >= 35 && currentQuest < 50){
						totalStar = 2;
					}
					if(currentQuest >= 50){
						totalStar = 3;
					}
					break;
				case 7:
					if(currentQuest >= 27 && currentQuest < 37){
						totalStar = 1;
					}
					if(currentQuest >= 37 && currentQuest < 52){
						totalStar = 2;
					}
					if(currentQuest >= 52){
						totalStar = 3;
					}
					break;
			}

            // The profile id is added as text after the number, so level 2 of city 3 gives
            // totalStar32 followed by the profile. Only a higher star count overwrites the stored
            // one.
            if (ES2.Exists(GamePublic.sceneObjectFile + "?tag=totalStar" + (GamePublic.current_level + (10 * GamePublic.current_city)) + GamePublic.selectProfile))
            {
                int loadTotalStar = ES2.Load<int>(GamePublic.sceneObjectFile + "?tag=totalStar" + (GamePublic.current_level + (10 * GamePublic.current_city)) + GamePublic.selectProfile);
                if (loadTotalStar < totalStar)
                {
                    ES2.Save(totalStar, GamePublic.sceneObjectFile + "?tag=totalStar" + (GamePublic.current_level + (10 * GamePublic.current_city)) + GamePublic.selectProfile);
                }
            }
            else
            {
                ES2.Save(totalStar, GamePublic.sceneObjectFile + "?tag=totalStar" + (GamePublic.current_level + (10 * GamePublic.current_city)) + GamePublic.selectProfile);
            }


            // The screen shows this run's stars, not the stored best.
            gController.updateScreenStar(totalStar);

            // Unlocks the following day by writing true under level+1; a stored true is left as it
            // is.
            if (ES2.Exists(GamePublic.sceneObjectFile + "?tag=lastDayUnlock" + (GamePublic.current_level + 1 + (10 * GamePublic.current_city)) + GamePublic.selectProfile))
            {
                bool lastDayUnlock = ES2.Load<bool>(GamePublic.sceneObjectFile + "?tag=lastDayUnlock" + (GamePublic.current_level + 1 + (10 * GamePublic.current_city)) + GamePublic.selectProfile);

                if (lastDayUnlock == false)
                {
                    ES2.Save(true, GamePublic.sceneObjectFile + "?tag=lastDayUnlock" + (GamePublic.current_level + 1 + (10 * GamePublic.current_city)) + GamePublic.selectProfile);
                }
            }
            else
            {
                ES2.Save(true, GamePublic.sceneObjectFile + "?tag=lastDayUnlock" + (GamePublic.current_level + 1 + (10 * GamePublic.current_city)) + GamePublic.selectProfile);
            }
            Debug.Log("ll:" + (GamePublic.current_level + (10 * GamePublic.current_city)));

            Debug.Log("TOTAL Star:" + totalStar);
        }
        // Pauses the scene music that Start began playing.
        transform.GetComponent<AudioSource>().Pause();
    }

    public void OnEnable()
    {
        // Each enable registers a new pan recognizer. OnDisable and OnDestroy remove every
        // TouchKit recognizer, not only this one.
        TKPanRecognizer recognizer = new TKPanRecognizer();
        // This handler fires repeatedly while the finger drags. The first call with nothing
        // selected decides what to pick up, and every call then moves the selection and scrubs.
        recognizer.gestureRecognizedEvent += (r) =>
        {
            // Unity treats destroyed objects as false, so this blocks play until nextHelp destroys
            // the help screens. Any selected object is hidden instead.
            if(help1 || help2)
            {
                if(currentSelectObject) {
                    currentSelectObject.SetActive(false);
                }
            } else if (currentSelectObject == null && !isPauseGame)
            {
                // Touching the wash area while a dirty item sits there spawns the wash tool. The
                // clone is named washtool, which the scrub check matches on.
                if (IsInRect(NGUIObjectToRect(containerWash), UICamera.lastEventPosition) && washObject != null && !completeWashObject)
                {
                    NGUITools.PlaySound(dishWash);
                    currentSelectObject = (GameObject)Instantiate(washTool, Vector3.one, Quaternion.identity);
                    currentSelectObject.transform.parent = panelSelect.transform;
                    currentSelectObject.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                    currentSelectObject.name = "washtool";
                    currentSelectObject.SetActive(true);
                }
                else if (completeWashObject)
                {
                    if (IsInRect(NGUIObjectToRect(washObject), UICamera.lastEventPosition))
                    {
                        currentSelectObject = washObject;
                    }
                }
                else if (IsInRect(NGUIObjectToRect(batdiaban), UICamera.lastEventPosition) && washObject == null)
                {
                    GameObject objectToAdd = null;
                    // Range with int arguments excludes the upper bound, so rand is 1, 2 or 3 and
                    // objectToAdd is never left null.
                    int rand = UnityEngine.Random.Range(1, 4);
                    switch (rand)
                    {
                        case 1:
                            objectToAdd = dirtyPlate;
                            break;
                        case 2:
                            objectToAdd = dirtyBowl;
                            break;
                        case 3:
                            objectToAdd = dirtySmallBowl;
                            break;
                    }
                    currentSelectObject = (GameObject)Instantiate(objectToAdd, Vector3.one, Quaternion.identity);
                    currentSelectObject.transform.parent = panelSelect.transform;
                    currentSelectObject.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                    currentSelectObject.SetActive(true);
                    // Naming the clone after its prefab drops the (Clone) suffix that Instantiate
                    // adds. The clean-item switch below and the drop handler compare these names.
                    currentSelectObject.name = objectToAdd.name;
                }
                else
                {

                }
            }

            if (currentSelectObject)
            {
                // lastEventPosition is in screen pixels. The ray origin gives the matching world
                // point for the UI camera, so the object follows the finger.
                Ray ray = UICamera.currentCamera.ScreenPointToRay(UICamera.lastEventPosition);
                Vector3 posRay = ray.origin;

                currentSelectObject.transform.position = posRay;
                if (washObject && currentSelectObject.name == "washtool" && !completeWashObject)
                {
                    Debug.Log("deltaTrans:" + r.deltaTranslation);
                    // Scrub distance is the sum of the absolute x and y pan deltas; a delta of (3,
                    // -4) adds 7.
                    float trans = Mathf.Abs(recognizer.deltaTranslation.y) + Mathf.Abs(recognizer.deltaTranslation.x);
                    washDistance = washDistance + trans;

                    Debug.Log("washDistance:" + washDistance);

                    // Destroy takes effect at the end of the frame, so washObject.name can still
                    // be read in the switch that follows.
                    if (washDistance >= GamePublic.totalWashDistance)
                    {
                        Destroy(washObject);
                        Destroy(currentSelectObject);
                        GameObject cleanWashObject = null;
                        // A clean prefab is chosen only when the dirty prefab is named diaban,
                        // batto-ban or batnho-ban.
                        switch (washObject.name)
                        {
                            case "diaban":
                                cleanWashObject = cleanPlate;
                                break;
                            case "batto-ban":
                                cleanWashObject = cleanBowl;
                                break;
                            case "batnho-ban":
                                cleanWashObject = cleanSmallBowl;
                                break;
                        }
                        washObject = (GameObject)Instantiate(cleanWashObject, Vector3.one, Quaternion.identity);
                        washObject.transform.parent = containerWash.transform;
                        washObject.transform.localScale = new Vector3(1.1f, 1.1f, 1.2f);
                        washObject.SetActive(true);
                        washObject.transform.localPosition = new Vector3(0f, 75f, 0f);
                        // The clean item keeps its prefab name, which the drop handler matches as
                        // Diasach, Batto-sach or Batnho-sach.
                        washObject.name = cleanWashObject.name;
                        washDistance = 0;
                        completeWashObject = true;
                    }
                }
            }
        };

        // Runs once on release and decides where the dragged object lands.
        recognizer.gestureCompleteEvent += (r) =>
        {
            if (currentSelectObject == null)
            {
                return;
            }
            if (completeWashObject && IsInRect(NGUIObjectToRect(containerComplete), UICamera.lastEventPosition))
            {
                GameObject containerAdd = null;
                GameObject cleanWashObject = null;
                // The first bowl or small bowl on a shelf uses the plain clean prefab; later ones
                // use the stack prefab.
                switch (washObject.name)
                {
                    case "Diasach":
                        cleanWashObject = cleanPlate;
                        containerAdd = DiaContainer;
                        break;
                    case "Batto-sach":
                        if (BattoContainer.transform.childCount > 0)
                        {
                            cleanWashObject = cleanBowlStack;
                        }
                        else
                        {
                            cleanWashObject = cleanBowl;
                        }
                        containerAdd = BattoContainer;
                        break;
                    case "Batnho-sach":
                        if (BatnhoContainer.transform.childCount > 0)
                        {
                            cleanWashObject = cleanSmallBowlStack;
                        }
                        else {
                            cleanWashObject = cleanSmallBowl;
                        }
                        
                        containerAdd = BatnhoContainer;
                        break;
                }
                NGUITools.PlaySound(soundTap);
                GameObject cloneWashObject = (GameObject)Instantiate(cleanWashObject, Vector3.one, Quaternion.identity);
                cloneWashObject.transform.parent = containerAdd.transform;
                cloneWashObject.transform.localScale = new Vector3(1f, 1f, 1f);
                cloneWashObject.SetActive(true);
                // childCount already includes the new clone. The first plate sits at y 10 and the
                // third at 30. The first bowl sits at -13 and later bowls at 10 per item. The
                // first small bowl sits at 15 and later ones at 15 per item, so the second is at
                // 30.
                switch (washObject.name)
                {
                    case "Diasach":
                        cloneWashObject.transform.localPosition = new Vector3(0f, (10 * containerAdd.transform.childCount), 0f);
                        
                        break;
                    case "Batto-sach":
                        if (containerAdd.transform.childCount == 1)
                        {
                            cloneWashObject.transform.localPosition = new Vector3(0f, -13f, 0f);
                        }
                        else {
                            cloneWashObject.transform.localPosition = new Vector3(0f, (10 * containerAdd.transform.childCount), 0f);
                        }                    
                        break;
                    case "Batnho-sach":
                        if (containerAdd.transform.childCount == 1)
                        {
                            cloneWashObject.transform.localPosition = new Vector3(0f, 15f, 0f);
                        }
                        else
                        {
                            cloneWashObject.transform.localPosition = new Vector3(0f, (15 * containerAdd.transform.childCount), 0f);
                        }                        
                        break;
                }
			   
                
                // Clearing this lets the next dirty item be picked once the clean item has been
                // destroyed below.
                completeWashObject = false;

                voinuoc_normal.SetActive(true);
                voinuoc_wash.SetActive(false);
				
                currentQuest = currentQuest + 1;
                counterLabel.text = currentQuest + string.Empty;
                Debug.Log("complete"+ currentQuest);
            }
            else
            {
                // A clean item dropped anywhere else goes back to the wash spot. The selection is
                // cleared before returning, so the destroy step below does not remove it.
                if (completeWashObject)
                {
                    Debug.Log("wasssss");
                    washObject.transform.localPosition = new Vector3(0f, 75f, 0f);
                    currentSelectObject = null;
                    return;
                } 
                
                else if (IsInRect(NGUIObjectToRect(containerWash), UICamera.lastEventPosition) && washObject == null)
                {
                    washObject = (GameObject)Instantiate(currentSelectObject, Vector3.one, Quaternion.identity);
                    washObject.transform.parent = containerWash.transform;
                    washObject.transform.localScale = new Vector3(1.1f, 1.1f, 1.2f);
                    washObject.SetActive(true);
                    washObject.transform.localPosition = new Vector3(0f, 75f, 0f);
                    washObject.name = currentSelectObject.name;

                    voinuoc_normal.SetActive(false);
                    voinuoc_wash.SetActive(true);

                    completeWashObject = false;
                }
                else if (washObject && currentSelectObject.name == "washtool" && !completeWashObject)
                {
                }
            }

            // Destroys the dragged copy or the wash tool. After a successful drop it is washObject
            // itself, so the wash area empties, and both fields compare as null for the next pick.
            if (currentSelectObject)
            {
                Destroy(currentSelectObject);
            }

        };

        TouchKit.addGestureRecognizer(recognizer);
    }

    void OnDisable()
    {
        UnsubscribeEvent();
    }

    void OnDestroy()
    {
        UnsubscribeEvent();
    }
    void UnsubscribeEvent()
    {
        // Removes every TouchKit recognizer, including any registered by other scripts.
        TouchKit.removeAllGestureRecognizers();      
    }

    public bool IsInRect(Rect rect, Vector3 position)
    {
        return rect.Contains(position);
    }

    /// <summary>
    /// Projects the min and max corners of the widget bounds through the camera for the object's
    /// layer, giving a screen rect that can be compared with lastEventPosition. Corners at
    /// (100,200) and (300,260) give a width of 200 and a height of 60.
    /// </summary>
    Rect NGUIObjectToRect(GameObject go)
    {
        Camera cam = NGUITools.FindCameraForLayer(go.layer);
        Bounds bound = NGUIMath.CalculateAbsoluteWidgetBounds(go.transform);
        Vector3 minV = cam.WorldToScreenPoint(bound.min);
        Vector3 maxV = cam.WorldToScreenPoint(bound.max);
        return new Rect(minV.x, minV.y, maxV.x - minV.x, maxV.y - minV.y);
    }
}
