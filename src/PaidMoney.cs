using UnityEngine;
using DG.Tweening;
using Facebook.Unity;
using System.Collections.Generic;

public class PaidMoney : MonoBehaviour {

	public int tagMoney;
	//flg ra khoi ban;
	public int characterPos;
	GameObject playGame;
	PlayGameController playController;
	Animator anim;

	bool hasPicked = false;

	//Them dieu kien pick tien mot lan
	bool isPickedUp = false;
	// Use this for initialization
	void Start () {
		anim = gameObject.transform.GetChild(0).GetComponent<Animator>();
		playGame = GameObject.Find ("PlayGameController");
		if (playGame) {
			playController = playGame.GetComponent<PlayGameController> ();
		}
	}
	
	// Update is called once per frame
	void Update () {
		// hasPicked ensures the automatic pickup runs once, even though the flag stays set on
		// later frames; isPickedUp, shared with the tap, stops either pickup taking a coin the other took.
		if (GamePublic.PICK_UP_MONEY_AFTER_2_SECOND && !hasPicked && !isPickedUp) {
			hasPicked = true;
			isPickedUp = true;
			// The controller is looked up again here rather than using playController from Start.
			PlayGameController controller = GameObject.Find ("PlayGameController").gameObject.GetComponent<PlayGameController> ();
			controller.RemovePaidMoney (characterPos, true);
			anim.SetTrigger("toaSang");
			// The coin flies to local (-220, 344) over 0.5 s, and coins are credited only when the
			// move completes.
			gameObject.transform.DOLocalMove(new Vector2(-220, 344),0.5f,false).OnPlay(coinsBayLen).OnComplete(this.destroyMoney);//destroy after 0.5s
		}	
	}
		
	void OnEnable(){

		// During the help tutorial taps are accepted only on level 3.
		if (!PlayGameController.isHelp) {
			EasyTouch.On_SimpleTap += On_SimpleTap;
		} else {
			if (GamePublic.current_level == 3) {
				EasyTouch.On_SimpleTap += On_SimpleTap;
			}
		}

	}

	void OnDisable(){
		
		UnsubscribeEvent ();
	}
	
	void OnDestroy(){
		
		UnsubscribeEvent ();
		
	}
	
	/// <summary>
	/// Called from both OnDisable and OnDestroy; removing a handler that is not subscribed has no
	/// effect, so calling it twice does no harm.
	/// </summary>
	void UnsubscribeEvent(){
		
		// Unsubscribe easy touch events
		EasyTouch.On_SimpleTap -= On_SimpleTap;
	}

	/// <summary>
	/// Converts the widget's world bounds to screen pixels so they can be compared with the tap
	/// position.
	/// </summary>
	Rect NGUIObjectToRect(GameObject go) {
		Camera ngCamera = NGUITools.FindCameraForLayer( go.layer );
		
		Bounds rectBounds = NGUIMath.CalculateAbsoluteWidgetBounds( go.transform );
		Vector3 min = ngCamera.WorldToScreenPoint( rectBounds.min );
		Vector3 max = ngCamera.WorldToScreenPoint( rectBounds.max );
		return new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
	}

	void On_SimpleTap( Gesture gesture )
	{
		
		// isPickedUp stops a second tap from crediting the same coin twice while it is still
		// flying.
		if (gesture.IsInRect (NGUIObjectToRect (this.gameObject), false) && !isPickedUp) {
			isPickedUp = true;
			NGUITools.PlaySound(playController.picUpCoin);
			playController.RemovePaidMoney (characterPos, true);
			anim.SetTrigger("toaSang");
			gameObject.transform.DOLocalMove(new Vector2(-220, 344),0.5f,false).OnPlay(coinsBayLen).OnComplete(this.destroyMoney);//destroy after 0.5s
		}
	}
	public void coinsBayLen(){
		anim.SetTrigger("bayLen");

	}
	/// <summary>
	/// Destroy waits 0.1 s, so the object lasts one short moment after the credit.
	/// </summary>
	public void destroyMoney(){
		playController.addCoinsInGame (tagMoney);
		Destroy (this.gameObject,0.1f);
	}
	public void startGameAfterHelpDayOne(){
		// Coins are credited before the help check, so they count whether or not the tutorial is
		// running.
		destroyMoney ();
		if (PlayGameController.isHelp) {
			PlayGameController.isHelp = false;
			NGUITools.PlaySound(playController.picUpCoin);
			playController.RemovePaidMoney (characterPos, true);
			Destroy(playController.helpObject);
			playController.startGame ();
			// The flag is saved before the event is sent; the value is the constant itself, not a
			// result.
			GamePublic.saveSomething(Constants.IS_COMPLETE_TUTORIAL_DAY_1);
			var tutParams = new Dictionary<string, object> ();
			tutParams ["day_1_tutorial"] = Constants.IS_COMPLETE_TUTORIAL_DAY_1;
			FB.LogAppEvent ("Day1Tutorial", 2, tutParams);
		}
	}


}
