using UnityEngine;
using DG.Tweening;
using LitJson;

public class NewBehaviourScript : MonoBehaviour {

	public GameObject obj;
	// Use this for initialization
	void Start () {
		// Depth 10 puts obj 10 units in front of this camera, at the top-right corner of the
		// screen.
		obj.transform.position = GetComponent<Camera> ().ScreenToWorldPoint (new Vector3 (Screen.width, Screen.height, 10));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
