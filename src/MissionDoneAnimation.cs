/*
 * Runs a looping iTween punch-scale on this object, delayed by XmlReader.timeIntervalAnimation.
 * isAnimating blocks stacking a second loop until StopAnimation stops all iTweens on it.
 */
using UnityEngine;

public class MissionDoneAnimation : MonoBehaviour {

	public bool isAnimating = false;
	private float animationDelay=4;
	// Use this for initialization
	void Start () {
	
	}

	public void StartAnimation(){
		animationDelay = XmlReader.timeIntervalAnimation;
		if(isAnimating)
			return;
		iTween.PunchScale(gameObject, iTween.Hash("amount", new Vector3(1.2f, 1.2f, 1.2f), "easeType", "linear", "loopType", "loop","delay",animationDelay));
		
		isAnimating=true;
	}
	public void StopAnimation(){
		isAnimating=false;
		iTween.Stop (gameObject);
	}
}
