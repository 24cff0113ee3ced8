using UnityEngine;
using UnityEngine.UI;

//This script is attached to the 'GamePlayScene'.
//Reads the chosen level, runs its timer, keeps the coin and served texts, switches the tutorial's
//colliders off on level 1 and decides at the end whether the level is won.
public class Gameplay : MonoBehaviour {
    public static Gameplay instance;
    public GameObject bowlCollider;
    public GameObject bowlCloneCollider;
    public GameObject plate3Collider;
    public GameObject flavourCollider;
    public GameObject chocolateCollider;
    public GameObject OvenCollider;
    public GameObject recipeCollider;
    public GameObject[] tutorialInstructions;
    public GameObject customerCoins;
    public Text customerCount;
    public bool isGameTimeEnd;
    LevelProperties level;
    float timeLeft;

    void Awake()
    {
        instance = this;
        level = GameManager.Instance.selectedLevel.GetComponent<LevelProperties>();
        GameManager.Instance.currentLevel = level.levelNumber;
    }

    void Start()
    {
        customerCoins.GetComponent<Text>().text = "0";
        customerCount.text = "0";
        GameManager.Instance.rightWindowEngaged = false;
        GameManager.Instance.middleWindowEngaged = false;
        GameManager.Instance.leftWindowEngaged = false;
        GameManager.Instance.tickCount = 0;
        timeLeft = level.level_Timer;
        //the tutorial switches these on step by step
        if (GameManager.Instance.currentLevel == 1)
        {
            plate3Collider.GetComponent<BoxCollider2D>().enabled = false;
            flavourCollider.GetComponent<BoxCollider2D>().enabled = false;
            chocolateCollider.GetComponent<BoxCollider2D>().enabled = false;
            OvenCollider.GetComponent<BoxCollider2D>().enabled = false;
            recipeCollider.GetComponent<BoxCollider2D>().enabled = false;
        }
        CustomerManager.instance.RandomCustomerSelector();
    }

    void Update()
    {
        if (!isGameTimeEnd)
        {
            timeLeft -= Time.deltaTime;
            isGameTimeEnd = timeLeft <= 0;
        }
    }

    //Called once the last customer has left. Both targets met wins the level and unlocks the next.
    public void OnGameEnd()
    {
        if (int.Parse(customerCoins.GetComponent<Text>().text) >= level.customer_CoinsTarget && int.Parse(customerCount.text) >= level.customerCountTarget)
        {
            ParticleManager.Instance.LevelCompleted.SetActive(true);
            if (PlayerPrefs.GetInt("UNLOCKED_LEVELS") <= level.levelNumber)
            {
                PlayerPrefs.SetInt("UNLOCKED_LEVELS", level.levelNumber + 1);
                PlayerPrefs.Save();
            }
        }
        MenuManager.Instance.PopMenuToState(GameManager.GameState.SelectionLevel);
    }
}
