using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;
using System;
using Facebook.Unity;

public class CoinPanelManager : MonoBehaviour {

	private PlayGameController playgameController;

	private StartedPackController StartedPackController;

	public static bool click_restore = false;
	
	[Header("Prefab/Mission5")]
	public GameObject mission5;

	[Header("Prefab/CoinPanel")]
	public GameObject coinPanel;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void restoreIAP() {
		click_restore = true;
		#if UNITY_IOS
		if( SA_Singleton<UM_InAppPurchaseManager>.instance.IsProductPurchased("startpacker")){
			GamePublic.addCoins(GamePublic.numCoinsPackiOS);
			
			GamePublic.addGems(GamePublic.numGemsPackiOS);
			
			GamePublic.saveRemoveAds();
			Debug.Log("iOS run ? " + SA_Singleton<UM_InAppPurchaseManager>.instance.IsProductPurchased("startpacker"));
		}
		#else
		if( SA_Singleton<UM_InAppPurchaseManager>.instance.IsProductPurchased("startpacker")){
			GamePublic.addCoins(2500);
			
			GamePublic.addGems(25);
			
			GamePublic.saveRemoveAds();
			Debug.Log("restore android run ? " + SA_Singleton<UM_InAppPurchaseManager>.instance.IsProductPurchased("startpacker"));
		}
		#endif
	}

	public void showMission(){
		if(SceneManager.GetActiveScene ().name.Equals("GamePlay")){
			playgameController = GameObject.Find("PlayGameController").gameObject.GetComponent<PlayGameController> ();	
		}
		
		if(playgameController != null){
			playgameController.GamePause();
		}
		GameObject missionPanel = (GameObject)Instantiate (mission5, Vector3.zero, Quaternion.identity);
		GameObject panel = GameObject.Find ("UI Root/Camera/Panel");
		missionPanel.transform.parent = panel.transform;
		missionPanel.SetActive (true);
		missionPanel.transform.localScale = new Vector3 (0.9f, 0.9f, 1f);
		missionPanel.transform.localPosition = new Vector2(-5f,-35f);
		LeanTween.scale (missionPanel, new Vector3 (0.85f, 0.85f, 1f), 0.4f).setEase (LeanTweenType.easeInBack).setOnComplete (() => {
			LeanTween.scale (missionPanel, new Vector3 (0.9f, 0.9f, 1f), 0.3f).setEase (LeanTweenType.easeOutBack).setOnComplete (() => {
			
			});
		});
	}

	public void showCoin(){
		if(!PlayerPrefs.HasKey("OpenShop")){
			PlayerPrefs.SetInt("OpenShop", 1);
		} else{
			int countOpenShop = PlayerPrefs.GetInt("OpenShop");
			countOpenShop++;
			PlayerPrefs.SetInt("OpenShop", countOpenShop);
		}
		
		if (GamePublic.isShopHelp){
			
			WorldSceneController worldScript = GameObject.Find("WorldSceneController").gameObject.GetComponent<WorldSceneController>();
			worldScript.shopTutorial1.SetActive(false);
			GamePublic.saveSomething("done_show_shop1_help");
		}
		
		var parameters = new Dictionary<string, object>();
		
		parameters["coins"] = GamePublic.getCoins();
		FB.LogAppEvent (
			"ShopScreen",
			PlayerPrefs.GetInt("OpenShop"),
			parameters
			);

		GameObject coinShop = (GameObject)Instantiate (coinPanel, Vector3.zero, Quaternion.identity);
		GameObject panel = GameObject.Find ("UI Root/Camera/Panel");
		coinShop.transform.parent = panel.transform;
		coinShop.SetActive (true);
		coinShop.transform.localScale = new Vector3 (0.9f, 0.9f, 1f);
		coinShop.transform.localPosition = new Vector2(-5f,-35f);

		#if UNITY_ANDROID || UNITY_IOS
		
		string eventName = "Add coins";
		
		var eventParameters = new Dictionary<string, object>();
		
		eventParameters.Add("potions", 1);
		
		Analytics.CustomEvent(eventName, eventParameters);

		#endif
		LeanTween.scale (coinShop, new Vector3 (0.85f, 0.85f, 1f), 0.3f).setEase (LeanTweenType.easeInBack).setOnComplete (() => {
			LeanTween.scale (coinShop, new Vector3 (0.9f, 0.9f, 1f), 0.3f).setEase (LeanTweenType.easeOutBack).setOnComplete (() => {

			});
		});
	}	

}
