/*
 * Spawns customers on a repeating countdown. Start sets the first interval from the current city
 * and level. Update counts it down with frame time, and when it reaches zero addPerson sets the
 * next interval and asks the PlayGameController on the same object to add a random person. City
 * and level come from GamePublic statics. An unlocked power of type 4 for the city shortens each
 * interval by 10 percent.
 */
using UnityEngine;

public class AddPersonController : MonoBehaviour {

	/// <summary>
	/// Seconds until the next spawn. Each expiry replaces it with a fresh interval rather than
	/// adding to the overshoot, so time past zero is dropped.
	/// </summary>
	public float timeLeft;
	/// <summary>
	/// Level offset. Start uses it for the city 1 interval, 20 minus n, so level 2 (n = 3) gives 17
	/// seconds.
	/// </summary>
	public float n;
	public PlayGameController playgameController;
	
	/// <summary>
	/// Read once from the XmlReader static when the component is created, and subtracted from every
	/// city 1 interval that addPerson computes.
	/// </summary>
	private float decreaseCustomerSpawnTimeBy = XmlReader.spawnTimeDecreaseBY;
	
	/// <summary>
	/// City 1 interval for spawns after the first. Levels 0 to 3 take a further 5 seconds off, so
	/// with a decrease of 2, level 2 gives 24 - 2 - 5 = 17. Levels outside 0 to 9 leave timeLeft
	/// unchanged.
	/// </summary>
	private void detailTimeToAddPerson () {
		switch (GamePublic.current_level) {
		case 0:
			timeLeft = 30.0f - decreaseCustomerSpawnTimeBy - 5.0f; 
			break;
		case 1: 
			timeLeft = 30.0f - decreaseCustomerSpawnTimeBy - 5.0f;
			break; 
		case 2:  
			timeLeft = 24.0f - decreaseCustomerSpawnTimeBy - 5.0f;
			break;
		case 3:
			timeLeft = 20.0f - decreaseCustomerSpawnTimeBy - 5.0f;
			break;
		case 4:
			timeLeft = 17.0f - decreaseCustomerSpawnTimeBy;
			break;
		case 5:
			timeLeft = 17.0f - decreaseCustomerSpawnTimeBy;
			break;
		case 6:
			timeLeft = 15.0f - decreaseCustomerSpawnTimeBy;
			break;
		case 7:
			timeLeft = 13.0f - decreaseCustomerSpawnTimeBy;
			break;
		case 8:
			timeLeft = 12.0f - decreaseCustomerSpawnTimeBy;
			break;
		case 9:
			timeLeft = 11.0f - decreaseCustomerSpawnTimeBy;
			break;
		}		
	}

	/// <summary>
	/// Fixed intervals for city 2 that shrink in steps as the level rises; any level not listed
	/// gets 7 seconds.
	/// </summary>
	private void timeForCityTwo () {
		if (GamePublic.current_level == 0 || GamePublic.current_level == 1 || GamePublic.current_level == 2) {
			timeLeft = 7.0f;
		} else if (GamePublic.current_level == 3 || GamePublic.current_level == 4) {
			timeLeft = 6.5f;
		} else if (GamePublic.current_level == 6 || GamePublic.current_level == 7) {
			timeLeft = 6.0f;
		} else if (GamePublic.current_level == 8 || GamePublic.current_level == 9) {
			timeLeft = 5.5f;
		} else {
			timeLeft = 7.0f;
		}
	}

	private void timeForCityThree () {
		if (GamePublic.current_level == 0 || GamePublic.current_level == 1 || GamePublic.current_level == 2) {
			timeLeft = 5.0f;
		} else if (GamePublic.current_level == 3 || GamePublic.current_level == 4) {
			timeLeft = 4.8f;
		} else if (GamePublic.current_level == 6 || GamePublic.current_level == 7) {
			timeLeft = 4.6f;
		} else if (GamePublic.current_level == 8 || GamePublic.current_level == 9) {
			timeLeft = 4.5f;
		} else {
			timeLeft = 5.0f;
		}
	}

	/// <summary>
	/// Same scheme as city 2, but level 6 is grouped with levels 3 and 4.
	/// </summary>
	private void timeForCitySix () {
		if (GamePublic.current_level == 0 || GamePublic.current_level == 1 || GamePublic.current_level == 2) {
			timeLeft = 4.0f;
		} else if (GamePublic.current_level == 3 || GamePublic.current_level == 4 || GamePublic.current_level == 6) {
			timeLeft = 3.9f;
		} else if (GamePublic.current_level == 7 || GamePublic.current_level == 8 || GamePublic.current_level == 9) {
			timeLeft = 3.75f;
		} else {
			timeLeft = 4.0f;
		}
	}

	private void timeForCitySeven () {
		if (GamePublic.current_level == 0 || GamePublic.current_level == 1 || GamePublic.current_level == 2) {
			timeLeft = 3.75f;
		} else if (GamePublic.current_level == 3 || GamePublic.current_level == 4 || GamePublic.current_level == 6) {
			timeLeft = 3.5f;
		} else if (GamePublic.current_level == 7 || GamePublic.current_level == 8 || GamePublic.current_level == 9) {
			timeLeft = 3.25f;
		} else {
			timeLeft = 3.75f;
		}
	}
	
