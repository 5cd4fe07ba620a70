using UnityEngine;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour {

    public List<AudioClip> clips = new List<AudioClip>();

    public AudioClip GetClip(string clipName) {
        // The first clip with an exactly matching name wins; returns null when none matches.
        return clips.Find(x => x.name.Equals(clipName));
    }

	// Use this for initialization
	void Start () {
 
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
