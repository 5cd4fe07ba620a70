/*
 * Confirmation popup for spending coins or gems on power-ups and upgrades. showConfirmtionPopup
 * pauses the game and creates a popup from a Resources prefab, filled according to the name of the
 * clicked button. BuyItemUpgrade charges the currency chosen in GamePublic, saves the next upgrade
 * level and refreshes the power panel. If the balance is short, it opens the coin or gem shop
 * instead. Every purchase attempt ends in closePopup, which resumes play or advances the help
 * flow.
 */
using System.Collections.Generic;
using UnityEngine;

public class ConfirmPopupControler : MonoBehaviour {

	public UILabel title;
	public UILabel price;
	public UITexture TitleTexture;
	public GameObject iconCoin;
	public GameObject iconGem;
	private GameObject PowerPanel;
	/// <summary>
	/// Set in Start only if an object named "PowerPanel(Clone)" exists then. BuyItemUpgrade calls
	/// it after any successful purchase.
	/// </summary>
	private PowerManager power;
	// Use this for initialization
	void Start () {
		PowerPanel = GameObject.Find ("PowerPanel(Clone)");
		if (PowerPanel != null) {
			power = PowerPanel.GetComponent<PowerManager> ();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	


	public void closePopup()
	{
		GamePublic.soundClick ();
		if (GameObject.Find ("PlayGameController") != null) {
			PlayGameController pl = GameObject.Find ("PlayGameController").GetComponent<PlayGameController> ();
			
			// While help is running, closing advances the help step and does not resume. Resume
			// happens only from the pause state that showConfirmtionPopup sets.
			if (PlayGameController.isHelp) {
				pl.nextHelpDayFour();
			}
			else if (GamePublic.currentState == GamePublic.GameState.GamePause) {
				pl.GameResume ();
			}
		}
		Destroy (gameObject);
	}

	private static Dictionary<string, int> fe; 

	public void showConfirmtionPopup(GameObject btnClicked)
	{
		GamePublic.currentState = GamePublic.GameState.GamePause;
		GameObject popup = Instantiate (Resources.Load ("Prefab/ConfirmPopupGameplay"), Vector3.one, Quaternion.identity) as GameObject;
		// The prefab must have children named LabelName, LabelPrice and TitleTexture.
		UILabel title = popup.transform.FindChild ("LabelName").gameObject.GetComponent<UILabel> ();
		UILabel price = popup.transform.FindChild ("LabelPrice").gameObject.GetComponent<UILabel> ();
		UITexture titleTexture = popup.transform.FindChild ("TitleTexture").gameObject.GetComponent<UITexture> ();
		// Other button names keep the prefab's defaults. The price text is only shown; the amount
		// charged comes from GamePublic.upgradeItem.
		switch (btnClicked.transform.name) {
		case "BtnFreeeze":
			title.text = "Freeze clients patience for 5 secs.";
			titleTexture.mainTexture = Resources.Load<Texture> ("Bigupdate/Lable_1");
			price.text = "1";
			break;
		case "BtnRestock":
			title.text = "Restock all your food ingredients.";
			titleTexture.mainTexture = Resources.Load<Texture> ("Bigupdate/Lable_2");
			price.text = "2";
			break;
		case "FastMaker":
			title.text = "Sever all of client instantly.";
			titleTexture.mainTexture = Resources.Load<Texture> ("Bigupdate/Lable_3");
			price.text = "3";
			break;
		}
			

		GameObject panel = GameObject.Find ("Panel");
		popup.transform.parent = panel.transform;

		// Scale and position are set after parenting, so they are relative to the panel.
		popup.transform.localScale = new Vector3 (1, 1, 1);
		popup.transform.localPosition = (Vector3.one);


		popup.SetActive (true);


	}
	public void BuyItemUpgrade()
	{
		AudioClip buttonclick = Resources.Load ("Sound/click", typeof(AudioClip)) as AudioClip;

		NGUITools.PlaySound (buttonclick);
		// "c" pays with coins; any other value pays with gems.
		if(GamePublic.typeMoney == "c")
		{

			// For example, with 100 coins and a cost of 150, the coin shop opens and nothing is
			// saved.
			if(GamePublic.getCoins() >= GamePublic.upgradeItem)
			{
				AudioClip audioClip = (AudioClip)(Resources.Load("Sound/coin_purchase_upgrade", typeof(AudioClip)));
				NGUITools.PlaySound(audioClip);
				GamePublic.addCoins(-GamePublic.upgradeItem);

				// With type 2 at level 3, this stores 4 under the tag "currentupdatelv2".
				ES2.Save<int>(GamePublic.cityUpgradeItem + 1, GamePublic.sceneObjectFile + "?tag=currentupdatelv" + GamePublic.typeUpgradeItem);

				upgradeManager.buyItem();
				power.checkCanBuy(GamePublic.typeUpgradeItem);
				power.checkPriceGems(GamePublic.typeUpgradeItem);
			}
			else
			{
				GamePublic.openCoinPanel();
			}
		}
		else
		{
			if(GamePublic.getGems() >= GamePublic.upgradeItem)
			{
				AudioClip audioClip = (AudioClip)(Resources.Load("Sound/coin_purchase_upgrade", typeof(AudioClip)));
				NGUITools.PlaySound(audioClip);
				GamePublic.addGems(-GamePublic.upgradeItem);
				
				ES2.Save<int>(GamePublic.cityUpgradeItem + 1, GamePublic.sceneObjectFile + "?tag=currentupdatelv" + GamePublic.typeUpgradeItem);
				
				upgradeManager.buyItem();
				power.checkCanBuy(GamePublic.typeUpgradeItem);
				power.checkPriceGems(GamePublic.typeUpgradeItem);
			}
			else
			{
				GamePublic.openGemPanel();
			}
		}
		// This runs in both the paid and the short branches.
		closePopup();
	}

}