	void Start () {
		playgameController = gameObject.GetComponent<PlayGameController>();
		
		if (GamePublic.current_level == 0) {
			n = 1.0f;
		} else if (GamePublic.current_level == 1) {
			n = 2.0f;
		} else if (GamePublic.current_level == 2) {
			n = 3.0f;
		} else if (GamePublic.current_level == 3) {
			n = 4.0f;
		} else if (GamePublic.current_level == 4) {
			n = 9.0f;
		} else if (GamePublic.current_level == 5) {
			n = 9.0f;
		} else if (GamePublic.current_level == 6) {
			n = 10.0f;
		} else if (GamePublic.current_level == 7) {
			n = 11.0f;
		} else if (GamePublic.current_level == 8) {
			n = 12.0f;
		} else if (GamePublic.current_level == 9) {
			n = 13.0f;
		}	
		float intervalCut = 0f;
		// The save key names the city and power type 4. If it exists, the interval is cut by 10
		// percent, e.g. 17 becomes 15.3.
		if (ES2.Exists(GamePublic.sceneObjectFile + "?tag=unlockPower" + GamePublic.current_city + "type" + 4)) {
			intervalCut = 0.1f;
		}
		if (GamePublic.current_city == 1) {
			timeLeft = 20.0f - n;
		} else if (GamePublic.current_city == 2) {
			timeForCityTwo();
		} else if (GamePublic.current_city == 3) {
			timeForCityThree();
		} else if (GamePublic.current_city == 4) {
			timeLeft = 4.5f;
		} else if (GamePublic.current_city == 5) {
			timeLeft = 4.25f;
		} else if (GamePublic.current_city == 6) {
			timeForCitySix();
		} else if (GamePublic.current_city >= 7) {
			timeForCitySeven();
		} else if (GamePublic.current_level >= 0 && GamePublic.current_level < 3 && GamePublic.current_city != 1) {
			timeLeft = 12.0f;
		} else if (GamePublic.current_level >= 4 && GamePublic.current_level <= 6 && GamePublic.current_city != 1) {
			timeLeft = 11.0f;
		} else if (GamePublic.current_level >= 7 && GamePublic.current_level < 10 && GamePublic.current_city != 1) {
			timeLeft = 10.0f;
		} else {
			timeLeft = GamePublic.time_add_newPerson;
		}
		timeLeft = timeLeft - (timeLeft * intervalCut);
	}
	
	/// <summary>
	/// Runs from Update once the countdown expires. It sets the next interval before spawning and
	/// uses the same city branches as Start, except that city 1 goes through detailTimeToAddPerson.
	/// </summary>
	void addPerson () {
		if (GamePublic.current_level == 0) {
			n =  0;
		} else if (GamePublic.current_level == 1) {
			n = 3;
		} else if (GamePublic.current_level == 2) {
			n = 6;	
		} else if (GamePublic.current_level == 3) {
			n = 8;
		} else if (GamePublic.current_level == 4) {
			n = 9;
		} else if (GamePublic.current_level == 5) {
			n = 9;
		} else if (GamePublic.current_level == 6) {
			n = 10;
		} else if (GamePublic.current_level == 7) {
			n = 11;
		} else if (GamePublic.current_level == 8) {
			n = 12;
		} else if (GamePublic.current_level == 9) {
			n = 13;
		}
		float intervalCut = 0f;
		if (ES2.Exists(GamePublic.sceneObjectFile + "?tag=unlockPower" + GamePublic.current_city + "type" + 4)) {
			intervalCut = 0.1f;
		}
		if (GamePublic.current_city == 1) {
			detailTimeToAddPerson();
		} else if (GamePublic.current_city == 2) {
			timeForCityTwo();
		} else if (GamePublic.current_city == 3) {
			timeForCityThree();
		} else if (GamePublic.current_city == 4) {
			timeLeft = 4.5f;
		} else if (GamePublic.current_city == 5) {
			timeLeft = 4.25f;
		} else if (GamePublic.current_city == 6) {
			timeForCitySix();
		} else if (GamePublic.current_city >= 7) {
			timeForCitySeven();
		} else if (GamePublic.current_level >= 0 && GamePublic.current_level < 3 && GamePublic.current_city != 1) {
			timeLeft = 12.0f;
		} else if (GamePublic.current_level >= 4 && GamePublic.current_level <= 6 && GamePublic.current_city != 1) {
			timeLeft = 11.0f;
		} else if (GamePublic.current_level >= 7 && GamePublic.current_level < 10 && GamePublic.current_city != 1) {
			timeLeft = 10.0f;
		} else {
			timeLeft = GamePublic.time_add_newPerson;
		}
		
		timeLeft = timeLeft - (timeLeft*intervalCut);
		gameObject.GetComponent<PlayGameController>().addPersonRandom(0);
		// Once the fourth person exists on level 0 of city 1, the component removes itself from
		// the object, so no more timed spawns follow.
		if (PlayGameController.totalPerson == 4 && GamePublic.current_level == 0 && GamePublic.current_city == 1) {
			Destroy(gameObject.GetComponent<AddPersonController>());
		}
	}
	
	void Update () {
		if(GamePublic.currentState == GamePublic.GameState.GameRunning) {
			if (!PlayGameController.isHelp) {
				// Time only elapses while the game is running and help is not shown, so pausing or
				// opening help freezes the countdown.
				timeLeft -= Time.deltaTime;
				if(timeLeft <= 0) {
					addPerson();
				}
			}	
		}
	}
}
