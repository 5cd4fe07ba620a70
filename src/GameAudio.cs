/*
 * Each click toggles the global AudioListener volume between 0 and 1.
 */
using UnityEngine;

/// <summary>
/// Audio controls.
/// </summary>
public class GameAudio : MonoBehaviour {
    public enum Trigger { OnClick }
    public Trigger trigger;

    /// <summary>
    /// This starts true, so the first click sets the volume to 1.
    /// </summary>
    bool muted = true;

    void OnClick() {
        if (enabled && trigger == Trigger.OnClick) {
            if (muted == false) {
                AudioListener.volume = 0f;
                muted = true;
            } else if (muted == true) {
                AudioListener.volume = 1f;
                muted = false;
            }
        }
    }
}
