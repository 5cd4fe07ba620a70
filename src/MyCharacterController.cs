using UnityEngine;
using System.Collections;

/// <summary>
/// A customer at the counter. It reads the menu, orders a dish (and maybe a drink), and loses
/// patience stage by stage. Served, it eats, pays at its counter spot and leaves; if its patience
/// runs out first it leaves unserved (or pays for what it ate).
/// </summary>
public class MyCharacterController : MonoBehaviour {

	public enum CharacterState {
		CharacterReadMenu,
		CharacterHappy,
		CharacterWaiting1,
		CharacterAngry1,
		CharacterAngry2,
		CharacterEating,
		CharacterLeave
	}

	public CharacterState currentState = CharacterState.CharacterReadMenu;
	public int loadCharNo;
	public int characterPos;
	public bool isFirst;
	public bool isReadMenu;
	public GameObject foodRequest;
	public GameObject drinkRequest;

	PlayGameController playController;
	int charNo;
	float stateTime;
	// The patience stage and its time left when the food came, resumed after eating while a drink
	// is still wanted.
	CharacterState patienceState;
	float patienceTime;
	int freezeCount = 0;
	float waitTime = 0;
	int bill = 0;
	int rating = 0;
	bool hasEaten = false;
	bool hasPaid = false;
	bool isRemoved = false;

	void Awake () {
		playController = GameObject.Find ("PlayGameController").GetComponent<PlayGameController> ();
	}

	/// <summary>
	/// loadCharNo and characterPos are set by the spawner after Awake, so the character is taken
	/// here.
	/// </summary>
	void Start () {
		if (loadCharNo > 0) {
			charNo = loadCharNo;
			playController.randomCharNumber.Remove (charNo);
		} else {
			playController.fillCharNumberIfEmpty ();
			int index = Random.Range (0, playController.randomCharNumber.Count);
			charNo = playController.randomCharNumber [index];
			playController.randomCharNumber.RemoveAt (index);
		}
		playController.charInScene.Add (charNo);
		UITexture face = GetComponent<UITexture> ();
		if (face) {
			face.mainTexture = Resources.Load ("character/character" + charNo + "/trangthai/joyful") as Texture;
		}
		setState (CharacterState.CharacterReadMenu, GamePublic.character_readmenu_time);
		// The day-two tutorial's customer has come in (step 6); its order shows the serving hint (step 7).
		if (isFirst && PlayGameController.isHelp && GamePublic.current_level == 1) {
			playController.nextHelpDayTwo ();
		}
	}

	/// <summary>
	/// Everything waits while the game is not running. Patience also holds while frozen and during
	/// the tutorials, whose clock does not run either.
	/// </summary>
	void Update () {
		if (isRemoved || GamePublic.currentState != GamePublic.GameState.GameRunning) {
			return;
		}
		if (currentState == CharacterState.CharacterEating) {
			stateTime -= Time.deltaTime;
			if (stateTime <= 0) {
				finishEating ();
			}
			return;
		}
		if (currentState != CharacterState.CharacterReadMenu) {
			if (foodRequest) {
				waitTime += Time.deltaTime;
			}
			if (freezeCount > 0 || PlayGameController.isHelp) {
				return;
			}
		}
		stateTime -= Time.deltaTime;
		if (stateTime > 0) {
			return;
		}
		switch (currentState) {
		case CharacterState.CharacterReadMenu:
			orderMenu ();
			setState (CharacterState.CharacterHappy, GamePublic.character_happy_time);
			break;
		case CharacterState.CharacterHappy:
			// Restaurant perk 2 adds 2 s to the customers' patience.
			setState (CharacterState.CharacterWaiting1, GamePublic.character_waiting_time + (hasPower (2) ? 2 : 0));
			break;
		case CharacterState.CharacterWaiting1:
			setState (CharacterState.CharacterAngry1, GamePublic.character_angry1_time);
			break;
		case CharacterState.CharacterAngry1:
			setState (CharacterState.CharacterAngry2, GamePublic.character_angry2_time);
			break;
		case CharacterState.CharacterAngry2:
			if (hasEaten) {
				payAndLeave ();
			} else {
				GamePublic.addObjectMission (Constants.TAG_NUMBER_CHARACTER_LOSE, 1);
				removeCharacter ();
			}
			break;
		}
	}

	void setState (CharacterState state, float time) {
		currentState = state;
		stateTime = time;
	}

	/// <summary>
	/// The day-one tutorial walks the player through one sandwich and no drink, so its customer
	/// orders the level's first sandwich, and its order brings up the tutorial's first hint.
	/// </summary>
	void orderMenu () {
		if (isFirst && PlayGameController.isHelp && GamePublic.current_level == 0) {
			string foodItem = GamePublic.getBunsInLevel (GamePublic.current_level) [0];
			foodRequest = Instantiate (Resources.Load ("Prefab/" + foodItem), Vector3.zero, Quaternion.identity) as GameObject;
			foodRequest.name = foodItem;
			playController.nextHelpDayOne ();
		} else {
			foodRequest = GamePublic.getFood ();
			// No drink is ordered on a day whose drink button is hidden.
			drinkRequest = playController.drinkButton.activeSelf ? GamePublic.getDrink () : null;
			if (isFirst && PlayGameController.isHelp && GamePublic.current_level == 1) {
				playController.nextHelpDayTwo ();
			}
		}
		showOrder (foodRequest, new Vector3 (-50, 160, 0));
		if (drinkRequest) {
			showOrder (drinkRequest, new Vector3 (60, 160, 0));
		}
		isReadMenu = true;
	}

