/*
 * Pops up a random praise sprite, scales it elastically to 0.7, then after a one-second delay
 * shrinks it to zero and deactivates the object.
 */
using UnityEngine;

public class CharExpressionsAnimation : MonoBehaviour {
	public UISprite gamePlay;
	private float moveUpto;
	public int expressions;
	void Awake()
	{
		// Integer Random.Range excludes its maximum, so ranNum is 1, 2 or 3, and each value picks
		// one sprite name.
		int ranNum = Random.Range (1, 4);
		if (ranNum == 1) {
			gamePlay.spriteName = "good";
		}
		if (ranNum == 2) {
			gamePlay.spriteName = "tasty";
		}
		if (ranNum == 3) {
			gamePlay.spriteName = "yummy";
		}
	}
	void Start () {
		iTween.ScaleTo (gameObject, iTween.Hash("scale",new Vector3(0.7f,0.7f,0.7f) , "speed", 1, "easetype", "easeOutElastic", "onComplete", "moveUp"));
		moveUpto = gameObject.transform.localPosition.y - 100;
	}
	
	void moveUp () {
		// Reached by name through iTween's onComplete, so renaming this or disableExpressions
		// breaks the chain.
		iTween.ScaleTo (gameObject, iTween.Hash("scale",new Vector3(0f,0f,0f) , "speed", 5, "easetype", "linear", "onComplete", "disableExpressions", "delay", 1));
	}

	void disableExpressions(){
		gameObject.SetActive (false);

	}
	// Update is called once per frame
	void Update () {
	
	}
}
