using UnityEngine;

/// <summary>
/// One level pip of an upgrade item; the static buyItem applies a bought restaurant perk.
/// </summary>
public class upgradeManager : MonoBehaviour {

	// Shown while this level is reached.
	public GameObject updateOn;

	public void setUpdate(bool isUpdate) {
		updateOn.SetActive(isUpdate);
	}

	/// <summary>
	/// Unlocks perk GamePublic.typeUpgradeItem for the current city. The game checks only that the
	/// key exists (AddPersonController for perk 4, PlayGameController for perk 3).
	/// </summary>
	public static void buyItem() {
		ES2.Save<bool>(true, GamePublic.sceneObjectFile + "?tag=unlockPower" + GamePublic.current_city + "type" + GamePublic.typeUpgradeItem);
	}
}
