/*
 * Builds the mission list screen by making one cell from missionCellPrefab for each mission from
 * Constants.getListMission. Each cell gets its text, a clamped progress ratio and slider, and a
 * visible reward, collect button or complete icon chosen from isCollect and isComplete. Each cell
 * is named after its mission id, and click handlers parse that name back to index
 * listMissionObject at id-1. Collecting opens a popup whose Collect button marks the mission
 * complete and starts the delay coroutine. That coroutine saves the new coin or gem total and then
 * counts the displayed value up one unit at a time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;

public class Mission : MonoBehaviour {

	public GameObject stageGrid;
	public GameObject scrollbar;
	public UILabel totalMissionDone;
	public float valueScrollBar;
	Dictionary<string, object> parameters = new Dictionary<string, object>();

	/// <summary>
	/// Looked up again by collectCoinsGems before each delay coroutine starts; the coroutine uses
	/// it to refresh the displayed coin or gem count.
	/// </summary>
	BuyContainerManager buyContainer;
	GameObject buyObj;

	List<MissionObject> listMissionObject;

	float valueOfProcessBar;

	float numberMissionComplete=0;

	public GameObject missionComplete;

	public GameObject missionCellPrefab;

	public UIAtlas commomAtlas;

	void Start () {
		Debug.Log ("COLECT++++++++++++++++++++++++++++++");
		listMissionObject = Constants.getListMission();
		// Reset so the loop below recounts every mission whose isCollect flag is set.
		GamePublic.numberMissionDone = 0;
		foreach(MissionObject mission in listMissionObject){
		
			Debug.Log("Mission complete:"+mission.id+":"+GamePublic.isMissionIndexCompleted(mission.id));

			// Each FindChild name below must exist in the prefab, or the following .gameObject
			// access throws.
			GameObject cellItem = (GameObject) Instantiate(missionCellPrefab, Vector3.one, Quaternion.identity);
			GameObject nameOfMissionLabelObject = cellItem.transform.FindChild("name").gameObject;
			GameObject desMissionLabelObject = cellItem.transform.FindChild("Description").gameObject;
			GameObject numberCoinLabelObject = cellItem.transform.FindChild("NumberCoin").gameObject;

			GameObject iconCoinLabelObject = cellItem.transform.FindChild("CoinIcon").gameObject;
			GameObject iconcompleteObject = cellItem.transform.FindChild("completeIcon").gameObject;

			GameObject collectBtnObject = cellItem.transform.FindChild("CollectBtn").gameObject;

			GameObject processBarObject = cellItem.transform.FindChild("ProgessMission").gameObject;
			GameObject rationLabelObject = cellItem.transform.FindChild("Ration").gameObject;

			UILabel nameOfMissionLabel = nameOfMissionLabelObject.GetComponent<UILabel>();
			UILabel desMissionLabel = desMissionLabelObject.GetComponent<UILabel>();
			UILabel numberCoinLabel = numberCoinLabelObject.GetComponent<UILabel>();

			UITexture iconCoinLabel = iconCoinLabelObject.GetComponent<UITexture>();
			UITexture iconCompleteLabel = iconcompleteObject.GetComponent<UITexture>();

			UIButton collectBtn = collectBtnObject.GetComponent<UIButton>();

			UILabel rationLabel = rationLabelObject.GetComponent<UILabel>();

			// Picks the counter that drives this mission's progress; ids not listed in these
			// branches fall back to Constants.getMissionProgress.
			if(mission.id == Constants.TAG_MISSION_1 || mission.id == Constants.TAG_MISSION_2 || mission.id == Constants.TAG_MISSION_3 || mission.id == Constants.TAG_MISSION_4){
				valueOfProcessBar = GamePublic.getObjectMission(Constants.TAG_NUMBER_CUSTOMER_GET_SERVED);
				
			}else if(mission.id == Constants.TAG_MISSION_5 || mission.id == Constants.TAG_MISSION_6){
				valueOfProcessBar = GamePublic.getObjectMission(Constants.TAG_NUMBER_DRINK_GET_SALED);
								
			}else if(mission.id == Constants.TAG_MISSION_7 || mission.id == Constants.TAG_MISSION_8 || mission.id == Constants.TAG_MISSION_9){
				valueOfProcessBar = GamePublic.getObjectMission(Constants.TAG_NUMBER_SANDWICH_SOLD);
				
			}else if(mission.id == Constants.TAG_MISSION_10){
				valueOfProcessBar = GamePublic.getTotalMoneyEarn();
				
			}else if(mission.id == Constants.TAG_MISSION_11){
				valueOfProcessBar = GamePublic.getTotalTip();
				
			}else if(mission.id == Constants.TAG_MISSION_14){
				valueOfProcessBar = GamePublic.getObjectMission(Constants.TAG_NUMBER_CHARACTER_LOSE);
				
			}else if(mission.id == Constants.TAG_MISSION_19){
				valueOfProcessBar = GamePublic.getObjectMission(Constants.TAG_NUMBER_PLATE_GET_THROW);
				
			}else if(mission.id == Constants.TAG_MISSION_12){
				valueOfProcessBar = GamePublic.getObjectMission(Constants.TAG_NUMBER_DAY_3_STARS_LEVEL1);
				
			}else{
				valueOfProcessBar = Constants.getMissionProgress(mission.id);
			}
			// Clamps overshoot, so 7 customers served against a max of 5 shows "5/5" and a full
			// slider.
			if(valueOfProcessBar >= mission.max){
				valueOfProcessBar = mission.max;
			}
			
			rationLabel.text = valueOfProcessBar +"/"+ mission.max +"";
			processBarObject.GetComponent<UISlider>().value = valueOfProcessBar/mission.max;

			// The captured cell objects are declared inside the loop, so each handler updates only
			// its own cell; the index comes from the parent's name, which is set to the mission id
			// below.
			collectBtn.onClick.Add(new EventDelegate(() =>{

				int i = int.Parse(UIButton.current.gameObject.transform.parent.name);
				
				showDoneMissions(listMissionObject[i-1], i,iconCoinLabelObject,numberCoinLabelObject,collectBtnObject,iconcompleteObject);
			}));

			nameOfMissionLabel.text = mission.nameMisstion;
			desMissionLabel.text = mission.desMission;
			numberCoinLabel.text =mission.numberCoinReward;
			// isCollect without isComplete means the reward is ready, so the collect button is
			// shown; with isComplete it was already taken, so only the complete icon remains.
			if(mission.isCollect){
				GamePublic.numberMissionDone++;
				if(mission.isComplete){
					numberMissionComplete = numberMissionComplete + 1;
					iconCoinLabelObject.SetActive(false);
					numberCoinLabelObject.SetActive(false);
					collectBtnObject.SetActive(false);
					iconcompleteObject.SetActive(true);
				}else{
					iconCoinLabelObject.SetActive(true);
					numberCoinLabelObject.SetActive(true);
					collectBtnObject.SetActive(true);
					iconcompleteObject.SetActive(false);
					if(mission.isCoin){
						iconCoinLabel.mainTexture = Resources.Load("Bigupdate/coins") as Texture;
					}else{
						iconCoinLabel.mainTexture = Resources.Load("Bigupdate/gem") as Texture;
					}
				}
			}else{
				iconCoinLabelObject.SetActive(true);
				numberCoinLabelObject.SetActive(true);
				iconcompleteObject.SetActive(false);
				collectBtnObject.SetActive(false);
				if(mission.isCoin){
					iconCoinLabel.mainTexture = Resources.Load("Bigupdate/coins") as Texture;
				}else{
					iconCoinLabel.mainTexture = Resources.Load("Bigupdate/gem") as Texture;
				}
			}
			cellItem.transform.parent = stageGrid.transform;
			cellItem.transform.localScale = Vector3.one;
			cellItem.transform.localPosition = Vector3.zero;
			// The click handlers parse this name as the mission id, so it must stay numeric and
			// 1-based to match list order.
			cellItem.name = mission.id+"";
		}
		if(totalMissionDone !=null){
			totalMissionDone.text = GamePublic.numberMissionDone + "/"+listMissionObject.Count;
		}
		
		UIGrid grid = stageGrid.GetComponent<UIGrid>();
		grid.Reposition();
		// Subscribed after the Reposition call, so onRepositionFinish restores the scrollbar to
		// valueScrollBar on later repositions.
		grid.onReposition+= this.onRepositionFinish;
	}

	/// <summary>
	/// Logs the mission to analytics and then runs the same completion steps as the popup's Collect
	/// button.
	/// </summary>
	public void clickCollectPopUp(MissionObject mission,int idOfMission, GameObject iconCoinLabelObject, GameObject numberCoinLabelObject,GameObject collectBtnObject,GameObject iconcompleteObject){

		parameters = new Dictionary<string, object>();
		// Balances are read before the reward is added, so the event records the totals before
		// collecting.
		parameters["coins"] = GamePublic.getCoins();
		parameters["gems"] = GamePublic.getGems();
		parameters["MissionName"] = mission.nameMisstion;

		FB.LogAppEvent ("MissionCompleted", (float)mission.id, parameters);

		GamePublic.missionGetComplete(idOfMission, true);
		// The counter drops by one because this mission has now been collected.
		GamePublic.addObjectMission(Constants.TAG_NUMBER_TOTAL_MISSION_COLLECT,-1);

		collectCoinsGems(listMissionObject[idOfMission-1]);

		Debug.Log("clickkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkINDEXXX:"+numberMissionComplete);
		
		iconCoinLabelObject.SetActive(false);
		numberCoinLabelObject.SetActive(false);
		collectBtnObject.SetActive(false);
		iconcompleteObject.SetActive(true);
	}

	void onRepositionFinish(){
		scrollbar.GetComponent<UIScrollBar>().value = valueScrollBar;
	}

	/// <summary>
	/// Opens the reward popup; nothing is granted until its Collect button is pressed.
	/// </summary>
	void showDoneMissions(MissionObject mission,int idOfMission, GameObject iconCoinLabelObject, GameObject numberCoinLabelObject,GameObject collectBtnObject,GameObject iconcompleteObject){
		// Stays false while the popup is open and is set back to true when Collect is pressed.
		GamePublic.command_update_mission = false;
		GameObject DoneMission = (GameObject) Instantiate(missionComplete, Vector3.one, Quaternion.identity);
		// The popup is parented under the first object named "Panel"; if none exists, the next
		// line throws.
		GameObject panel = GameObject.Find("Panel");
		DoneMission.transform.parent = panel.transform;
		DoneMission.transform.localScale = new Vector3(0.9f,0.9f,0.9f);
		DoneMission.transform.localPosition = Vector3.one;

		if(mission.isCoin){
			DoneMission.transform.FindChild("coins").GetComponent<UITexture>().mainTexture = Resources.Load("Bigupdate/tabfood/coins") as Texture;
		}else{
			DoneMission.transform.FindChild("coins").GetComponent<UITexture>().mainTexture = Resources.Load("Bigupdate/tabfood/gem") as Texture;
		}
		DoneMission.transform.FindChild("reward").GetComponent<UILabel>().text = mission.numberCoinReward;
		// Marks the mission complete, grants the reward, switches the cell to its completed look,
		// and hides the popup without destroying it.
		DoneMission.transform.FindChild("Collect").GetComponent<UIButton>().onClick.Add(new EventDelegate(() =>{
			GamePublic.command_update_mission = true; 
			GamePublic.missionGetComplete(idOfMission, true);
			GamePublic.addObjectMission(Constants.TAG_NUMBER_TOTAL_MISSION_COLLECT,-1);

			collectCoinsGems(listMissionObject[idOfMission-1]);
			
			iconCoinLabelObject.SetActive(false);
			numberCoinLabelObject.SetActive(false);
			collectBtnObject.SetActive(false);
			iconcompleteObject.SetActive(true);
			DoneMission.SetActive(false);
		}));

		DoneMission.SetActive(true);
	}

	/// <summary>
	/// Fetches the buy container and starts the count-up; numberCoinReward must be integer text, or
	/// int.Parse throws a FormatException.
	/// </summary>
	public void collectCoinsGems(MissionObject mission){
	
		Debug.Log("IDMISSIONNNNNNNNNNNNNNNNNNNNNNNNNN:"+mission.id);
		Debug.Log("COINNNNNNNNN:"+mission.numberCoinReward);
		Debug.Log("IS COINNNNNNNNNNNNNNN:"+ mission.isCoin);

		buyObj = GameObject.FindGameObjectWithTag("BuyContainer");
		buyContainer = buyObj.GetComponent<BuyContainerManager>();

		// Because the coroutine runs on this component, destroying it through closeMission halts
		// the count-up, but the total has already been saved by then.
		StartCoroutine(delay(int.Parse(mission.numberCoinReward),mission.isCoin));
	}

	public void closeMission(){
		Destroy (this.gameObject);
	}

	/// <summary>
	/// Marks the mission named by the button's parent as complete without granting any reward.
	/// </summary>
	public void collectBtn(){
		GamePublic.missionGetComplete(int.Parse(UIButton.current.gameObject.transform.parent.name), true);

		Debug.Log("clickkkkkkkkkkkkkkkkkkkkkkkkkkkkkkk:"+UIButton.current.gameObject.transform.parent.name);
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Saves the final total first and only then animates the display, so an interrupted animation
	/// cannot lose the reward.
	/// </summary>
	IEnumerator delay(long coinsGem, bool isCoin){

		Debug.Log("COINS HAY GEM DAYYYYY:"+isCoin);
		
		if(isCoin){
			Debug.Log("ADD COINS-----------------------------");
			long totalMoney = GamePublic.getCoins();
		
			float timeDelay = 0.0f;

			if(totalMoney <= 100){
				 timeDelay = 0.00001f;
			}else{
				timeDelay = 0;
			}
			// Saves the old balance plus the reward; for example, 80 coins plus 50 saves 130,
			// while the display then counts 81 through 130.
			ES2.Save<long>(totalMoney+coinsGem, GamePublic.sceneObjectFile+"?tag=totalMoney"+GamePublic.selectProfile);

			for(long i =1; i<=coinsGem;i++){
				totalMoney++;
				buyContainer.updateCoins1(totalMoney);
				// Only the first 100 increments wait, so for a reward of 250 the remaining 150
				// updates happen without pausing.
				if(i<=100){
					yield return new WaitForSeconds (timeDelay);
				}
				
			}

		}else{
			Debug.Log("ADD GEMS-----------------------------");
			long totalGems = GamePublic.getGems();
		
			ES2.Save<long>(totalGems+coinsGem, GamePublic.sceneObjectFile+"?tag=totalGem"+GamePublic.selectProfile);
			// Every gem step waits 0.01 seconds, so 50 gems take at least half a second to count
			// up.
			for(long i =1; i<=coinsGem;i++){
				totalGems++;
				buyContainer.updateGem1(totalGems);
				yield return new WaitForSeconds (0.01f);
			}
		}
		yield return new WaitForSeconds (0);
	}

}
