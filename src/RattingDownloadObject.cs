/*
 * Runs when the menu opens. It counts the open, downloads and saves rating data when online,
 * schedules reminders, then routes to the world scene, the game or the stage panel. The object
 * survives scene loads so the coroutine can finish, and it destroys itself at the end. With no
 * connection it loads the world scene at once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using DG.Tweening;

public class RattingDownloadObject : MonoBehaviour {
	[Header("Stage Panel")]
	public GameObject stagePanel;
	// Use this for initialization
	void Start () {
		GamePublic.addNumberCount(Constants.NUMBER_OPEN_GAME_MENU, 1);
		if(Application.internetReachability != NetworkReachability.NotReachable){
			StartCoroutine (startRating());
		}else {
			SceneManager.LoadScene ("WorldScene");
		}
	}

	public static bool InternetStatus() 
	{ 
		if (Application.internetReachability != NetworkReachability.NotReachable)
			return true;
		return false;
	}

	public void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator startRating(){
		WWW www = new WWW(GamePublic.urlRating);
		yield return www;
		// Only a successful download overwrites the saved copy; on error the earlier copy stays.
		if(string.IsNullOrEmpty(www.error)){
			ES2.Save(www.text, GamePublic.sceneObjectFile + "?tag=Ratting");
		}
		// The reminders follow the saved plist's day list (the defaults when none was ever saved).
		GamePublic.localNotifyMessage();
		GamePublic.isFromMenu = true;
		// Players who finished the first-day tutorial go to the world map. Others load GamePlay on
		// their first open. From the second open on, they see the stage panel pulse down to 0.95
		// and back.
		if(GamePublic.isSaveSomething(Constants.IS_COMPLETE_TUTORIAL_4_FIRST_DAY)){
			SceneManager.LoadScene ("WorldScene");
		}else {
			Debug.Log("DEBUGGGGGGG LEVELLLLLLLLLLL:" + GamePublic.current_level);
			if(GamePublic.getNumberCount(Constants.NUMBER_OPEN_GAME_MENU) > 1) {
				GameObject panel = GameObject.Find("UI Root/Camera/Panel");
				GamePublic.playButton(panel, stagePanel);
				LeanTween.scale(stagePanel,new Vector3(0.95f,0.95f,1f), 0.3f).setEase(LeanTweenType.easeInBack).setOnComplete(()=>{
					LeanTween.scale(stagePanel,new Vector3(1f,1f,1f), 0.3f).setEase(LeanTweenType.easeOutBack).setOnComplete(()=>{

					});
				});
			}
			else {
				SceneManager.LoadScene ("GamePlay");
			}
			
		}
		
		Destroy(gameObject);
		
	}
}
