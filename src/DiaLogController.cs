/*
 * Fills shop price and currency labels from the in-app purchase manager's product list, shows or
 * hides tutorial help overlays according to global flags and a saved marker, and switches a
 * running game to paused while the dialog is open. The close methods set the game back to running,
 * move the tutorial on, save the shop-help marker and log a Facebook analytics event at most once,
 * and then destroy the dialog object. buyCoins starts a purchase using the clicked button's object
 * name as the product id. Help progress and game state are shared through static fields on
 * GamePublic and PlayGameController.
 */
using UnityEngine;

public class DiaLogController : MonoBehaviour
{
	/// <summary>
	/// Optional help overlays; every use checks them through Unity's object truth test, which is
	/// false when the field is unassigned or the object is destroyed.
	/// </summary>
	public GameObject shopCoinHelp;
	public GameObject shopGemsHelp;
	public GameObject missionHelpInfo;
	private const string SKU = "sku";
	public System.Collections.Generic.List<UM_InAppProduct> productIAP;
	/// <summary>
	/// Each price label is matched to a product by its parent object's name, not by its place in
	/// this list.
	/// </summary>
	public System.Collections.Generic.List<UILabel> coinsInApps = new System.Collections.Generic.List<UILabel>();
	/// <summary>
	/// Every label here gets the currency code of product 0, so all prices are assumed to share one
	/// currency.
	/// </summary>
	public System.Collections.Generic.List<UILabel> currency = new System.Collections.Generic.List<UILabel>();
	/// <summary>
	/// Replaced with a new dictionary before each analytics event, so no keys carry over from an
	/// earlier event.
	/// </summary>
	private System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();

	void Start()
	{
		// Iterate through currency list and assign Singleton text to UILabel.text
		foreach (UILabel label in currency)
		{
			// InAppProducts must hold at least one product when this runs, or the index throws.
			label.text = SA_Singleton<UM_InAppPurchaseManager>.instance.InAppProducts[0].CurrencyCode;
		}
	  
		// Iterate through coinsInApps list and assign Singleton prices to UILabel.text
		foreach (UILabel label in coinsInApps)
		{
			// The name sets the product index: gems20→0, pack1→1, gems40→2, gems100→3, gems250→4,
			// pack2→5, coins2000→6, coins4000→7, coins10000→8, coins25000→9. The product list
			// order must match this, and a label with any other parent name keeps its text.
			if( label.gameObject.transform.parent.name == "gems20")
			{
				label.text = SA_Singleton<UM_InAppPurchaseManager>.instance.InAppProducts[0].LocalizedPrice;
			}
			else
				if( label.gameObject.transform.parent.name == "pack1")
			{
				label.text = SA_Singleton<UM_InAppPurchaseManager>.instance.InAppProducts[1].LocalizedPrice;
			}
			else
					if( label.gameObject.transform.parent.name == "gems40")
			{
				label.text = SA_Singleton<UM_InAppPurchaseManager>.instance.InAppProducts[2].LocalizedPrice;
			}
			else
						if( label.gameObject.transform.parent.name == "gems100")
			{
				label.text = SA_Singleton<UM_InAppPurchaseManager>.instance.InAppProducts[3].LocalizedPrice;
			}
			else
							if( label.gameObject.transform.parent.name == "gems250")
			{
				label.text = SA_Singleton<UM_InAppPurchaseManager>.instance.InAppProducts[4].LocalizedPrice;
			}
			else
								if( label.gameObject.transform.parent.name == "pack2")
			{
				label.text = SA_Singleton<UM_InAppPurchaseManager>.instance.InAppProducts[5].LocalizedPrice;
			}	
			else
									if( label.gameObject.transform.parent.name == "coins2000")
			{
				label.text = SA_Singleton<UM_InAppPurchaseManager>.instance.InAppProducts[6].LocalizedPrice;
			}
			else
										if( label.gameObject.transform.parent.name == "coins4000")
			{
				label.text = SA_Singleton<UM_InAppPurchaseManager>.instance.InAppProducts[7].LocalizedPrice;
			}
			else
										if( label.gameObject.transform.parent.name == "coins10000")
			{
				label.text = SA_Singleton<UM_InAppPurchaseManager>.instance.InAppProducts[8].LocalizedPrice;
			}
			else
										if( label.gameObject.transform.parent.name == "coins25000")
			{
				label.text = SA_Singleton<UM_InAppPurchaseManager>.instance.InAppProducts[9].LocalizedPrice;
			}
		}

		// check if shop is help in action
		if(GamePublic.isShopHelp)
		{
			if (shopCoinHelp || shopGemsHelp)
			{
				// The marker is saved by the close methods, so the overlays show on every opening
				// until the dialog is first closed while shop help is active.
				if(!GamePublic.isSaveSomething("done_show_shop2_help"))
				{
					if(shopCoinHelp)
						shopCoinHelp.SetActive(true);
					if(shopGemsHelp)
						shopGemsHelp.SetActive(true);
				}
				else
				{
					if(shopCoinHelp)
						shopCoinHelp.SetActive(false);
					if(shopGemsHelp)
						shopGemsHelp.SetActive(false);
				}
			}
		}
		else
		{
			if(shopCoinHelp)
				shopCoinHelp.SetActive(false);
			if(shopGemsHelp)
				shopGemsHelp.SetActive(false);
		}
	
		if(!PlayGameController.isHelp)
		{
			if(missionHelpInfo ) missionHelpInfo.SetActive(false);
		}
		else
		{
			// Needs an active scene object named exactly PlayGameController.
			PlayGameController playGame = GameObject.Find("PlayGameController").gameObject.GetComponent<PlayGameController>();
			playGame.stepsHelpArrayDayTwo[0].SetActive(false);
		}

		// check the game state
		if(GamePublic.currentState == GamePublic.GameState.GameRunning)
			GamePublic.currentState = GamePublic.GameState.GamePause;
	}

