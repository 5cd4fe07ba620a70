using UnityEngine;
using System;

public class ClockStartPacker : MonoBehaviour {

	private DateTime Time;
	
	private UILabel startPacker;

	public GameObject clock;

	public GameObject objectStartPack;
	
	public GameObject Slider;

	private GameObject panel;

	private double timeLeft;

	private UISlider left;

	// Use this for initialization
	void Start () {
		left = Slider.GetComponent<UISlider> ();

		panel = GameObject.Find ("UI Root/Camera/Panel");

		if (!ES2.Exists(GamePublic.sceneObjectFile + "?tag=expiredTime")) {
			Time = System.DateTime.Now.AddDays(2);
			
			ES2.Save<double>(Time.ToOADate(), GamePublic.sceneObjectFile + "?tag=expiredTime");
		}
		
		startPacker = clock.GetComponent<UILabel>();
		
		if (!ES2.Exists(GamePublic.sceneObjectFile + "?tag=TimeForStartPacker")) {
			
			ES2.Save<double>(System.DateTime.Now.ToOADate(), GamePublic.sceneObjectFile + "?tag=TimeForStartPacker");
		}
	}
	
	// Update is called once per frame
	void Update () {	
		
		#if UNITY_EDITOR
		DateTime TimeOfStartPack = DateTime.FromOADate(ES2.Load<double>(GamePublic.sceneObjectFile + "?tag=TimeForStartPacker"));
		DateTime expiredTime = DateTime.FromOADate(ES2.Load<double>(GamePublic.sceneObjectFile + "?tag=expiredTime"));
		System.DateTime currentTime = System.DateTime.FromOADate(System.DateTime.Now.ToOADate());

		if( currentTime.Day - TimeOfStartPack.Day < 1 && currentTime.Month - TimeOfStartPack.Month <= 0 ){
			TimeSpan currentSpan = currentTime.Subtract(TimeOfStartPack);
			
			TimeSpan timeExpireStartPack = expiredTime.Subtract(TimeOfStartPack);
			
			timeLeft = (timeExpireStartPack - currentSpan).TotalSeconds;
			
			startPacker.text = ToReadableString(timeExpireStartPack - currentSpan) + "";

			left.value = (float)timeLeft/8600;

		} else {
			
		}
		#else
		#if (UNITY_ANDROID || UNITY_IOS) && !UNITY_EDITOR
		System.DateTime TimeOfStartPack = System.DateTime.FromOADate(ES2.Load<double>(GamePublic.sceneObjectFile + "?tag=TimeForStartPacker"));

		System.DateTime expiredTime = System.DateTime.FromOADate(ES2.Load<double>(GamePublic.sceneObjectFile + "?tag=expiredTime"));
		
		System.DateTime currentTime = System.DateTime.FromOADate(System.DateTime.Now.ToOADate());
		
		if( currentTime.Day - TimeOfStartPack.Day < 1 && currentTime.Month - TimeOfStartPack.Month <= 0 ){
			System.TimeSpan currentSpan = currentTime.Subtract(TimeOfStartPack);
			
			TimeSpan timeExpireStartPack = expiredTime.Subtract(TimeOfStartPack);
			
			timeLeft = (timeExpireStartPack - currentSpan).TotalSeconds;
			
			startPacker.text = ToReadableString(timeExpireStartPack - currentSpan) + "";
			
			left.value = (float)timeLeft/8600;
			
			
		} else {
		
		}
		#endif
		#endif

		if (GamePublic.isSaveRemoveAds()) {
			objectStartPack.SetActive(false);
		}
	}

	public string ToReadableString(TimeSpan span)
	{
		string formatted = string.Format("{0}{1}{2}",
		                                 span.Duration().Hours > 0 ? string.Format("{0:0}h:", span.Hours) : string.Empty,
		                                 span.Duration().Minutes > 0 ? string.Format("{0:0}:", span.Minutes) : string.Empty,
		                                 span.Duration().Seconds > 0 ? string.Format("{0:0}", span.Seconds) : string.Empty);
		
		if (formatted.EndsWith(", ")) formatted = formatted.Substring(0, formatted.Length - 2);
		
		if (string.IsNullOrEmpty(formatted)) formatted = "0 seconds";
		
		return formatted;
	}

	public void startPacker1(){
		
		if(!GamePublic.isSaveSomething(Constants.WATCH_SHOP_TUTORIAL)){
			WorldSceneController worldScript = GameObject.Find("WorldSceneController").gameObject.GetComponent<WorldSceneController>();
			worldScript.worldTutorial5.SetActive(false);
			GamePublic.saveSomething(Constants.WATCH_SHOP_TUTORIAL);
		}
		GamePublic.showStarterPack();
	}
}
