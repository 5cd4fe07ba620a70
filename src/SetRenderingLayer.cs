/*
 * Copies the inspector's sorting layer and order onto the Renderer at start, in edit mode too.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class SetRenderingLayer : MonoBehaviour {

	public string sortingLayer;
	public int sortingOrder;

	void Start() {
		this.GetComponent<Renderer>().sortingLayerName = sortingLayer;
		this.GetComponent<Renderer>().sortingOrder = sortingOrder;
	}
}
