/*
 * Handles the category tab buttons that share the CatoloryButton tag on the restaurant screen.
 * Choosing a tab clears the selection on every tagged tab, marks this one, records an analytics
 * event and sets the panel's category. checkState and checkState1 then call showGridItems and
 * showUpGridItems for whichever tab is selected.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Analytics;

public class CatoloryButtonManager : MonoBehaviour {
	public UITexture nomal;
	public UITexture select;
	public bool isSelectButton;
	public MyRestaurantPanelController mrpc;

	void Start () {
		checkState();
		checkState1();
	}
	
	void Update () {
	}
	
	public void disableSelect () {
		isSelectButton = false;
		nomal.transform.gameObject.SetActive(true);
		select.transform.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// UIButton.current is the button that raised the click. A tab that is already selected skips
	/// the reset, but the grids are still refreshed.
	/// </summary>
	public void onSelect () {
		UIButton button = UIButton.current;
		CatoloryButtonManager tab;
		if (!button.gameObject.GetComponent<CatoloryButtonManager>().isSelectButton) {
			GameObject[] arrOff = GameObject.FindGameObjectsWithTag("CatoloryButton");
			foreach (GameObject itemx in arrOff) {
				tab = itemx.GetComponent<CatoloryButtonManager>();
				if (tab) {
					tab.disableSelect();
				}
			}
			
			isSelectButton = true;
			if (button.name == "TableButton") {
				Analytics.CustomEvent(" Table MyRestaurant", new Dictionary<string, object> {{"potions", 1}});
				mrpc.catolory = "TABLE";
			} else if (button.name == "SmallTableButton") {
				Analytics.CustomEvent(" SmallTable MyRestaurant", new Dictionary<string, object> {{"potions", 1}});
				mrpc.catolory = "SMALLTABLE";
			} else if (button.name == "PlateButton") {
				Analytics.CustomEvent(" Plate MyRestaurant", new Dictionary<string, object> {{"potions", 1}});
				mrpc.catolory = "PLATE";
			} else if (button.name == "LargerBowlButton") {
				Analytics.CustomEvent(" LargerBowl MyRestaurant", new Dictionary<string, object> {{"potions", 1}});
				mrpc.catolory = "LARGERBOWL";
			}
		}
		checkState();
		checkState1();
	}
	public void checkState () {
		GameObject[] arrOff = GameObject.FindGameObjectsWithTag("CatoloryButton");
		string category;
		foreach (GameObject itemx in arrOff) {	
			// The category is the object name without its last six characters, e.g. TableButton
			// gives Table. Every tagged name must therefore end in Button and be at least that
			// long.
			category = itemx.name.Substring(0, itemx.name.Length - ("Button").Length);
			if (itemx.GetComponent<CatoloryButtonManager>().isSelectButton) {
				mrpc.showGridItems(category);
				itemx.GetComponent<CatoloryButtonManager>().nomal.transform.gameObject.SetActive(false);
				itemx.GetComponent<CatoloryButtonManager>().select.transform.gameObject.SetActive(true);
			}
		}
	}
	
	public void checkState1() {
		GameObject[] arrOff = GameObject.FindGameObjectsWithTag("CatoloryButton");
		string category;
		foreach (GameObject itemx in arrOff) {	
			category = itemx.name.Substring(0, itemx.name.Length - ("Button").Length);
			if (itemx.GetComponent<CatoloryButtonManager>().isSelectButton) {
				mrpc.showUpGridItems(category);
				itemx.GetComponent<CatoloryButtonManager>().nomal.transform.gameObject.SetActive(false);
				itemx.GetComponent<CatoloryButtonManager>().select.transform.gameObject.SetActive(true);
			}
		}
	}
}
