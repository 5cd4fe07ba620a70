/*
 * A free-reward popup that pauses the game if it opens from the None state, then either closes or
 * grants a reward and destroys itself. Collect pays 100 coins when GamePublic.CLICK_100_FREE_COIN
 * is set, otherwise one gem.
 */
using UnityEngine;

public class PopUpCoinGemFree : MonoBehaviour {

    public GameObject lbl;

    public GameObject coins;

    public GameObject gem;

    public GameObject x1;

    public GameObject button;

    public AudioClip collectGems;

    // Set when Start paused the game, so a close ends only that pause.
    bool isPausedHere;

	// Use this for initialization
	void Start () {
        if (GamePublic.currentState == GamePublic.GameState.None)
        {
            GamePublic.currentState = GamePublic.GameState.GamePause;
            isPausedHere = true;
        }

    }
	
	// Update is called once per frame
	void Update () {
	}

    public void Closed()
    {
        GamePublic.soundClick();
        // Both checks are needed so that a pause started elsewhere, or a state already changed
        // while the popup was open, is left alone.
        if (isPausedHere && GamePublic.currentState == GamePublic.GameState.GamePause)
        {
            GamePublic.currentState = GamePublic.GameState.GameRunning;
        }
        Destroy(this.gameObject);
    }

    public void Collect()
    {
        NGUITools.PlaySound(collectGems);

        // Unlike Closed, this resumes from any GamePause, not only one set by Start.
        if (GamePublic.currentState == GamePublic.GameState.GamePause)
        {
            GamePublic.currentState = GamePublic.GameState.GameRunning;
        }
        
        if (GamePublic.CLICK_100_FREE_COIN)
        {
            GamePublic.addCoins(100);
        }
        else
        {
            GamePublic.addGems(1);
        }

        Destroy(this.gameObject);
    }
}