	/// <summary>
	/// Close button handler. It saves the shop-help marker only on the first close, resumes the
	/// game and plays a click sound.
	/// </summary>
	public void closeDialog()
	{
		if( GamePublic.isShopHelp)
		{
			if(!GamePublic.isSaveSomething("done_show_shop2_help"))
			{
				WorldSceneController worldSceneController = GameObject.Find("WorldSceneController").gameObject.GetComponent<WorldSceneController>();
				worldSceneController.shopTutorial2.SetActive(true);
				// Saving the marker here stops this branch from running again and keeps the
				// analytics event from being logged twice.
				GamePublic.saveSomething("done_show_shop2_help");
				
				parameters = new System.Collections.Generic.Dictionary<string, object>();
				parameters["Day_7_tutorial"] = Constants.CURRENT_DAY_UNLOCKED;
				Facebook.Unity.FB.LogAppEvent("Day7Tutorial",7,parameters);
				
				// If the gems overlay exists, shopTutorial2 is hidden straight after being shown
				// and worldTutorial5 is shown in its place.
				if(shopGemsHelp)
				{
					worldSceneController.shopTutorial2.SetActive(false);
					worldSceneController.worldTutorial5.SetActive(true);
				}
			}
			
		}
		
		// Check state of the game before change
		if(PlayGameController.isHelp)
		{
			// paused game turns to unpaused
			if(GamePublic.currentState == GamePublic.GameState.GamePause)
				GamePublic.currentState = GamePublic.GameState.GameRunning;
			
			PlayGameController playGame = GameObject.Find("PlayGameController").gameObject.GetComponent<PlayGameController>();
			
			// nextHelpDay2 is cleared after use, so the day-two help moves forward only once, and
			// only on level 1.
			if(GamePublic.nextHelpDay2 && GamePublic.current_level == 1)
			{
				playGame.nextHelpDayTwo();
				GamePublic.nextHelpDay2 = false;
			}
			
			if(missionHelpInfo) missionHelpInfo.SetActive(false);
		}
		GamePublic.soundClick();
		// Set whatever the state was, so closing always leaves the game running.
		GamePublic.currentState = GamePublic.GameState.GameRunning;	
		// Unity destroys the object at the end of the frame, after the steps above have run.
		Destroy(gameObject);
	}

	/// <summary>
	/// Works like closeDialog but plays the gem-collect sound instead of the click sound. It also
	/// moves the day-two help forward whenever help is on, without checking nextHelpDay2 or the
	/// level.
	/// </summary>
	public void closeDialogMissionCollect()
	{
		GamePublic.msSingleton.soundGemsCollect();	
		if( GamePublic.isShopHelp)
		{
			if(!GamePublic.isSaveSomething("done_show_shop2_help"))
			{
				WorldSceneController worldSceneController = GameObject.Find("WorldSceneController").gameObject.GetComponent<WorldSceneController>();
				worldSceneController.shopTutorial2.SetActive(true);
				GamePublic.saveSomething("done_show_shop2_help");
				
				parameters = new System.Collections.Generic.Dictionary<string, object>();
				parameters["Day_7_tutorial"] = Constants.CURRENT_DAY_UNLOCKED;
				Facebook.Unity.FB.LogAppEvent("Day7Tutorial",7,parameters);
				
				if(shopGemsHelp)
				{
					worldSceneController.shopTutorial2.SetActive(false);
					worldSceneController.worldTutorial5.SetActive(true);
				}
			}
			
		}
		
		// Check state of the game before change
		if(PlayGameController.isHelp)
		{
			// paused game turns to unpaused
			if(GamePublic.currentState == GamePublic.GameState.GamePause)
				GamePublic.currentState = GamePublic.GameState.GameRunning;

			PlayGameController playGame = GameObject.Find("PlayGameController").gameObject.GetComponent<PlayGameController>();
			playGame.nextHelpDayTwo();
			
			if(missionHelpInfo) missionHelpInfo.SetActive(false);
		}
		
		GamePublic.currentState = GamePublic.GameState.GameRunning;	
		Destroy(gameObject);
	}

	/// <summary>
	/// Does not touch the game state, so a pause set in Start is still in place after this dialog
	/// closes.
	/// </summary>
	public void closeDialogNewUnlockFood()
	{
		GamePublic.soundClick();
		Destroy(gameObject);
	}
	
	public void BuyStarted ()
	{
		GamePublic.soundClick();
	}
	
	public void buyCoins()
	{
		GamePublic.soundClick();
		
		// Get name of game object clicked
		string _selected = UIButton.current.name;

		// Call to purchase the game object clicked on
		SA_Singleton<UM_InAppPurchaseManager>.instance.Purchase(_selected);


		Debug.Log(_selected);
	}
	
	void Update()
	{
	}
	
}
