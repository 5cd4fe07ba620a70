using UnityEngine;

/// <summary>
/// The drink panel. DockItem lists the dock's drink slots (each with an ItemManager, tagged with
/// its drink). Drinks are picked up and served only while the panel is open (isExpand).
/// </summary>
public class PanelItemController : MonoBehaviour {
	public bool isExpand;
	public GameObject[] DockItem;

	/// <summary>
	/// Opens the panel with a fade-in, or fades it out and hides it.
	/// </summary>
	public void toggleDialog() {
		GamePublic.soundClick();
		if(isExpand) {
			hiddenDialog();
		} else {
			this.gameObject.SetActive(true);
			isExpand = true;
			TweenAlpha _tween = TweenAlpha.Begin(this.gameObject,0.3f,1);
			_tween.from = 0;
			_tween.to = 1;
			_tween.AddOnFinished(onFinishAnimation);
		}
	}

	public void hiddenDialog() {
		isExpand = false;
		TweenAlpha _tween = TweenAlpha.Begin(this.gameObject,0.3f,0);
		_tween.from = 1;
		_tween.to = 0;
		_tween.AddOnFinished(onFinishAnimation);
	}

	/// <summary>
	/// Runs when either fade ends. The panel is hidden only if it was closed meanwhile.
	/// </summary>
	void onFinishAnimation() {
		if(!isExpand) {
			this.gameObject.SetActive(false);
		}
	}
}
