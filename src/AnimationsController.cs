/*
 * Per-character art set in the inspector: a menu sprite, a body sprite and frame sets for five
 * face moods.
 */
using UnityEngine;

public class AnimationsController : MonoBehaviour {
	public UI2DSprite faceSprite;
	public UI2DSpriteAnimation faceExpressions;
	public string name;
	public Sprite menu;
	public Sprite bodySprite;
	public Sprite[] waitFrames;
	public Sprite[] sadFrames;
	public Sprite[] angryFrames;
	public Sprite[] eatingFrames;
	public Sprite[] happyFrames;
}
