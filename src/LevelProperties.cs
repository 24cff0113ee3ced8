using UnityEngine;
using UnityEngine.UI;
//This script is attached to the level buttons in the game. 
//Stores all the properties of each level within the level itself. 
//Checks if the level is unlocked and, if so, removes its lock; points at the latest unlocked level.
public class LevelProperties : MonoBehaviour {
    public int levelNumber;
    public int level_Timer;
    public int customer_CoinsTarget;
    public int customerCountTarget;
    //This script is attached to each level buttn in the scene 'SelectionLevel'.
    private void Start()
    {
        //each time before the scene starts, check if the level is unlocked... if unlocked
        //switch off the lock image attached to it
        int unlockedLevels = PlayerPrefs.GetInt("UNLOCKED_LEVELS");
        Debug.Log(PlayerPrefs.GetInt("UNLOCKED_LEVELS"));
        // The button name must parse as an integer, or int.Parse throws. Every level up to
        // UNLOCKED_LEVELS is opened.
        if (int.Parse(gameObject.name) <= PlayerPrefs.GetInt("UNLOCKED_LEVELS")) {
            transform.Find("Lock").gameObject.SetActive(false);
            gameObject.GetComponent<Button>().enabled = true;
        }


        // The pointer marks only the highest unlocked level. With UNLOCKED_LEVELS at 4, only
        // button "4" gets it.
        if (gameObject.name == unlockedLevels.ToString())
        {
            transform.Find("pointer").gameObject.SetActive(true);
            transform.Find("pointer").gameObject.GetComponent<TweenPosition>().ResetToBeginning();
            transform.Find("pointer").gameObject.GetComponent<TweenPosition>().PlayForward();
        }
        else{
            transform.Find("pointer").gameObject.SetActive(false);
        }
    }
}
