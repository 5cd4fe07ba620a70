/*
 * Opens the gem shop panel and records the visit. It keeps a running count of shop opens in
 * PlayerPrefs and hides the second shop tutorial overlay once that help is done. It sends the open
 * to Facebook app events and Unity Analytics, then places a copy of the panel prefab under the UI
 * panel and plays a short scale pulse.
 */
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;
using UnityEngine.Analytics;

public class GemsPanelManager : MonoBehaviour
{
    PlayGameController playgameController;
    [Header("Prefab/GemPanel")]
    public GameObject gemPanel;

    // Use this for initialization
   void Start() 
    {    
          
    }
	
	// Update is called once per frame
	void Update () 
    {
    }

    public void showGems()
    {
        // The counter starts at 1 on the first open and goes up by one after that. On the third
        // open it stores 3, which becomes the event value on the Facebook call below.
        if (!PlayerPrefs.HasKey("OpenShop"))
        {
            PlayerPrefs.SetInt("OpenShop", 1);  
        }
        else
        {
            int iCount = PlayerPrefs.GetInt("OpenShop");
            iCount++;
            PlayerPrefs.SetInt("OpenShop", iCount);
        }

        // This needs an object named WorldSceneController in the scene, because GameObject.Find
        // returns null when no object has that name.
        if (GamePublic.isShopHelp || GamePublic.isSaveSomething("done_show_shop2_help"))
        {
            WorldSceneController worldScript = GameObject.Find("WorldSceneController").gameObject.GetComponent<WorldSceneController>();
            worldScript.shopTutorial2.SetActive(false);
        }

        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters["gems"] = GamePublic.getGems();

        FB.LogAppEvent("ShopScreen", PlayerPrefs.GetInt("OpenShop"), parameters);

        // Reparenting keeps the world transform, so the local scale and position are set only
        // after the parent changes.
        GameObject gemShop = Instantiate(gemPanel, Vector3.zero, Quaternion.identity) as GameObject; 
        GameObject root = GameObject.Find("UI Root/Camera/Panel");
        gemShop.transform.parent = root.transform;
        gemShop.SetActive(true);  
        gemShop.transform.localScale =new Vector3(0.9f, 0.9f, 1.0f);
        gemShop.transform.localPosition =new Vector2(-5,-35);

        Analytics.CustomEvent("Add gems", new Dictionary<string, object>
        {
            { "potions", 1},
        });

        // The panel shrinks from 0.9 to 0.85 with easeInBack over 0.3 s, then returns to 0.9 with
        // easeOutBack, so the pulse lasts 0.6 s in all.
        LeanTween.scale(gemShop, new Vector3 (0.85f, 0.85f, 1.0f), 0.3f)
        .setEase(LeanTweenType.easeInBack).setOnComplete(()=> {
        LeanTween.scale(gemShop, new Vector3 (0.9f, 0.9f, 1.0f), 0.3f).setEase(LeanTweenType.easeOutBack).setOnComplete( ()=>{
        });
        });    
       
    }
}
