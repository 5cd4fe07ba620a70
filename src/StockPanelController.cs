using UnityEngine;

/// <summary>
/// The stock (cart) panel. Its children are tagged with the food they stand for. While it is open
/// (isExpand) a drag only moves the current selection.
/// </summary>
public class StockPanelController : MonoBehaviour {
	public bool isExpand;

	/// <summary>
	/// Opens the panel with a fade-in, or fades it out and hides it.
	/// </summary>
	public void toggleDialog() {
		GamePublic.soundClick();
		if(isExpand) {
			isExpand = false;
			TweenAlpha _tween = TweenAlpha.Begin(this.gameObject,0.3f,0);
			_tween.from = 1;
			_tween.to = 0;
			_tween.AddOnFinished(onFinishAnimation);
		} else {
			this.gameObject.SetActive(true);
			isExpand = true;
			TweenAlpha _tween = TweenAlpha.Begin(this.gameObject,0.3f,1);
			_tween.from = 0;
			_tween.to = 1;
			_tween.AddOnFinished(onFinishAnimation);
		}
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
