/*
 * A dialog that destroys itself on close, or after opening the gem panel.
 */
using UnityEngine;

public class BuyPowerController : MonoBehaviour {
	
	void Start () {
	}
	
	void Update () {
	}
	
	public void closeDialog () {
		Destroy(gameObject);
	}
	
	public void openGemsPanel () {
		GamePublic.openGemPanel();
		Destroy(gameObject);
	}
}
