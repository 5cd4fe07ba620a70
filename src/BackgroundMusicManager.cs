/*
 * Keeps the music on/off setting, saved through ES2 under the enableSound tag, in step with the
 * background AudioSource, the global AudioListener volume, the button sprite and the on/off
 * markers. UpdateState applies the saved setting, and toggleMusicStage flips it and saves it.
 */
using UnityEngine;

public class BackgroundMusicManager : MonoBehaviour {

	/*
	 * USING FOR CHANGE THE SPRITE OF BUTTON AND MAKE TURN ON / OFF THE MUSIC EFFECT
	 */

	public UIButton		musicButtonSprite;
	public AudioSource 	audioSouce;
	public GameObject 	SoundOn;
	public GameObject 	SoundOff;
	public bool 		isEnableSound = true;
	
	void Start () {
		isEnableSound = true;
		UpdateState();

	}

	/// <summary>
	/// When nothing is saved, the field keeps its current value, which Start sets to true, so sound
	/// is on by default. A volume of 0 mutes every sound, not only this source.
	/// </summary>
	public void UpdateState () {
		audioSouce = gameObject.GetComponent<AudioSource>();
		if(ES2.Exists(GamePublic.sceneObjectFile + "?tag=enableSound")) {
			isEnableSound = ES2.Load<bool>(GamePublic.sceneObjectFile + "?tag=enableSound");
		}
		if(audioSouce) {
			if(!isEnableSound) {
				audioSouce.Pause();
			} else {
				audioSouce.Play();
			}
		}	
		if(!isEnableSound) {
			AudioListener.volume = 0;
			musicButtonSprite.normalSprite = "btn-music-off";
			SoundOff.SetActive(true);
			SoundOn.SetActive(false);
		} else {
			AudioListener.volume = 1;
			musicButtonSprite.normalSprite = "btn-music-on";
			SoundOff.SetActive(false);
			SoundOn.SetActive(true);
		} 
	}

	/*
	 * USING FOR CHANGING BETWEEN THE SPRITE MUSIC BACKGROUND
	 */
	public void toggleMusicStage() {
		Debug.Log("toggle music stage");
		AudioSource musicSource = gameObject.GetComponent<AudioSource>();

		// With a local AudioSource, the visuals and playback are switched here before the flag
		// flips. Without one, the flag is flipped and saved first, so UpdateState, which reloads
		// it, applies the new value.
		if(musicSource) {
			Debug.Log ("valueeeee:"+musicSource);
			if(isEnableSound) {
				musicButtonSprite.normalSprite = "btn-music-off";
				SoundOff.SetActive(true);
				SoundOn.SetActive(false);
				musicSource.Pause();
				AudioListener.volume = 0;
			} else {
				musicButtonSprite.normalSprite = "btn-music-on";
				SoundOff.SetActive(false);
				SoundOn.SetActive(true);
				musicSource.Play();
				AudioListener.volume = 1;
			}
			isEnableSound = !isEnableSound;
			ES2.Save< bool >(isEnableSound, GamePublic.sceneObjectFile+"?tag=enableSound");	
		} else {
			isEnableSound = !isEnableSound;
			ES2.Save< bool >(isEnableSound, GamePublic.sceneObjectFile+"?tag=enableSound");	
			GameObject musicGameObject = GameObject.Find("BackgroundMusic");
			if(!musicGameObject) {
				musicGameObject = GameObject.Find("musicButton");
			}
			BackgroundMusicManager musicObject = musicGameObject.GetComponent<BackgroundMusicManager>();
			UpdateState();	
		}
	}

	// Update is called once per frame
	void Update () {

	}
}