	/// <summary>
	/// The order is shown above the customer's head, as a child so it goes with the customer.
	/// </summary>
	void showOrder (GameObject order, Vector3 position) {
		order.transform.parent = transform;
		order.transform.localPosition = position;
		order.transform.localScale = new Vector3 (0.6f, 0.6f, 0.6f);
		order.SetActive (true);
	}

	/// <summary>
	/// The right dish was served. The rating (3 happy, 2 waiting, 1 angry) counts toward the day's
	/// stars and gives the tip.
	/// </summary>
	public void updateEat () {
		if (isRemoved || !foodRequest) {
			return;
		}
		if (currentState == CharacterState.CharacterHappy) {
			rating = 3;
		} else if (currentState == CharacterState.CharacterWaiting1) {
			rating = 2;
		} else {
			rating = 1;
		}
		bill += GamePublic.getFoodDrinkPrice (Constants.FOOD_INGREDIENT + foodRequest.tag, dishPrice (foodRequest.tag));
		PlayGameController.totalStar += rating;
		playController.addService (waitTime);
		GamePublic.numberCustomerGetServed++;
		GamePublic.addObjectMission (Constants.TAG_NUMBER_CUSTOMER_GET_SERVED, 1);
		if (foodRequest.tag == "Buns") {
			GamePublic.addObjectMission (Constants.TAG_NUMBER_SANDWICH_SOLD, 1);
		}
		Destroy (foodRequest);
		foodRequest = null;
		hasEaten = true;
		patienceState = currentState;
		patienceTime = stateTime;
		setState (CharacterState.CharacterEating, GamePublic.character_eating_time);
		// The day-two tutorial moves from serving the dish to the drinks (step 8).
		if (isFirst && PlayGameController.isHelp && GamePublic.current_level == 1) {
			playController.nextHelpDayTwo ();
		}
	}

	int dishPrice (string dishTag) {
		if (dishTag == "BatLon") {
			return GamePublic.price_Salad;
		}
		if (dishTag == "BatNho-SmallSoup" || dishTag == "BatNho-BigSoup") {
			return GamePublic.price_Soup;
		}
		return GamePublic.price_Buns;
	}

	void finishEating () {
		if (drinkRequest) {
			setState (patienceState, patienceTime);
		} else {
			payAndLeave ();
		}
	}

	/// <summary>
	/// The drink was served. The customer pays once it has also eaten.
	/// </summary>
	public void removeDrinkRequest () {
		if (isRemoved || !drinkRequest) {
			return;
		}
		bill += GamePublic.getFoodDrinkPrice (Constants.FOOD_INGREDIENT + drinkRequest.tag, GamePublic.price_Drinks);
		GamePublic.addObjectMission (Constants.TAG_NUMBER_DRINK_GET_SALED, 1);
		Destroy (drinkRequest);
		drinkRequest = null;
		// The day-two tutorial's drink is served: its last step starts the real day (step 10).
		if (isFirst && PlayGameController.isHelp && GamePublic.current_level == 1) {
			playController.nextHelpDayTwo ();
		}
		if (hasEaten && currentState != CharacterState.CharacterEating) {
			payAndLeave ();
		}
	}

	/// <summary>
	/// Leaves the money at the counter spot. Its slot stays taken until the money is picked up
	/// (PaidMoney frees it).
	/// </summary>
	void payAndLeave () {
		// Restaurant perk 1 adds 10% profit.
		if (hasPower (1)) {
			bill += bill / 10;
		}
		int tip = rating - 1;
		int money = bill + tip;
		GameObject panel = GameObject.Find ("UI Root/Camera/Panel");
		GameObject paidMoney = Instantiate (Resources.Load ("Prefab/PaidMoney"), Vector3.zero, Quaternion.identity) as GameObject;
		paidMoney.name = "PaidMoney(Clone)";
		paidMoney.transform.parent = panel.transform;
		paidMoney.transform.localScale = Vector3.one;
		paidMoney.transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y - 80, 0);
		PaidMoney paid = paidMoney.GetComponent<PaidMoney> ();
		paid.tagMoney = money;
		paid.characterPos = characterPos;
		paidMoney.SetActive (true);
		GamePublic.PICK_UP_MONEY = true;
		playController.TipsCount (tip);
		GamePublic.addTip (tip);
		GamePublic.addTotalMoneyEarn (money);
		hasPaid = true;
		removeCharacter ();
		// The day-one tutorial's customer has paid: the next step plants the wrong dish to bin.
		if (isFirst && PlayGameController.isHelp && GamePublic.current_level == 0) {
			playController.nextHelp ();
		}
	}

	bool hasPower (int type) {
		return ES2.Exists (GamePublic.sceneObjectFile + "?tag=unlockPower" + GamePublic.current_city + "type" + type);
	}

	/// <summary>
	/// Holds the patience for the given seconds. Freezes may overlap.
	/// </summary>
	public IEnumerator freezeCharacter (int seconds) {
		freezeCount++;
		yield return new WaitForSeconds (seconds);
		freezeCount--;
	}

	/// <summary>
	/// Takes the customer off the counter and frees its character number. Its slot is freed too,
	/// unless its money is still waiting there.
	/// </summary>
	public void removeCharacter () {
		if (isRemoved) {
			return;
		}
		isRemoved = true;
		currentState = CharacterState.CharacterLeave;
		playController.charInScene.Remove (charNo);
		if (!hasPaid) {
			playController.RemovePaidMoney (characterPos, true);
		}
		playController.removePerson (gameObject);
		Destroy (gameObject);
	}
}
