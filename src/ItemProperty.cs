/*
 * Controls one selectable item. Start reads PlayerPrefs to hide an item whose unlock level is not
 * reached, or to reveal it once reached, and stores the state under two keys built from the
 * object's name. It then calls CheckRangeOfItems, which raises range counters or sets inclusion
 * flags in PlayerPrefs when the current level is the item's unlock level. OnItemClicked toggles
 * the item's tick marker and pairs consecutive picks through shared GameManager fields (tickCount,
 * itemOneClicked, itemTwoClicked, previousTick), handing each pair to
 * CustomerManager.TickBasedNaviagtion. On level 1 it also steps the tutorial by switching Gameplay
 * colliders and instruction panels.
 */
using UnityEngine;

public class ItemProperty : MonoBehaviour {
    public bool isLock;
    public bool isTick;
    public GameObject tick;
    public string recipe;
    /// <summary>
    /// Compared with UNLOCKED_LEVELS in Start and with GameManager.currentLevel in
    /// CheckRangeOfItems; a value of 1 skips the lock branch, so Start never writes this item's
    /// keys.
    /// </summary>
    public int myUnlockLevel;
    //This script is attached to the item prefab.

    //when the game starts, do the following checks; 
    //if item has level unlocked and player has not reached that level, hide the item and mark isLock as 1
    //else, if item has specteh unlocked level and player has reached that level, show the item and mark isLock as 0.
    void Start()
    {
        // Lock branch. It runs when neither key exists, or while the item's level is not yet
        // unlocked, and the item does not unlock at level 1, so level-1 items never take it.
        if ((!PlayerPrefs.HasKey(gameObject.name) && !PlayerPrefs.HasKey("isLock" + gameObject.name) || PlayerPrefs.GetInt("UNLOCKED_LEVELS") < myUnlockLevel) && myUnlockLevel != 1)
        {
            Debug.Log(gameObject.name+ " FIRST TIME" );
            // Circle(Clone), Heart(Clone) and Square(Clone) stay visible and clickable even in the
            // lock branch; only their keys are written.
            if (gameObject.name!= "Circle(Clone)" && gameObject.name!= "Heart(Clone)" && gameObject.name!= "Square(Clone)")
            {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;

                if (gameObject.name == "Vanilla" || gameObject.name == "Strawberry" || gameObject.name == "Apple")
                {
                    // These three items must have a child named Cream, whose sprite is hidden
                    // along with the item.
                    transform.Find("Cream").gameObject.GetComponent<SpriteRenderer>().enabled = false;
                }
            }
            else
            {
                gameObject.GetComponent<SpriteRenderer>().enabled = true;
                gameObject.GetComponent<BoxCollider2D>().enabled = true;
            }
            // Both keys mark the item locked until its level is unlocked.
            PlayerPrefs.SetInt(gameObject.name, 0);
            PlayerPrefs.SetInt("isLock" + gameObject.name, 1);
        }
        else if (PlayerPrefs.HasKey(gameObject.name) && PlayerPrefs.GetInt("UNLOCKED_LEVELS") >= myUnlockLevel && GameManager.Instance.currentLevel !=1 && PlayerPrefs.HasKey("isLock" + gameObject.name))
        {
            // Reached only after the lock branch has written both keys on an earlier Start.
            // Example: myUnlockLevel 3, UNLOCKED_LEVELS now 3, currentLevel 3, so the item is
            // shown and its keys flip to 1 and 0. Because the keys persist, this branch runs again
            // on every later Start outside level 1 while the unlocked level stays reached.
            Debug.Log(gameObject.name + " IN the ELSE IF");
            gameObject.GetComponent<SpriteRenderer>().enabled = true;
            gameObject.GetComponent<BoxCollider2D>().enabled = true;

            if (gameObject.name == "Vanilla" || gameObject.name == "Strawberry" || gameObject.name == "Apple")
            {
                transform.Find("Cream").gameObject.GetComponent<SpriteRenderer>().enabled = true;
            }

            PlayerPrefs.SetInt(gameObject.name, 1);
            PlayerPrefs.SetInt("isLock" + gameObject.name, 0);
            // Counters change only when the current level equals myUnlockLevel, so later levels
            // re-show the item without touching them.
            CheckRangeOfItems();
        }
        // Flushes the keys written by either branch to disk.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Each branch needs the current level to be this item's unlock level and its isLock key to be
    /// 0, which the unlock branch has just set. Heart raises ShapeRange only while it is below 3
    /// and Square only while it is below 4; for example, ShapeRange 2 becomes 3 on Heart's level
    /// and a replay leaves it at 3. The flavour pair works the same way on FlavourRange, and the
    /// last four names just set a flag to 1, so repeats change nothing.
    /// </summary>
    public void CheckRangeOfItems()
    {
        Debug.Log("In the CHECK-RANGE-OF-ITEMS");
        if (gameObject.name == "Heart" && GameManager.Instance.currentLevel == myUnlockLevel && PlayerPrefs.GetInt("isLock" + gameObject.name) == 0)
        {
            if (PlayerPrefs.GetInt("ShapeRange") < 3)
            {
                Debug.Log("In the Heart Shape range");
                PlayerPrefs.SetInt("ShapeRange", PlayerPrefs.GetInt("ShapeRange") + 1);
            }
        }
        else if (gameObject.name == "Square" && GameManager.Instance.currentLevel == myUnlockLevel && PlayerPrefs.GetInt("isLock" + gameObject.name) == 0)
        {
            if (PlayerPrefs.GetInt("ShapeRange") < 4)
            {
                Debug.Log("In the Square Shape range");
                PlayerPrefs.SetInt("ShapeRange", PlayerPrefs.GetInt("ShapeRange")+1);
            }
        }

        else if (gameObject.name == "Vanilla" && GameManager.Instance.currentLevel == myUnlockLevel && PlayerPrefs.GetInt("isLock" + gameObject.name) == 0)
        {
            if (PlayerPrefs.GetInt("FlavourRange") < 3)
            {
                PlayerPrefs.SetInt("FlavourRange", PlayerPrefs.GetInt("FlavourRange") +1);
            }
        }
        else if (gameObject.name == "Strawberry" && GameManager.Instance.currentLevel == myUnlockLevel && PlayerPrefs.GetInt("isLock" + gameObject.name) == 0)
        {
            if (PlayerPrefs.GetInt("FlavourRange") < 4)
            {
                PlayerPrefs.SetInt("FlavourRange", PlayerPrefs.GetInt("FlavourRange") +1);
            }
        }
        else if (gameObject.name == "AppleFruit" && GameManager.Instance.currentLevel == myUnlockLevel && PlayerPrefs.GetInt("isLock" + gameObject.name) == 0) {

            PlayerPrefs.SetInt("FruitsIncluded", 1);
        }
        else if (gameObject.name == "Almond" && GameManager.Instance.currentLevel == myUnlockLevel && PlayerPrefs.GetInt("isLock" + gameObject.name) == 0)
        {

            PlayerPrefs.SetInt("AlmondIncluded", 1);
        }
        else if (gameObject.name == "Bunty" && GameManager.Instance.currentLevel == myUnlockLevel && PlayerPrefs.GetInt("isLock" + gameObject.name) == 0)
        {

            PlayerPrefs.SetInt("BuntyIncluded", 1);
        }
        else if (gameObject.name == "Wafercon" && GameManager.Instance.currentLevel == myUnlockLevel && PlayerPrefs.GetInt("isLock" + gameObject.name) == 0)
        {

            PlayerPrefs.SetInt("AddOnIncluded", 1);
        }
    }

    public void OnItemClicked()
    {
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.Buttons[0]);

        Debug.Log("Button is  Clicked");
        if (!tick.activeSelf)
        {
            if (GameManager.Instance.currentLevel == 1)
            {
                tick.SetActive(true);
                // tickCount counts picks in the current pair: the first pick raises it from 0 to
                // 1, and the second raises it to 2, which sends the pair and drops the count back
                // to 1. Example: click A (0 to 1, A becomes item one), then click B (1 to 2, A's
                // tick hidden, pair A,B sent, then B becomes item one).
                GameManager.Instance.tickCount++;
                if (GameManager.Instance.tickCount == 2)
                {
                    GameManager.Instance.itemTwoClicked = gameObject;
                    GameManager.Instance.tickCount = 1;
                    GameManager.Instance.previousTick.SetActive(false);
                    CustomerManager.instance.TickBasedNaviagtion(GameManager.Instance.itemOneClicked, GameManager.Instance.itemTwoClicked);
                }


                // Tutorial steps keyed on the tick's parent name; each enables the next target's
                // collider, disables the current one and moves to the next instruction panel.
                if (tick.transform.parent.gameObject.name == "Circle")
                {
                    Gameplay.instance.plate3Collider.GetComponent<BoxCollider2D>().enabled = true;
                    Gameplay.instance.bowlCollider.GetComponent<BoxCollider2D>().enabled = false;
                    Gameplay.instance.tutorialInstructions[0].SetActive(false);
                    Gameplay.instance.tutorialInstructions[1].SetActive(true);
                }

                if (tick.transform.parent.gameObject.name == "Circle(Clone)")
                {
                    // Instructions 9 to 10 advance only when panel 9 is showing; bowlCollider is
                    // disabled on every Circle(Clone) pick at this level.
                    if (Gameplay.instance.tutorialInstructions[9].activeSelf)
                    {
                    Gameplay.instance.bowlCloneCollider.GetComponent<BoxCollider2D>().enabled = false;
                    Gameplay.instance.tutorialInstructions[9].SetActive(false);
                    Gameplay.instance.tutorialInstructions[10].SetActive(true);
                    }
                Debug.Log("FIRST TAP IN THE CIRCLE(CLONE) IT IS GOOD FOR ME");
                Gameplay.instance.bowlCollider.GetComponent<BoxCollider2D>().enabled = false;
                    
                }

                if (tick.transform.parent.gameObject.name == "Apple")
                {
                    Gameplay.instance.flavourCollider.GetComponent<BoxCollider2D>().enabled = false;
                    Gameplay.instance.bowlCloneCollider.GetComponent<BoxCollider2D>().enabled = true;
                    Gameplay.instance.tutorialInstructions[2].SetActive(false);
                    Gameplay.instance.tutorialInstructions[3].SetActive(true);
                }

                
                if (tick.transform.parent.gameObject.name == "Chocolate")
                {
                    Gameplay.instance.bowlCloneCollider.GetComponent<BoxCollider2D>().enabled = true;
                    Gameplay.instance.chocolateCollider.GetComponent<BoxCollider2D>().enabled = false;
                    Gameplay.instance.tutorialInstructions[7].SetActive(false);
                    Gameplay.instance.tutorialInstructions[8].SetActive(true);
                }
                

                // Set after the pairing so the code above hides the earlier pick's tick, not this
                // one.
                GameManager.Instance.previousTick = tick;
                isTick = true;
                GameManager.Instance.itemOneClicked = gameObject;
            }
            else
            {
                // Same pairing as level 1, without the tutorial steps.
                tick.SetActive(true);
                GameManager.Instance.tickCount++;
                Debug.Log(GameManager.Instance.tickCount);
                if (GameManager.Instance.tickCount == 2)
                {
                    GameManager.Instance.itemTwoClicked = gameObject;
                    GameManager.Instance.tickCount = 1;
                    GameManager.Instance.previousTick.SetActive(false);
                    CustomerManager.instance.TickBasedNaviagtion(GameManager.Instance.itemOneClicked, GameManager.Instance.itemTwoClicked);
                }
                GameManager.Instance.previousTick = tick;
                isTick = true;
                GameManager.Instance.itemOneClicked = gameObject;
            }
        }
        else
        {
            // Deselecting resets the count to 0 so the next pick starts a new pair; itemOneClicked
            // and previousTick keep their old objects.
            GameManager.Instance.tickCount = 0;
            tick.SetActive(false);
            isTick = false;
        }
    }
}
