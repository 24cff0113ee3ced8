using UnityEngine;

//This script is attached to the managers object that is kept across scenes.
//Holds the chosen level, the two picks of a tap pair, the cake prices and which customer windows are taken.
public class GameManager : MonoBehaviour {
    public static GameManager Instance;

    public enum GameState { MainMenuScene, SelectionLevel, GamePlayScene }

    public GameObject selectedLevel;
    public int currentLevel;
    public int tickCount;
    public GameObject itemOneClicked;
    public GameObject itemTwoClicked;
    public GameObject previousTick;
    public bool isBurnt;
    public string customerCake;
    public string myCake;

    public int flavourPrice = 10;
    public int chocolatePrice = 15;
    public int fruitPrice = 5;
    public int almondPrice = 6;
    public int buntyPrice = 7;
    public int addOnPrice = 8;

    public bool rightWindowEngaged;
    public bool middleWindowEngaged;
    public bool leftWindowEngaged;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
        //on the first run, write the values the other scripts read
        SetOnFirstRun("UNLOCKED_LEVELS", 1);
        SetOnFirstRun("ShapeRange", 2);
        SetOnFirstRun("FlavourRange", 2);
        SetOnFirstRun("OvenTIME", 10);
        SetOnFirstRun("ChocolateANIMATION", 4);
        SetOnFirstRun("AddOnANIMATION", 4);
        PlayerPrefs.Save();
    }

    void SetOnFirstRun(string key, int value)
    {
        if (!PlayerPrefs.HasKey(key))
        {
            PlayerPrefs.SetInt(key, value);
        }
    }
}
