using UnityEngine;

// This script is attached to the 'SelectionLevel' scene which opens up when the 'PLAY' button is pressed in the main menu.
public class SelectionScene : BaseMenu{
    public SpriteRenderer sp;
    // Use this for initialization
    void Start()
    {
       
        //Assigns the menu background sound as the selected bg sound to play;
        SoundManager.Instance.PlayBackGround(2);

        // The interstitial is skipped only when RemoveAds is exactly 1. A missing key still shows
        // ads.
        if (PlayerPrefs.GetInt("RemoveAds") != 1){
            ConsoliAds.Instance.ShowInterstitial(0);
        }
    }

	public void GoAhead(GameObject caller)
	{
		// The clicked level button is stored before the gameplay scene is pushed, so gameplay can
		// read its properties.
		GameManager.Instance.selectedLevel = caller;
		MenuManager.Instance.PushMenu(GameManager.GameState.GamePlayScene);
    }

    public void Delay()
    {

    }


    public override void OnBackBtnPress()
    {
        // Going back also hides the level-complete particles left over from gameplay.
        MenuManager.Instance.PopMenuToState(GameManager.GameState.MainMenuScene);
        ParticleManager.Instance.LevelCompleted.SetActive(false);
    }
}
