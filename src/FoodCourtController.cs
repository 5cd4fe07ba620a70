/*
 * Runs a food court screen. Start reads two saved flags to choose which locks, guide overlays and
 * next button are visible, shows total money earned, and fills three upgrade progress labels.
 * Update recomputes progress each frame while GamePublic.command_update_shop is true, and Start
 * clears that flag first. Popups are made as children of the "UI Root/Camera/Panel" object that
 * Start caches, so openPanel needs Start to have run. The guide moves from clickNextHelpButton to
 * showSecondGuide, and openShopPanel hides the second guide.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class FoodCourtController : MonoBehaviour {
    private GameObject panel;
    public GameObject goalObj;

    public UILabel lblMoneyEarn;
    public UILabel lblProgressFood;
    public UILabel lblProgressDrink;
    public UILabel lblProgressKichen;

    public GameObject lockerFood;
    public GameObject lockerDrink;
    public GameObject lockerKitchen;
    public GameObject lockerEarn;

    public GameObject prevenClickDrink;
    public GameObject prevenClickKitchen;
    public GameObject prevenClickPlay;
    public GameObject prevenClickCancel;

    public GameObject FoodCourtGuideOne;
    public GameObject FoodCourtGuideTwo;
    public GameObject blurBackGround;

    public GameObject nextBtn;

    public GameObject missionPrefab;
    public GameObject powerPanelPrefab;
    public GameObject shopnewPrefab;

    [Header("Stage Panel Prefab")]
    public GameObject stagePanel;

    void Start() {
        GamePublic.command_update_shop = false;
        panel = GameObject.Find("UI Root/Camera/Panel");

        // The food court was flagged as shown after day 6 but the tutorial is unwatched, so all
        // locks are lifted and the next button appears to start the guide. Otherwise the first
        // guide is hidden.
        if (GamePublic.isSaveSomething(Constants.IS_SHOW_FOODCOURT_AFTER_DAY6) && !GamePublic.isSaveSomething(Constants.WATCH_FOODCOURT_TUTORIAL)) {
            if (lockerFood) lockerFood.SetActive(false);
            if (lockerDrink) lockerDrink.SetActive(false);
            if (lockerKitchen) lockerKitchen.SetActive(false);
            if (lockerEarn) lockerEarn.SetActive(false);
            if (nextBtn) nextBtn.SetActive(true);
        } else {
            if (FoodCourtGuideOne) FoodCourtGuideOne.SetActive(false);
        }

        // Once the tutorial is watched, this hides the first guide and every lock whatever the
        // branch above did.
        if (GamePublic.isSaveSomething(Constants.WATCH_FOODCOURT_TUTORIAL)) {
            if (FoodCourtGuideOne) FoodCourtGuideOne.SetActive(false);
            if (lockerFood) lockerFood.SetActive(false);
            if (lockerDrink) lockerDrink.SetActive(false);
            if (lockerKitchen) lockerKitchen.SetActive(false);
            if (lockerEarn) lockerEarn.SetActive(false);
        }

        if (lblMoneyEarn) lblMoneyEarn.text = GamePublic.getTotalMoneyEarn() + "";
        updateProgress();
    }

    /// <summary>
    /// Each food and drink kind counts for 4 upgrade steps. For example, three foods at levels 4, 2
    /// and 0 give 6 of 12, which shows as 50%. The kitchen uses a mission counter against a fixed
    /// 40, so 10 shows as 25%.
    /// </summary>
    void updateProgress() {
        int maxUpgrade = 0;
        int currentUpgrade = 0;
        List<string> foodsKind = GamePublic.bakeryFormula2();
        foreach (string food in foodsKind) {
            currentUpgrade += GamePublic.getUpgradeFor(Constants.FOOD_INGREDIENT, food);

            maxUpgrade += 4;
        }

        int maxDrinkUpgrade = 0;
        int currentDrinkUpgrade = 0;
        List<string> drinkKind = GamePublic.getDrinkAll();
        foreach (string drink in drinkKind) {
            currentDrinkUpgrade += GamePublic.getUpgradeFor(Constants.FOOD_INGREDIENT, drink);

            maxDrinkUpgrade += 4;
        }

        if (lblProgressFood) lblProgressFood.text = Mathf.Round((currentUpgrade * 1f / maxUpgrade) * 100) + "%";
        if (lblProgressDrink) lblProgressDrink.text = Mathf.Round((currentDrinkUpgrade * 1f / maxDrinkUpgrade) * 100) + "%";
        if (lblProgressKichen) lblProgressKichen.text = Mathf.Round((GamePublic.getObjectMission(Constants.NUMBER_KITCHEN_UPGRADE) * 1f / 40f) * 100) + "%";
    }

    void Update() {
        // The flag is not cleared here, so progress is recomputed every frame for as long as it
        // stays set.
        if (GamePublic.command_update_shop) {
            updateProgress();
        }
    }

    public void openMission() {
        openPanel(missionPrefab);
    }

    public void openShopPanel() {

        if (FoodCourtGuideTwo) FoodCourtGuideTwo.SetActive(false);

        // The help flag is true only after the tutorial has been watched.
        if (GamePublic.isSaveSomething(Constants.WATCH_FOODCOURT_TUTORIAL)) {
            if (FoodCourtGuideTwo) FoodCourtGuideTwo.SetActive(false);
            GamePublic.isFoodCourtHelp = true;
        }
        else {
           GamePublic.isFoodCourtHelp = false;
        }

        // The tag of the clicked button picks the upgrade tab: food 1, drink 2, kitchen 3. Any
        // other tag leaves the previous tab value.
        switch (UIButton.current.tag) {
            case "DrinkUpgrade":
                GamePublic.TAB_UPGRADE_ACTIVE = 2;
                break;
            case "FoodUpgrade":
                GamePublic.TAB_UPGRADE_ACTIVE = 1;
                break;
            case "KitchenUpgrade":
                GamePublic.TAB_UPGRADE_ACTIVE = 3;
                break;
        }

        GamePublic.soundClick();
        GameObject powerPanel = (GameObject)Instantiate(powerPanelPrefab, Vector3.zero, Quaternion.identity);
        GameObject panel = GameObject.Find("UI Root/Camera/Panel");
        powerPanel.transform.parent = panel.transform;
        powerPanel.SetActive(true);
        // This popup is scaled to 0.8, while openPanel uses 0.9.
        powerPanel.transform.localScale = new Vector3(0.8f, 0.8f, 1);
        powerPanel.transform.localPosition = new Vector3(0, 0);
        ////POPUP ANALYTIC

        Analytics.CustomEvent("Upgrades", new Dictionary<string, object>
              {
                { "potions", 1 }
              });
    }

    public void Shopnew() {
        openPanel(shopnewPrefab);
    }

    /// <summary>
    /// Opens a copy of prefab under the panel, as BuyContainerManager.clickTick opens the missions.
    /// </summary>
    void openPanel(GameObject prefab) {
        GamePublic.soundClick();
        GameObject popup = (GameObject)Instantiate(prefab, Vector3.zero, Quaternion.identity);
        popup.transform.parent = panel.transform;
        popup.SetActive(true);
        popup.transform.localScale = new Vector3(0.9f, 0.9f, 1f);
        popup.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// This destroys the GameObject the controller sits on, which closes the whole screen.
    /// </summary>
    public void closeButton() {
        GamePublic.soundClick();
        Destroy(gameObject);
    }

    public void playButton() {
        GamePublic.playButton(panel, stagePanel);
        // Shrinks stagePanel to 0.95 and then returns it to full size, taking 0.3 seconds each
        // way.
        LeanTween.scale(stagePanel, new Vector3(0.95f, 0.95f, 1), 0.3f).setEase(LeanTweenType.easeInBack).setOnComplete(() => {
            LeanTween.scale(stagePanel, new Vector3(1, 1, 1), 0.3f).setEase(LeanTweenType.easeOutBack).setOnComplete(
                () => {
                });

        });
    }

    /// <summary>
    /// These four fields are used without null checks, so all must be assigned before
    /// showSecondGuide runs.
    /// </summary>
    void preventClickWhileGuiding() {
        prevenClickDrink.SetActive(true);
        prevenClickKitchen.SetActive(true);
        prevenClickPlay.SetActive(true);
        prevenClickCancel.SetActive(true);
    }

    public void showSecondGuide() {
        if (nextBtn) nextBtn.SetActive(false);
        preventClickWhileGuiding();
        if (blurBackGround) blurBackGround.SetActive(true);              
        if (FoodCourtGuideOne) FoodCourtGuideOne.SetActive(false);
        if (FoodCourtGuideTwo) FoodCourtGuideTwo.SetActive(true);
    }

    public void clickNextHelpButton() {
        showSecondGuide();
    }
}
