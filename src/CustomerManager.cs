using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;

public class CustomerManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts reach the manager through CustomerManager.instance; if two
    /// copies wake, the later one replaces the reference.
    /// </summary>
    public static CustomerManager instance;
    /// <summary>
    /// Custom Variables
    /// </summary>
    CustomerProperties customerProp;
    /// <summary>
    /// Static, so it is shared by every CustomerManager and keeps its value across scene loads in
    /// one run; Start sets it back to zero.
    /// </summary>
    static int count = 0;
    int random = 0;
    /// <summary>
    /// Indexed by window: RandomCustomerSelector picks 0 to 2 for the right window,
    /// CustomerAppearenceAfterInterval 3 or 4 for the middle and CustomerAppearenceAfterInterval2 5
    /// to 7 for the left, because Random.Range with ints excludes its upper bound. Levels 7 to 10
    /// therefore need at least eight entries, each with a TweenPosition, a CustomerProperties and
    /// at least six customerRecipe objects.
    /// </summary>
    public GameObject[] customers; //To store our customer reference in array
    int randomCustomer = 0; // For getting random customer
    public GameObject dustBin;
    /// <summary>
    /// These three hold the customers index last sent to the right, middle and left window.
    /// CakeDestroyDelay reads them after a cake is served to find which customer to finish, using
    /// whatever index is stored when its wait ends.
    /// </summary>
    int randomRightCustomer = 0;
    int randomMiddleCustomer = 0;
    int randomLeftCustomer = 0;
   //  This is referance of our ovens used in our game
    public OvenProcess ovenProcess;

    /// <summary>
    /// Boolean Variables For Managing Gameflow
    /// </summary>
    bool matched = false;
    /// <summary>
    /// Per-plate progress, one flag per plate. A cake sets Filled when its base lands and
    /// FlavourFilled when flavoured, clears both when it goes into the oven, sets Filled, Baked and
    /// FlavourFilled again when it comes back, then ChocolatePoured, after which the fruit, almond,
    /// Bunty and add-on flags each allow one topping of that kind. ResetCakeBoolValues clears one
    /// plate's eight flags; ResetBoolValues clears all of them.
    /// </summary>
    bool isPlate1Filled = false;
    bool isPlate2Filled = false;
    bool isPlate3Filled = false;
    bool isPlate1FlavourFilled = false;
    bool isPlate2FlavourFilled = false;
    bool isPlate3FlavourFilled = false;
    bool isPlate1Baked = false;
    bool isPlate2Baked = false;
    bool isPlate3Baked = false;
    /// <summary>
    /// Chocolate is accepted only on a baked plate whose flag here is still false; once true, it
    /// opens the fruit, almond, Bunty and add-on steps for that plate.
    /// </summary>
    bool isChocolatePouredP1 = false;
    bool isChocolatePouredP2 = false;
    bool isChocolatePouredP3 = false;
    bool isFruitSelectedP1 = false;
    bool isFruitSelectedP2 = false;
    bool isFruitSelectedP3 = false;
    bool isAlmondSelectedP1 = false;
    bool isAlmondSelectedP2 = false;
    bool isAlmondSelectedP3 = false;
    bool isBuntySelectedP1 = false;
    bool isBuntySelectedP2 = false;
    bool isBuntySelectedP3 = false;
    bool isAddOnSelectedP1 = false;
    bool isAddOnSelectedP2 = false;
    bool isAddOnSelectedP3 = false;

    bool start = false;
    bool stop = false;
    /// <summary>
    /// One oven slot for all three plates: set when a cake goes in, cleared when a baked cake is
    /// dropped back on a plate or when a cake outside the plate bands is thrown in the dustbin, so
    /// a second cake cannot enter meanwhile.
    /// </summary>
    bool ovenOcuppied = false;

    /// <summary>
    /// Coins Animation Reference
    /// </summary>
    public GameObject coinAnimOnRight;
    /// <summary>
    /// Coin effects for the left and middle windows, with coinAnimOnRight above; CoinsAnimations
    /// chooses one by the serving tray's x and the OnFinish coin handlers play its tweens in turn.
    /// </summary>
    public GameObject coinAnimOnLeft;
    public GameObject coinAnimOnMiddle;

    /// <summary>
    /// Awake runs before any Start in the scene, so other scripts' Start methods can already use
    /// instance.
    /// </summary>
    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Calls the reset described on ResetBoolValues; it does not cancel pending Invoke calls and
    /// leaves the window flags on GameManager as they are.
    /// </summary>
    private void OnEnable()
    {
        ResetBoolValues();
       
    }
    void Start()
    {
        count = 0;
    }


    /// <summary>
    /// Runs on every enable, so re-enabling the manager starts all three plates and the oven empty.
    /// </summary>
    public void ResetBoolValues()
    {
        stop = false;
        start = true;
        ovenOcuppied = false;

        isPlate1Filled = false;
        isPlate2Filled = false;
        isPlate3Filled = false;

        isPlate1Baked = false;
        isPlate2Baked = false;
        isPlate3Baked = false;

        isPlate1FlavourFilled = false;
        isPlate2FlavourFilled = false;
        isPlate3FlavourFilled = false;

        isChocolatePouredP1 = false;
        isChocolatePouredP2 = false;
        isChocolatePouredP3 = false;

        isAddOnSelectedP1 = false;
        isAddOnSelectedP2 = false;
        isAddOnSelectedP3 = false;

        isFruitSelectedP1 = false;
        isFruitSelectedP2 = false;
        isFruitSelectedP3 = false;

        isAlmondSelectedP1 = false;
        isAlmondSelectedP2 = false;
        isAlmondSelectedP3 = false;

        isBuntySelectedP1 = false;
        isBuntySelectedP2 = false;
        isBuntySelectedP3 = false;

    }
    /// <summary>
    /// To select random customer as per current level 
    /// </summary>
    public void RandomCustomerSelector()
    {
        Debug.Log("In random customer selector");
        // Customers are spawned only at levels 1 to 10; at any other level the call does nothing.
        // Level 1 is the tutorial: it uses customers[0] without setting rightWindowEngaged and
        // turns on the first tutorial instruction.
        if (GameManager.Instance.currentLevel >= 1 && GameManager.Instance.currentLevel <= 10)
        {
            if (GameManager.Instance.currentLevel == 1)
            {
                customers[0].SetActive(true);
                // The first TweenPosition on a customer is its walk-in; ResetToBeginning before
                // PlayForward replays it from the start even when that customer object was shown
                // before. GenerateRandomRecipe then gives the customer a new order.
                customers[0].GetComponents<TweenPosition>()[0].ResetToBeginning();
                customers[0].GetComponents<TweenPosition>()[0].PlayForward();
                customers[0].GetComponent<CustomerProperties>().GenerateRandomRecipe();
                Gameplay.instance.tutorialInstructions[0].SetActive(true);
            }
            else
            {
                // From level 2 on the right window is refilled whenever it is free. The flag is
                // set before the customer is shown, so a second call while that customer is still
                // there leaves the window alone. Random.Range(0, 3) yields 0, 1 or 2.
                if (!GameManager.Instance.rightWindowEngaged)
                {
                    GameManager.Instance.rightWindowEngaged = true;
                    randomRightCustomer = UnityEngine.Random.Range(0, 3);
                    customers[randomRightCustomer].SetActive(true);
                    customers[randomRightCustomer].GetComponents<TweenPosition>()[0].ResetToBeginning();
                    customers[randomRightCustomer].GetComponents<TweenPosition>()[0].PlayForward();
                    customers[randomRightCustomer].GetComponent<CustomerProperties>().GenerateRandomRecipe();
                }
                // Levels 3 to 6 add a middle customer six seconds later. Invoke finds the method
                // by this name string, so renaming the method needs the string changed too; the
                // target rechecks middleWindowEngaged because the window may be taken during the
                // wait.
                if (GameManager.Instance.currentLevel >= 3 && GameManager.Instance.currentLevel <= 6 && !GameManager.Instance.middleWindowEngaged)
                {
                    Invoke("CustomerAppearenceAfterInterval", 6f);
                }
                // Levels 7 to 10 go through CustomerAppearenceAfterInterval2, which fills the left
                // window and, if the middle is free, queues the middle another 6 s later. With all
                // windows free at level 8, the right customer appears at once, the left at 6 s and
                // the middle at 12 s.
                if (GameManager.Instance.currentLevel >= 7 && GameManager.Instance.currentLevel <= 10 && !GameManager.Instance.leftWindowEngaged)
                {
                    Invoke("CustomerAppearenceAfterInterval2", 6f);
                }

            }
        }
    }
    /// <summary>
    /// Fills the middle window with customer 3 or 4 if it is still free when the delayed call
    /// arrives, so several queued calls cannot put two customers there.
    /// </summary>
    public void CustomerAppearenceAfterInterval()
    {
        if (!GameManager.Instance.middleWindowEngaged)
        {
            GameManager.Instance.middleWindowEngaged = true;
            // select customer
            randomMiddleCustomer = UnityEngine.Random.Range(3, 5);
            Debug.Log("Random customer is " + randomMiddleCustomer);
            customers[randomMiddleCustomer].SetActive(true);
            customers[randomMiddleCustomer].GetComponents<TweenPosition>()[0].ResetToBeginning();
            customers[randomMiddleCustomer].GetComponents<TweenPosition>()[0].PlayForward();
            customers[randomMiddleCustomer].GetComponent<CustomerProperties>().GenerateRandomRecipe();
        }
    }
    /// <summary>
    /// Scheduled for levels 7 to 10. It first queues the middle window 6 s further out when that
    /// window is free, then fills the left window; the level and leftWindowEngaged are checked
    /// again because six seconds have passed since scheduling.
    /// </summary>
    public void CustomerAppearenceAfterInterval2()
    {
        if (!GameManager.Instance.middleWindowEngaged)
        {
            Invoke("CustomerAppearenceAfterInterval", 6f);
        }
        if (GameManager.Instance.currentLevel >= 7 && GameManager.Instance.currentLevel <= 10 && !GameManager.Instance.leftWindowEngaged)
        {
            // Random.Range(5, 8) on the next line yields 5, 6 or 7, the left-window part of
            // customers.
            GameManager.Instance.leftWindowEngaged = true;
            // select customer
            randomLeftCustomer = UnityEngine.Random.Range(5, 8);
            Debug.Log("Random customer is " + randomLeftCustomer);
            customers[randomLeftCustomer].SetActive(true);
            customers[randomLeftCustomer].GetComponents<TweenPosition>()[0].ResetToBeginning();
            customers[randomLeftCustomer].GetComponents<TweenPosition>()[0].PlayForward();
            customers[randomLeftCustomer].GetComponent<CustomerProperties>().GenerateRandomRecipe();
        }
    }

    /// <summary>
    /// Called with the customers index of a right-window customer who is leaving. At level 1 the
    /// tutorial customer is hidden and the game ends at once, with no window bookkeeping.
    /// </summary>
    public void OnCustomerReturnRightWindow(int customer)
    {
        if (GameManager.Instance.currentLevel == 1)
        {
            customers[0].SetActive(false);
            Gameplay.instance.OnGameEnd();
        }
        else
        {
            Debug.Log("In the customer right window return");
            // The window is released and its six recipe objects hidden only while the window is
            // marked taken, so a repeated call for the same customer skips this; the loop needs
            // customerRecipe to have at least six entries.
            if (GameManager.Instance.rightWindowEngaged)
            {
                GameManager.Instance.rightWindowEngaged = false;
                for (int a = 0; a < 6; a++)
                {
                    customers[customer].GetComponent<CustomerProperties>().customerRecipe[a].SetActive(false);
                }
            }
            // After game time is up no new customer comes; the game ends when this return leaves
            // all three windows free, otherwise the remaining windows' own returns finish it.
            if (Gameplay.instance.isGameTimeEnd)
            {
                // CancelInvoke with no arguments drops every pending Invoke on this component, so
                // queued middle or left arrivals are cancelled as well.
                CancelInvoke();
                customers[customer].SetActive(false);

                if (!GameManager.Instance.rightWindowEngaged && !GameManager.Instance.leftWindowEngaged && !GameManager.Instance.middleWindowEngaged)
                {
                    Debug.Log("All Customers Ended");
                    Gameplay.instance.OnGameEnd();
                }
            }
            else
            {
                // While time remains the leaving customer is hidden and RandomCustomerSelector
                // runs, refilling the now-free right window at once and possibly queuing the other
                // windows again.
                customers[customer].SetActive(false);
                RandomCustomerSelector();
            }
        }
    }
    /// <summary>
    /// Same flow as the right window, without a tutorial case. Calling RandomCustomerSelector here
    /// refills the right window only if it is free; the middle window comes back through a fresh 6
    /// s Invoke, so at level 4 a middle customer leaving at t seconds is replaced at about t + 6.
    /// </summary>
    public void OnCustomerReturnMiddleWindow(int customer)
    {
        Debug.Log("In the customer middle window return");
        if (GameManager.Instance.middleWindowEngaged)
        {
            GameManager.Instance.middleWindowEngaged = false;
            for (int a = 0; a < 6; a++)
            {
                customers[customer].GetComponent<CustomerProperties>().customerRecipe[a].SetActive(false);

            }
        }
        // Any window's return can be the one that ends the game, as long as it finds all three
        // window flags cleared.
        if (Gameplay.instance.isGameTimeEnd)
        {
            CancelInvoke();
            customers[customer].SetActive(false);
            if (!GameManager.Instance.rightWindowEngaged && !GameManager.Instance.leftWindowEngaged && !GameManager.Instance.middleWindowEngaged)
            {
                Debug.Log("All Customers Ended");
                Gameplay.instance.OnGameEnd();
            }
        }
        else
        {
            customers[customer].SetActive(false);
            RandomCustomerSelector();

        }
    }
    /// <summary>
    /// Left-window return: the window flag and recipe objects are released only at levels 7 to 10,
    /// the levels that fill this window; the rest matches the other two windows.
    /// </summary>
    public void OnCustomerReturnLeftWindow(int customer)
    {
        Debug.Log("In the customer return");
        if (GameManager.Instance.leftWindowEngaged)
        {
            if (GameManager.Instance.currentLevel >= 7 && GameManager.Instance.currentLevel <= 10)
            {
                GameManager.Instance.leftWindowEngaged = false;
                for (int a = 0; a < 6; a++)
                {
                    customers[customer].GetComponent<CustomerProperties>().customerRecipe[a].SetActive(false);
                }
            }
        }
        if (Gameplay.instance.isGameTimeEnd)
        {
            CancelInvoke();
            customers[customer].SetActive(false);
            Debug.Log("customer should be set active off");
            if (!GameManager.Instance.rightWindowEngaged && !GameManager.Instance.leftWindowEngaged && !GameManager.Instance.middleWindowEngaged)
            {
                Debug.Log("All Customers Ended");
                Gameplay.instance.OnGameEnd();
            }
        }
        else
        {
            Debug.Log("customer should be set active off");
            customers[customer].SetActive(false);
            RandomCustomerSelector();
        }
    }
    /// <summary>
    /// Handles one drop of itemOne onto itemTwo, recognised purely by GameObject names. Base shapes
    /// on plates are handled first, each plate case returning once its pair of names fits; the rest
    /// is one else-if chain where the first pair that fits runs and nothing after it is tried, even
    /// when no plate band inside that branch applies. Cakes on the board are clones named
    /// "Circle(Clone)", "Heart(Clone)" or "Square(Clone)"; their tween slots are [0] to [2] for
    /// plates 1 to 3, [3] to the dustbin, [4] back from the oven and [5] to a customer's tray.
    /// </summary>
    public void TickBasedNaviagtion(GameObject itemOne, GameObject itemTwo)
    {
       
        //This code will decide whether the circle should fill the bowl or not.
        if (itemOne.name == "Circle" || itemOne.name == "Circle(Clone)")
        {
            // A base dropped on Plate1 does nothing while plate 1 is filled, but the return below
            // still runs, so a taken plate never falls through to the chain.
            if (itemTwo.name == "Plate1")
            {
                if (!isPlate1Filled)
                {
                    // Two cases share this block: the palette shape named "Circle" starts a new
                    // cake, and "Circle(Clone)" is an existing cake, usually one coming back out
                    // of the oven.
                    Vector3 position = itemOne.GetComponent<Transform>().localPosition;
                    Debug.Log(position);
                    if (itemOne.name == "Circle(Clone)")
                    {
                        // An existing cake is accepted on plate 1 unless its local x lies in (-1,
                        // 4), which covers the plate 2 band (-1, 0) and the plate 3 band (3, 4); a
                        // cake at x = -0.5 sitting on plate 2 is refused. A cake with
                        // GameManager.Instance.isBurnt set is refused too and stays where it is.
                        if (!(position.x > -1.0f && position.x < 4.0f) && !GameManager.Instance.isBurnt)
                        {
                            isPlate1Filled = true;
                            Debug.Log("Back from Oven");
                            // Reuses the oven tween: it now starts where its last run ended and
                            // ends at plate 1's spot, taken from the end point of tween [0].
                            itemOne.GetComponents<TweenPosition>()[4].from = itemOne.GetComponents<TweenPosition>()[4].to;
                            itemOne.GetComponents<TweenPosition>()[4].to = itemOne.GetComponents<TweenPosition>()[0].to;
                            itemOne.GetComponents<TweenPosition>()[4].ResetToBeginning();
                            itemOne.GetComponents<TweenPosition>()[4].PlayForward();
                            itemOne.GetComponent<TweenScale>().ResetToBeginning();
                            itemOne.GetComponent<TweenScale>().PlayForward();
                            // Returning to a plate empties the oven, and the cake counts as baked
                            // and flavoured, so only chocolate and the later steps apply to it.
                            ovenProcess.OvenReset();
                            ovenOcuppied = false;
                            isPlate1Baked = true;
                            isPlate1FlavourFilled = true;
                        }
                    }
                    if (itemOne.name == "Circle")
                    {
                        // The base code is "R" for a circle, "H" for a heart and "S" for a square;
                        // later steps append one character each, and the result is what
                        // RecipeCompare checks against the order. It is written on the palette
                        // item just before cloning, and GameManager.Instance.myCake restarts with
                        // the same letter.
                        itemOne.GetComponent<ItemProperty>().recipe = "R";
                        GameManager.Instance.myCake = "R";
                        isPlate1Filled = true;

                        // The clone is placed under the palette item's grandparent, beside the
                        // palette group rather than inside it.
                        GameObject mytransform = (itemOne.transform.parent).gameObject;

                        itemOne = Instantiate(itemOne);
                        itemOne.transform.parent = mytransform.transform.parent;
                        itemOne.tag = "Clone";
                        // Slot [0] slides the new cake to plate 1 while its TweenScale replays;
                        // the plate 2 and plate 3 branches use slots [1] and [2] the same way.
                        itemOne.GetComponents<TweenPosition>()[0].ResetToBeginning();
                        itemOne.GetComponents<TweenPosition>()[0].PlayForward();
                        itemOne.GetComponent<TweenScale>().ResetToBeginning();
                        itemOne.GetComponent<TweenScale>().PlayForward();
                        Debug.Log("Circle To Plate1 If Condition Ran");
                     

                    }
                    // A free plate's tick is hidden and GameManager.Instance.tickCount zeroed even
                    // when the band or burnt check above refused the cake; the plate needs a child
                    // named "Tick".
                    itemTwo.transform.Find("Tick").gameObject.SetActive(false);
                    GameManager.Instance.tickCount = 0;
                }
                return;
            }
        }
        if (itemOne.name == "Circle" || itemOne.name == "Circle(Clone)")
        {
            if (itemTwo.name == "Plate2")
            {
                if (!isPlate2Filled)
                {
                    Vector3 position = itemOne.GetComponent<Transform>().localPosition;
                    Debug.Log(position);
                    if (itemOne.name == "Circle(Clone)")
                    {
                        // For plate 2 a returning cake is refused when its x is in the plate 3
                        // band (3, 4) or the plate 1 band (-4, -3); x = 3.5 fails, while an x
                        // outside both bands passes.
                        if (!(position.x < 4 && position.x > 3.0f) && !( position.x < -3.0f && position.x > -4.0f ))
                        {
                            if ( !GameManager.Instance.isBurnt)
                            {
                                isPlate2Filled = true;
                                Debug.Log("Back from Oven");
                                itemOne.GetComponents<TweenPosition>()[4].from = itemOne.GetComponents<TweenPosition>()[4].to;
                                // The end point of tween [1] is plate 2's spot.
                                itemOne.GetComponents<TweenPosition>()[4].to = itemOne.GetComponents<TweenPosition>()[1].to;
                                itemOne.GetComponents<TweenPosition>()[4].ResetToBeginning();
                                itemOne.GetComponents<TweenPosition>()[4].PlayForward();
                                itemOne.GetComponent<TweenScale>().ResetToBeginning();
                                itemOne.GetComponent<TweenScale>().PlayForward();
                                ovenProcess.OvenReset();
                                ovenOcuppied = false;
                                isPlate2Baked = true;
                                isPlate2FlavourFilled = true;
                            }
                        }
                    }
                    if (itemOne.name == "Circle")
                    {

                        itemOne.GetComponent<ItemProperty>().recipe = "R";
                        GameManager.Instance.myCake = "R";
                        GameObject mytransform = (itemOne.transform.parent).gameObject;

                        itemOne = Instantiate(itemOne);
                        itemOne.transform.parent = mytransform.transform.parent;
                        itemOne.tag = "Clone";
                        
                        isPlate2Filled = true;
                        itemOne.GetComponents<TweenPosition>()[1].ResetToBeginning();
                        itemOne.GetComponents<TweenPosition>()[1].PlayForward();
                        itemOne.GetComponent<TweenScale>().ResetToBeginning();
                        itemOne.GetComponent<TweenScale>().PlayForward();
                        Debug.Log("Circle To Plate2 If Condition Ran");

                        
                    }
                    itemTwo.transform.Find("Tick").gameObject.SetActive(false);
                    GameManager.Instance.tickCount = 0;
                }
                return;
            }

        }
        if (itemOne.name == "Circle" || itemOne.name == "Circle(Clone)")
        {
            if (itemTwo.name == "Plate3")
            {
                if (!isPlate3Filled)
                {
                    Vector3 position = itemOne.GetComponent<Transform>().localPosition;
                    if (itemOne.name == "Circle(Clone)")
                    {
                        // For plate 3 the refused range (-4, 0) covers both the plate 1 band and
                        // the plate 2 band.
                        if (!(position.x < 0.0f && position.x > -4.0f) && !GameManager.Instance.isBurnt)
                        {

                            // Among the base-shape branches, only circle on plate 3 carries
                            // tutorial steps. Here the baked tutorial cake hands over to
                            // chocolate: the chocolate collider is enabled, plate 3's and the
                            // cake's colliders disabled, and instruction 6 gives way to 7.
                            if (GameManager.Instance.currentLevel == 1)
                            {
                                Gameplay.instance.chocolateCollider.GetComponent<BoxCollider2D>().enabled = true;
                                Gameplay.instance.plate3Collider.GetComponent<BoxCollider2D>().enabled = false;
                                Gameplay.instance.bowlCloneCollider.GetComponent<BoxCollider2D>().enabled = false;
                                Gameplay.instance.tutorialInstructions[6].SetActive(false);
                                Gameplay.instance.tutorialInstructions[7].SetActive(true);
                            }
                            isPlate3Filled = true;
                            Debug.Log("Back from Oven");
                            itemOne.GetComponents<TweenPosition>()[4].from = itemOne.GetComponents<TweenPosition>()[4].to;
                            itemOne.GetComponents<TweenPosition>()[4].to = itemOne.GetComponents<TweenPosition>()[2].to;
                            itemOne.GetComponents<TweenPosition>()[4].ResetToBeginning();
                            itemOne.GetComponents<TweenPosition>()[4].PlayForward();
                            itemOne.GetComponent<TweenScale>().ResetToBeginning();
                            itemOne.GetComponent<TweenScale>().PlayForward();
                            ovenProcess.OvenReset();
                            ovenOcuppied = false;
                            isPlate3Baked = true;
                            isPlate3FlavourFilled = true;
                        }
                    }
                    if (itemOne.name == "Circle")
                    {

                        itemOne.GetComponent<ItemProperty>().recipe = "R";
                        GameManager.Instance.myCake = "R";

                        GameObject mytransform = (itemOne.transform.parent).gameObject;
                        itemOne = Instantiate(itemOne);
                        itemOne.transform.parent = mytransform.transform.parent;
                        itemOne.tag = "Clone";
                        // In the tutorial the new cake is stored as
                        // Gameplay.instance.bowlCloneCollider so later steps can switch its
                        // collider; it starts disabled and the flavour collider is enabled, moving
                        // the player to instruction 2. From level 2 on the clone's collider is
                        // switched on.
                        if (GameManager.Instance.currentLevel == 1)
                        {
                            Debug.Log("BowlCloneCollider");
                            Gameplay.instance.bowlCloneCollider = itemOne;
                            itemOne.GetComponent<BoxCollider2D>().enabled = false;
                            Gameplay.instance.tutorialInstructions[1].SetActive(false);
                            Gameplay.instance.tutorialInstructions[2].SetActive(true);
                            Gameplay.instance.flavourCollider.GetComponent<BoxCollider2D>().enabled = true;
                        }
                        if(GameManager.Instance.currentLevel > 1)
                        {
                            itemOne.GetComponent<BoxCollider2D>().enabled = true;
                        }
                       
                        isPlate3Filled = true;
                        itemOne.GetComponents<TweenPosition>()[2].ResetToBeginning();
                        itemOne.GetComponents<TweenPosition>()[2].PlayForward();
                        itemOne.GetComponent<TweenScale>().ResetToBeginning();
                        itemOne.GetComponent<TweenScale>().PlayForward();
                        Debug.Log("Circle To Plate3 If Condition Ran");

                       
                    }
                    itemTwo.transform.Find("Tick").gameObject.SetActive(false);
                    GameManager.Instance.tickCount = 0;

                }
                return;
            }
        }

        //This code will decide whether the heart should fill the bowl or not.
        if (itemOne.name == "Heart" || itemOne.name == "Heart(Clone)")
        {
            // Heart cases mirror the circle ones with the same position bands and oven return,
            // differing in the base code "H" and in having no tutorial steps and no tag change.
            if (itemTwo.name == "Plate1")
            {
                if (!isPlate1Filled)
                {
                    Vector3 position = itemOne.GetComponent<Transform>().localPosition;
                    Debug.Log(position);
                    if (itemOne.name == "Heart(Clone)")
                    {
                        if (!(position.x > -1.0f && position.x < 4.0f) && !GameManager.Instance.isBurnt)
                        {
                            isPlate1Filled = true;
                            Debug.Log("Back from Oven");
                            itemOne.GetComponents<TweenPosition>()[4].from = itemOne.GetComponents<TweenPosition>()[4].to;
                            itemOne.GetComponents<TweenPosition>()[4].to = itemOne.GetComponents<TweenPosition>()[0].to;
                            itemOne.GetComponents<TweenPosition>()[4].ResetToBeginning();
                            itemOne.GetComponents<TweenPosition>()[4].PlayForward();
                            itemOne.GetComponent<TweenScale>().ResetToBeginning();
                            itemOne.GetComponent<TweenScale>().PlayForward();
                            ovenProcess.OvenReset();
                            ovenOcuppied = false;
                            isPlate1Baked = true;
                            isPlate1FlavourFilled = true;
                        }
                    }
                    if (itemOne.name == "Heart")
                    {

                        itemOne.GetComponent<ItemProperty>().recipe = "H";
                        GameManager.Instance.myCake = "H";
                        isPlate1Filled = true;
                        GameObject mytransform = (itemOne.transform.parent).gameObject;

                        itemOne = Instantiate(itemOne);
                        itemOne.transform.parent = mytransform.transform.parent;
                        itemOne.GetComponents<TweenPosition>()[0].ResetToBeginning();
                        itemOne.GetComponents<TweenPosition>()[0].PlayForward();
                        itemOne.GetComponent<TweenScale>().ResetToBeginning();
                        itemOne.GetComponent<TweenScale>().PlayForward();
                        Debug.Log("Heart To Plate1 If Condition Ran");

                      
                    }
                    itemTwo.transform.Find("Tick").gameObject.SetActive(false);
                    GameManager.Instance.tickCount = 0;
                }
                return;
            }
        }
        if (itemOne.name == "Heart" || itemOne.name == "Heart(Clone)")
        {
            if (itemTwo.name == "Plate2")
            {
                if (!isPlate2Filled)
                {
                    Vector3 position = itemOne.GetComponent<Transform>().localPosition;
                    Debug.Log(position);
                    if (itemOne.name == "Heart(Clone)")
                    {
                        if (!(position.x < 4.0f && position.x > 3.0f) && !(position.x < -3.0f && position.x > -4.0f) && !GameManager.Instance.isBurnt)
                        {
                            isPlate2Filled = true;
                            Debug.Log("Back from Oven");
                            itemOne.GetComponents<TweenPosition>()[4].from = itemOne.GetComponents<TweenPosition>()[4].to;
                            itemOne.GetComponents<TweenPosition>()[4].to = itemOne.GetComponents<TweenPosition>()[1].to;
                            itemOne.GetComponents<TweenPosition>()[4].ResetToBeginning();
                            itemOne.GetComponents<TweenPosition>()[4].PlayForward();
                            itemOne.GetComponent<TweenScale>().ResetToBeginning();
                            itemOne.GetComponent<TweenScale>().PlayForward();
                            ovenProcess.OvenReset();
                            ovenOcuppied = false;
                            isPlate2Baked = true;
                            isPlate2FlavourFilled = true;
                        }
                    }
                    if (itemOne.name == "Heart")
                    {

                        itemOne.GetComponent<ItemProperty>().recipe =  "H";
                        GameManager.Instance.myCake = "H";
                        GameObject mytransform = (itemOne.transform.parent).gameObject;

                        itemOne = Instantiate(itemOne);
                        itemOne.transform.parent = mytransform.transform.parent;
                        isPlate2Filled = true;
                        itemOne.GetComponents<TweenPosition>()[1].ResetToBeginning();
                        itemOne.GetComponents<TweenPosition>()[1].PlayForward();
                        itemOne.GetComponent<TweenScale>().ResetToBeginning();
                        itemOne.GetComponent<TweenScale>().PlayForward();
                        Debug.Log("Heart To Plate2 If Condition Ran");

                        
                    }

                    itemTwo.transform.Find("Tick").gameObject.SetActive(false);
                    GameManager.Instance.tickCount = 0;
                }
                return;
            }

        }
        if (itemOne.name == "Heart" || itemOne.name == "Heart(Clone)")
        {
            if (itemTwo.name == "Plate3")
            {
                if (!isPlate3Filled)
                {
                    Vector3 position = itemOne.GetComponent<Transform>().localPosition;
                    if (itemOne.name == "Heart(Clone)")
                    {
                        if (!(position.x < 0.0f && position.x > -4.0f) && !GameManager.Instance.isBurnt)
                        {
                            isPlate3Filled = true;
                            Debug.Log("Back from Oven");
                            itemOne.GetComponents<TweenPosition>()[4].from = itemOne.GetComponents<TweenPosition>()[4].to;
                            itemOne.GetComponents<TweenPosition>()[4].to = itemOne.GetComponents<TweenPosition>()[2].to;
                            itemOne.GetComponents<TweenPosition>()[4].ResetToBeginning();
                            itemOne.GetComponents<TweenPosition>()[4].PlayForward();
                            itemOne.GetComponent<TweenScale>().ResetToBeginning();
                            itemOne.GetComponent<TweenScale>().PlayForward();
                            ovenProcess.OvenReset();
                            ovenOcuppied = false;
                            isPlate3Baked = true;
                            isPlate3FlavourFilled = true;
                        }
                    }
                    if (itemOne.name == "Heart")
                    {

                        itemOne.GetComponent<ItemProperty>().recipe = "H";
                        GameManager.Instance.myCake = "H";
                        GameObject mytransform = (itemOne.transform.parent).gameObject;
                        itemOne = Instantiate(itemOne);
                        itemOne.transform.parent = mytransform.transform.parent;
                        isPlate3Filled = true;
                        itemOne.GetComponents<TweenPosition>()[2].ResetToBeginning();
                        itemOne.GetComponents<TweenPosition>()[2].PlayForward();
                        itemOne.GetComponent<TweenScale>().ResetToBeginning();
                        itemOne.GetComponent<TweenScale>().PlayForward();
                        Debug.Log("Heart To Plate3 If Condition Ran");

                        
                    }
                    itemTwo.transform.Find("Tick").gameObject.SetActive(false);
                    GameManager.Instance.tickCount = 0;
                }
                return;
            }

        }
        //This code will decide whether the square should fill the bowl or not.
        if (itemOne.name == "Square" || itemOne.name == "Square(Clone)")
        {
            // Square cases follow the same pattern as the heart ones with the base code "S".
            if (itemTwo.name == "Plate1")
            {
                if (!isPlate1Filled)
                {
                    Vector3 position = itemOne.GetComponent<Transform>().localPosition;
                    Debug.Log(position);
                    if (itemOne.name == "Square(Clone)")
                    {
                        if (!(position.x > -1.0f && position.x < 4.0f) && !GameManager.Instance.isBurnt)
                        {
                            isPlate1Filled = true;
                            Debug.Log("Back from Oven");
                            itemOne.GetComponents<TweenPosition>()[4].from = itemOne.GetComponents<TweenPosition>()[4].to;
                            itemOne.GetComponents<TweenPosition>()[4].to = itemOne.GetComponents<TweenPosition>()[0].to;
                            itemOne.GetComponents<TweenPosition>()[4].ResetToBeginning();
                            itemOne.GetComponents<TweenPosition>()[4].PlayForward();
                            itemOne.GetComponent<TweenScale>().ResetToBeginning();
                            itemOne.GetComponent<TweenScale>().PlayForward();
                            ovenProcess.OvenReset();
                            ovenOcuppied = false;
                            isPlate1Baked = true;
                            isPlate1FlavourFilled = true;
                        }
                    }
                    if (itemOne.name == "Square")
                    {

                        itemOne.GetComponent<ItemProperty>().recipe = "S";
                        GameManager.Instance.myCake = "S";
                        isPlate1Filled = true;
                        GameObject mytransform = (itemOne.transform.parent).gameObject;

                        itemOne = Instantiate(itemOne);
                        itemOne.transform.parent = mytransform.transform.parent;
                        itemOne.GetComponents<TweenPosition>()[0].ResetToBeginning();
                        itemOne.GetComponents<TweenPosition>()[0].PlayForward();
                        itemOne.GetComponent<TweenScale>().ResetToBeginning();
                        itemOne.GetComponent<TweenScale>().PlayForward();
                        Debug.Log("Square To Plate1 If Condition Ran");

                       
                    }

                    itemTwo.transform.Find("Tick").gameObject.SetActive(false);
                    GameManager.Instance.tickCount = 0;
                }
                return;
            }

        }
        if (itemOne.name == "Square" || itemOne.name == "Square(Clone)")
        {
            if (itemTwo.name == "Plate2")
            {
                if (!isPlate2Filled)
                {
                    Vector3 position = itemOne.GetComponent<Transform>().localPosition;
                    Debug.Log(position);
                    if (itemOne.name == "Square(Clone)")
                    {
                        if (!(position.x < 4.0f && position.x > 3.0f) && !(position.x < -3.0f && position.x > -4.0f) && !GameManager.Instance.isBurnt)
                        {
                            isPlate2Filled = true;
                            Debug.Log("Back from Oven");
                            itemOne.GetComponents<TweenPosition>()[4].from = itemOne.GetComponents<TweenPosition>()[4].to;
                            itemOne.GetComponents<TweenPosition>()[4].to = itemOne.GetComponents<TweenPosition>()[1].to;
                            itemOne.GetComponents<TweenPosition>()[4].ResetToBeginning();
                            itemOne.GetComponents<TweenPosition>()[4].PlayForward();
                            itemOne.GetComponent<TweenScale>().ResetToBeginning();
                            itemOne.GetComponent<TweenScale>().PlayForward();
                            ovenProcess.OvenReset();
                            ovenOcuppied = false;
                            isPlate2Baked = true;
                            isPlate2FlavourFilled = true;
                        }
                    }
                    if (itemOne.name == "Square")
                    {
                        itemOne.GetComponent<ItemProperty>().recipe = "S";
                        GameManager.Instance.myCake = "S";
                        GameObject mytransform = (itemOne.transform.parent).gameObject;

                        itemOne = Instantiate(itemOne);
                        itemOne.transform.parent = mytransform.transform.parent;
                        isPlate2Filled = true;
                        itemOne.GetComponents<TweenPosition>()[1].ResetToBeginning();
                        itemOne.GetComponents<TweenPosition>()[1].PlayForward();
                        itemOne.GetComponent<TweenScale>().ResetToBeginning();
                        itemOne.GetComponent<TweenScale>().PlayForward();
                        Debug.Log("Square To Plate2 If Condition Ran");

                       
                    }
                    itemTwo.transform.Find("Tick").gameObject.SetActive(false);
                    GameManager.Instance.tickCount = 0;
                }
                return;
            }

        }
        if (itemOne.name == "Square" || itemOne.name == "Square(Clone)")
        {
            if (itemTwo.name == "Plate3")
            {
                if (!isPlate3Filled)
                {
                    Vector3 position = itemOne.GetComponent<Transform>().localPosition;
                    Debug.Log(position);
                    if (itemOne.name == "Square(Clone)")
                    {
                        if (!(position.x < 0.0f && position.x > -4.0f) && !GameManager.Instance.isBurnt)
                        {
                            isPlate3Filled = true;
                            Debug.Log("Back from Oven");
                            itemOne.GetComponents<TweenPosition>()[4].from = itemOne.GetComponents<TweenPosition>()[4].to;
                            itemOne.GetComponents<TweenPosition>()[4].to = itemOne.GetComponents<TweenPosition>()[2].to;
                            itemOne.GetComponents<TweenPosition>()[4].ResetToBeginning();
                            itemOne.GetComponents<TweenPosition>()[4].PlayForward();
                            itemOne.GetComponent<TweenScale>().ResetToBeginning();
                            itemOne.GetComponent<TweenScale>().PlayForward();
                            ovenProcess.OvenReset();
                            ovenOcuppied = false;
                            isPlate3Baked = true;
                            isPlate3FlavourFilled = true;
                        }
                    }
                    if (itemOne.name == "Square")
                    {

                        itemOne.GetComponent<ItemProperty>().recipe = "S";
                        GameManager.Instance.myCake = "S";
                        GameObject mytransform = (itemOne.transform.parent).gameObject;

                        itemOne = Instantiate(itemOne);
                        itemOne.transform.parent = mytransform.transform.parent;
                        isPlate3Filled = true;
                        itemOne.GetComponents<TweenPosition>()[2].ResetToBeginning();
                        itemOne.GetComponents<TweenPosition>()[2].PlayForward();
                        itemOne.GetComponent<TweenScale>().ResetToBeginning();
                        itemOne.GetComponent<TweenScale>().PlayForward();
                        Debug.Log("Square To Plate3 If Condition Ran");

                       
                    }
                    itemTwo.transform.Find("Tick").gameObject.SetActive(false);
                    GameManager.Instance.tickCount = 0;
                }
                return;
            }
        }

        /// <summary>
        /// Cake Flavour Filler
        /// </summary>
        /// 
        if (itemOne.name == "Vanilla" && itemTwo.name == GetNameOfItem(itemTwo.name))
        {

            // Flavour step. The target must be a cake, since GetNameOfItem returns its argument
            // only for the three clone names. The cake's own x picks the plate, (-4, -3) plate 1,
            // (-1, 0) plate 2, (3, 4) plate 3, and that plate needs a base and no flavour yet.
            Debug.Log("Flavour Vanilla");
            if (itemTwo.name != null)
            {
                var txt = itemTwo.transform.Find("EarnedCoins").gameObject.GetComponent<Text>();
                Vector3 position = itemTwo.GetComponent<Transform>().localPosition;
                if (position.x > -4.0f && position.x < -3.0f && isPlate1Filled && !isPlate1FlavourFilled)
                {
                    // Vanilla appends "2" to the cake's recipe; strawberry appends "3" and apple
                    // "1".
                    itemTwo.GetComponent<ItemProperty>().recipe += "2";
                    // The flavour price is written, not added, into the cake's EarnedCoins text,
                    // starting its running price; chocolate and toppings later parse it and add
                    // their own prices. With made-up prices of 10 for flavour and 5 for chocolate,
                    // the text reads "10" and then "15".
                    txt.text = GameManager.Instance.flavourPrice.ToString();
                    // FillVanilla shows the flavour and also hides the tick, which the flavour
                    // branches do not do themselves, so a flavour drop that fits no plate leaves
                    // the tick showing.
                    FillVanilla(itemTwo);
                    isPlate1FlavourFilled = true;
                    Debug.Log("isPlate1FlavourFilled " + isPlate1FlavourFilled);
                }
                else if (position.x > -1.0f && position.x < 0.0f && isPlate2Filled && !isPlate2FlavourFilled)
                {
                    itemTwo.GetComponent<ItemProperty>().recipe += "2";
                    txt.text = GameManager.Instance.flavourPrice.ToString();
                    FillVanilla(itemTwo);
                    isPlate2FlavourFilled = true;
                    Debug.Log("isPlate2FlavourFilled " + isPlate2FlavourFilled);
                }
                else if (position.x > 3.0f && position.x < 4.0f && isPlate3Filled && !isPlate3FlavourFilled)
                {
                    itemTwo.GetComponent<ItemProperty>().recipe += "2";
                    txt.text = GameManager.Instance.flavourPrice.ToString();
                    FillVanilla(itemTwo);
                    isPlate3FlavourFilled = true;
                    Debug.Log("isPlate3FlavourFilled " + isPlate3FlavourFilled);
                }
                Debug.Log("My Recipe is " + itemTwo.GetComponent<ItemProperty>().recipe);
            }
        }
        else
      if (itemOne.name == "Strawberry" && itemTwo.name == GetNameOfItem(itemTwo.name))
        {

            Debug.Log("Flavour Strawberry");
            if (itemTwo.name != null)
            {
                var txt = itemTwo.transform.Find("EarnedCoins").gameObject.GetComponent<Text>();
                Vector3 position = itemTwo.GetComponent<Transform>().localPosition;
                        if (position.x > -4.0f && position.x < -3.0f && isPlate1Filled && !isPlate1FlavourFilled)
                        {
                            // Strawberry's "3" is appended to the cake's recipe and to
                            // GameManager.Instance.myCake.
                            itemTwo.GetComponent<ItemProperty>().recipe += "3";
                            GameManager.Instance.myCake += "3";
                            txt.text = GameManager.Instance.flavourPrice.ToString();
                            FillStrawberry(itemTwo);
                            isPlate1FlavourFilled = true;
                            Debug.Log("isPlate1FlavourFilled " + isPlate1FlavourFilled);
                        }
                        else if (position.x < 0.0f && position.x > -1.0f && isPlate2Filled && !isPlate2FlavourFilled)
                        {
                            itemTwo.GetComponent<ItemProperty>().recipe += "3";
                            GameManager.Instance.myCake += "3";
                            txt.text = GameManager.Instance.flavourPrice.ToString();
                            FillStrawberry(itemTwo);
                            isPlate2FlavourFilled = true;
                            Debug.Log("isPlate2FlavourFilled " + isPlate2FlavourFilled);
                        }
                        else if (position.x > 3.0f && position.x < 4.0f && isPlate3Filled && !isPlate3FlavourFilled)
                        {
                            itemTwo.GetComponent<ItemProperty>().recipe += "3";
                            GameManager.Instance.myCake += "3";
                            txt.text = GameManager.Instance.flavourPrice.ToString();
                            FillStrawberry(itemTwo);
                            isPlate3FlavourFilled = true;
                            Debug.Log("isPlate3FlavourFilled " + isPlate3FlavourFilled);
                        }
                        Debug.Log("My Recipe is " + itemTwo.GetComponent<ItemProperty>().recipe);
                    
                }

            }
        else
      if (itemOne.name == "Apple" && itemTwo.name == GetNameOfItem(itemTwo.name))
        {

            Debug.Log("Flavour Apple");
            if (itemTwo.name != null)
            {
                var txt = itemTwo.transform.Find("EarnedCoins").gameObject.GetComponent<Text>();
                Vector3 position = itemTwo.GetComponent<Transform>().localPosition;
                if (position.x > -4.0f && position.x < -3.0f && isPlate1Filled && !isPlate1FlavourFilled)
                {
                    // Apple's "1" is appended to the cake's recipe and to
                    // GameManager.Instance.myCake.
                    itemTwo.GetComponent<ItemProperty>().recipe += "1";
                    GameManager.Instance.myCake += "1";
                    txt.text = GameManager.Instance.flavourPrice.ToString();
                    FillApple(itemTwo);
                    isPlate1FlavourFilled = true;
                    Debug.Log("isPlate1FlavourFilled " + isPlate1FlavourFilled);
                }
                else if (position.x > -1.0f && position.x < 0.0f && isPlate2Filled && !isPlate2FlavourFilled)
                {
                    itemTwo.GetComponent<ItemProperty>().recipe += "1";
                    GameManager.Instance.myCake += "1";
                    txt.text = GameManager.Instance.flavourPrice.ToString();
                    FillApple(itemTwo);
                    isPlate2FlavourFilled = true;
                    Debug.Log("isPlate2FlavourFilled " + isPlate2FlavourFilled);
                }
                else if (position.x > 3.0f && position.x < 4.0f && isPlate3Filled && !isPlate3FlavourFilled)
                {
                    itemTwo.GetComponent<ItemProperty>().recipe += "1";
                    GameManager.Instance.myCake += "1";
                    txt.text = GameManager.Instance.flavourPrice.ToString();
                    FillApple(itemTwo);
                    isPlate3FlavourFilled = true;
                    // Tutorial: after the plate 3 cake is flavoured, the flavour and cake
                    // colliders are disabled, the oven collider enabled, instruction 3 gives way
                    // to 4, and the cake's OnItemClicked is called as if the player had clicked
                    // it.
                    if (GameManager.Instance.currentLevel == 1)
                    {
                        Gameplay.instance.tutorialInstructions[3].SetActive(false);
                        Gameplay.instance.tutorialInstructions[4].SetActive(true);
                        Gameplay.instance.flavourCollider.GetComponent<BoxCollider2D>().enabled = false;
                        Gameplay.instance.bowlCloneCollider.GetComponent<BoxCollider2D>().enabled = false;
                        Gameplay.instance.OvenCollider.GetComponent<BoxCollider2D>().enabled = true;
                        itemTwo.GetComponent<ItemProperty>().OnItemClicked();
                       
                    }
                    Debug.Log("isPlate3FlavourFilled " + isPlate3FlavourFilled);
                }
                Debug.Log("My Recipe is " + itemTwo.GetComponent<ItemProperty>().recipe);
            }
        }
        else
        if (itemOne.name == GetNameOfItem(itemOne.name) && itemTwo.name == "Oven")
        {

            // Oven step for a cake dropped on the object named "Oven". Its x band names the plate
            // it sits on, which must be flavoured and not yet baked, and the oven must be empty; a
            // plate 2 cake at x = -0.5 with isPlate2FlavourFilled true goes in when ovenOcuppied
            // is false.
            Vector3 position = itemOne.GetComponent<Transform>().localPosition;
            Debug.Log("In the Oven");

            
            if (position.x > -4.0f && position.x < -3.0f && isPlate1FlavourFilled && !ovenOcuppied && !isPlate1Baked)
            {
                Debug.Log("In the oven Process");
                // Clearing Filled and FlavourFilled makes the plate count as empty while its cake
                // bakes, so a new base may be started on it; the baked cake can then return to any
                // plate whose Filled flag is false and whose band check it passes.
                isPlate1Filled = false;
                isPlate1FlavourFilled = false;
                ovenOcuppied = true;
                // OvenProcess.InOven is handed the cake and the oven object from here.
                ovenProcess.InOven(itemOne, itemTwo);
                Debug.Log("isPlate1Filled " + isPlate1Filled);
            }
            else if (position.x > -1.0f && position.x < 0.0f && isPlate2FlavourFilled && !ovenOcuppied && !isPlate2Baked)
            {
                Debug.Log("In the oven Process");
                isPlate2Filled = false;
                isPlate2FlavourFilled = false;
                ovenOcuppied = true;
                ovenProcess.InOven(itemOne, itemTwo);
                Debug.Log("isPlate2Filled " + isPlate2Filled);
            }
            else if (position.x > 3.0f && position.x < 4.0f && isPlate3FlavourFilled && !ovenOcuppied && !isPlate3Baked)
            {
                Debug.Log("In the oven Process");
                isPlate3Filled = false;
                isPlate3FlavourFilled = false;
                ovenOcuppied = true;
                ovenProcess.InOven(itemOne, itemTwo);
                Debug.Log("isPlate3Filled " + isPlate3Filled);
                // Tutorial: once the cake is in, plate 3's and the oven's colliders are disabled
                // and instruction 4 is hidden.
                if (GameManager.Instance.currentLevel == 1)
                {
                    Gameplay.instance.plate3Collider.GetComponent<BoxCollider2D>().enabled = false;
                    Gameplay.instance.OvenCollider.GetComponent<BoxCollider2D>().enabled = false;
                    Gameplay.instance.tutorialInstructions[4].SetActive(false);

                }

            }
            // The oven's tick is hidden and tickCount zeroed even when no plate condition held.
            itemTwo.transform.Find("Tick").gameObject.SetActive(false);
            GameManager.Instance.tickCount = 0;
        }

        /// <summary>
        /// Cake Shape Changer 
        /// </summary>

        else
        if (itemOne.name == "Chocolate" && itemTwo.name == GetNameOfItem(itemTwo.name))
        {
            // Chocolate step on a cake. The plate must be baked and not yet chocolate-poured; the
            // cake's x picks the plate, and in this and the topping steps plate 3 takes x in (3,
            // 3.5) rather than (3, 4).
            Debug.Log("Chocolate is selected");
            var txt = itemTwo.transform.Find("EarnedCoins").gameObject.GetComponent<Text>();
            Vector3 position = itemTwo.GetComponent<Transform>().localPosition;
            if (position.x > -4.0f && position.x < -3.0f && isPlate1Baked && !isChocolatePouredP1)
            {
                // Chocolate appends "4" to the cake's recipe and to myCake.
                itemTwo.GetComponent<ItemProperty>().recipe += "4";
                GameManager.Instance.myCake += "4";
                // Adds the chocolate price to the running total; int.Parse throws unless the text
                // is a number, which the flavour step wrote before the cake could be baked.
                var gotText = int.Parse(txt.text);
                txt.text = (gotText + GameManager.Instance.chocolatePrice).ToString();

                // A copy of the chocolate source plays the pour, using tween slot [0], [1] or [2]
                // for plate 1, 2 or 3, and ChocolateHandleDestroy removes it after 1 s with that
                // plate's mixing sound.
                var instance = Instantiate(itemOne);
                instance.transform.SetParent(itemOne.transform.parent);

                Debug.Log("Chocolate is selected and in the ifff");

                instance.GetComponents<TweenPosition>()[0].ResetToBeginning();
                instance.GetComponents<TweenPosition>()[0].PlayForward();
                StartCoroutine(ChocolateHandleDestroy(instance, 1));
                // The cake's collider is switched off before ChocolateAnimation.ChangeCakeShape is
                // given the cake.
                itemTwo.GetComponent<BoxCollider2D>().enabled = false;
                ChocolateAnimation.instance.ChangeCakeShape(itemTwo);
                isChocolatePouredP1 = true;


            }
            else if (position.x > -1.0f && position.x < 0.0f && isPlate2Baked && !isChocolatePouredP2)
            {
                itemTwo.GetComponent<ItemProperty>().recipe += "4";
                GameManager.Instance.myCake += "4";
                var gotText = int.Parse(txt.text);
                txt.text = (gotText + GameManager.Instance.chocolatePrice).ToString();

                var instance = Instantiate(itemOne);
                instance.transform.SetParent(itemOne.transform.parent);
                Debug.Log("Chocolate is selected and in the ifff");
                instance.GetComponents<TweenPosition>()[1].ResetToBeginning();
                instance.GetComponents<TweenPosition>()[1].PlayForward();
                StartCoroutine(ChocolateHandleDestroy(instance, 2));
                 itemTwo.GetComponent<BoxCollider2D>().enabled = false;
                ChocolateAnimation.instance.ChangeCakeShape(itemTwo);
                isChocolatePouredP2 = true;

            }
            else if (position.x > 3.0f && position.x < 3.5 && isPlate3Baked && !isChocolatePouredP3)
            {
                itemTwo.GetComponent<ItemProperty>().recipe += "4";
                GameManager.Instance.myCake += "4";
                var gotText = int.Parse(txt.text);
                txt.text = (gotText + GameManager.Instance.chocolatePrice).ToString();

                var instance = Instantiate(itemOne);
                instance.transform.SetParent(itemOne.transform.parent);
                Debug.Log("Chocolate is selected and in the ifff");
                instance.GetComponents<TweenPosition>()[2].ResetToBeginning();
                instance.GetComponents<TweenPosition>()[2].PlayForward();
                StartCoroutine(ChocolateHandleDestroy(instance, 3));
                itemTwo.GetComponent<BoxCollider2D>().enabled = false;
                ChocolateAnimation.instance.ChangeCakeShape(itemTwo);
                isChocolatePouredP3 = true;
                // In the tutorial, finishing chocolate on plate 3 hides instruction 8.
                if (GameManager.Instance.currentLevel == 1)
                {
                    Debug.Log( Gameplay.instance.recipeCollider.GetComponent<BoxCollider2D>().enabled);
                    
                    Gameplay.instance.tutorialInstructions[8].SetActive(false);
                }
               
            }
            itemTwo.transform.Find("Tick").gameObject.SetActive(false);
            GameManager.Instance.tickCount = 0;
            Debug.Log("My Recipe is " + itemTwo.GetComponent<ItemProperty>().recipe);
        }

        /// <summary>
        /// Cake Fruit,Almond,bunty
        /// </summary>
        /// 
        else
        if (itemOne.name == GetNameOfFruit(itemOne.name) && itemTwo.name == GetNameOfItem(itemTwo.name))
        {
            // Fruit step for the names GetNameOfFruit accepts: "StrawberryFruit", "AppleFruit" and
            // "CherryFruit". After chocolate one fruit per plate is allowed, independent of
            // almond, Bunty and add-on, which may come in any order.
            Vector3 position = itemTwo.GetComponent<Transform>().localPosition;
            if (position.x > -4.0f && position.x < -3.0f && isChocolatePouredP1 && !isFruitSelectedP1)
            {
                // Fruit codes on the cake's recipe: apple "7", cherry "5", strawberry "6".
                if(itemOne.name == "AppleFruit")
                {
                    itemTwo.GetComponent<ItemProperty>().recipe += "7";
                }
                else if (itemOne.name == "CherryFruit")
                {
                    itemTwo.GetComponent<ItemProperty>().recipe += "5";
                }
                else if (itemOne.name == "StrawberryFruit")
                {
                    itemTwo.GetComponent<ItemProperty>().recipe += "6";
                }
                // Adds the fruit price to the cake's running total in EarnedCoins.
                var txt = itemTwo.transform.Find("EarnedCoins").gameObject.GetComponent<Text>();
                var gotText = int.Parse(txt.text);
                txt.text = (gotText + GameManager.Instance.fruitPrice).ToString();
                Debug.Log("Fruit is Selected");
                // The cake's Fruit child takes the dropped fruit's sprite and is shown, so one
                // child serves all three fruits.
                itemTwo.transform.Find("Fruit").gameObject.GetComponent<SpriteRenderer>().sprite = itemOne.GetComponent<SpriteRenderer>().sprite;
                itemTwo.transform.Find("Fruit").gameObject.SetActive(true);
                isFruitSelectedP1 = true;

            }
            else if (position.x > -1.0f && position.x < 0.0f && isChocolatePouredP2 && !isFruitSelectedP2)
            {
                if (itemOne.name == "AppleFruit")
                {
                    itemTwo.GetComponent<ItemProperty>().recipe += "7";
                }
                else if (itemOne.name == "CherryFruit")
                {
                    itemTwo.GetComponent<ItemProperty>().recipe += "5";
                }
                else if (itemOne.name == "StrawberryFruit")
                {
                    itemTwo.GetComponent<ItemProperty>().recipe += "6";
                }
                var txt = itemTwo.transform.Find("EarnedCoins").gameObject.GetComponent<Text>();
                var gotText = int.Parse(txt.text);
                txt.text = (gotText + GameManager.Instance.fruitPrice).ToString();
                Debug.Log("Fruit is Selected");
                itemTwo.transform.Find("Fruit").gameObject.GetComponent<SpriteRenderer>().sprite = itemOne.GetComponent<SpriteRenderer>().sprite;
                itemTwo.transform.Find("Fruit").gameObject.SetActive(true);
                isFruitSelectedP2 = true;
            }
            else if (position.x > 3.0f && position.x < 3.5 && isChocolatePouredP3 && !isFruitSelectedP3)
            {
                if (itemOne.name == "AppleFruit")
                {
                    itemTwo.GetComponent<ItemProperty>().recipe += "7";
                }
                else if (itemOne.name == "CherryFruit")
                {
                    itemTwo.GetComponent<ItemProperty>().recipe += "5";
                }
                else if (itemOne.name == "StrawberryFruit")
                {
                    itemTwo.GetComponent<ItemProperty>().recipe += "6";
                }
                var txt = itemTwo.transform.Find("EarnedCoins").gameObject.GetComponent<Text>();
                var gotText = int.Parse(txt.text);
                txt.text = (gotText + GameManager.Instance.fruitPrice).ToString();
                Debug.Log("Fruit is Selected");
                itemTwo.transform.Find("Fruit").gameObject.GetComponent<SpriteRenderer>().sprite = itemOne.GetComponent<SpriteRenderer>().sprite;
                itemTwo.transform.Find("Fruit").gameObject.SetActive(true);
                isFruitSelectedP3 = true;
            }
            // The tick is hidden even when no plate accepted the fruit.
            itemTwo.transform.Find("Tick").gameObject.SetActive(false);
            GameManager.Instance.tickCount = 0;
        }
        else
         if (itemOne.name == "Almond" && itemTwo.name == GetNameOfItem(itemTwo.name))
        {
            // Almond topping: code "8" on both the recipe and myCake, the almond price added, and
            // the cake's Almond child shown; one per plate after chocolate.
            Vector3 position = itemTwo.GetComponent<Transform>().localPosition;
            if (position.x > -4.0f && position.x < -3.0f && isChocolatePouredP1 && !isAlmondSelectedP1)
            {
                itemTwo.GetComponent<ItemProperty>().recipe += "8";
                GameManager.Instance.myCake += "8";
                var txt = itemTwo.transform.Find("EarnedCoins").gameObject.GetComponent<Text>();
                var gotText = int.Parse(txt.text);
                txt.text = (gotText + GameManager.Instance.almondPrice).ToString();
                itemTwo.transform.Find("Almond").gameObject.SetActive(true);
                isAlmondSelectedP1 = true;
            }
            else if (position.x > -1.0f && position.x < 0.0f && isChocolatePouredP2 && !isAlmondSelectedP2)
            {
                itemTwo.GetComponent<ItemProperty>().recipe += "8";
                GameManager.Instance.myCake += "8";
                var txt = itemTwo.transform.Find("EarnedCoins").gameObject.GetComponent<Text>();
                var gotText = int.Parse(txt.text);
                txt.text = (gotText + GameManager.Instance.almondPrice).ToString();
                itemTwo.transform.Find("Almond").gameObject.SetActive(true);
                isAlmondSelectedP2 = true;
            }
            else if (position.x > 3.0f && position.x < 3.5 && isChocolatePouredP3 && !isAlmondSelectedP3)
            {
                itemTwo.GetComponent<ItemProperty>().recipe += "8";
                GameManager.Instance.myCake += "8";
                var txt = itemTwo.transform.Find("EarnedCoins").gameObject.GetComponent<Text>();
                var gotText = int.Parse(txt.text);
                txt.text = (gotText + GameManager.Instance.almondPrice).ToString();
                itemTwo.transform.Find("Almond").gameObject.SetActive(true);
                isAlmondSelectedP3 = true;
            }
            itemTwo.transform.Find("Tick").gameObject.SetActive(false);
            GameManager.Instance.tickCount = 0;
        }
        else
         if (itemOne.name == "Bunty" && itemTwo.name == GetNameOfItem(itemTwo.name))
        {
            // Bunty topping: code "9" on both the recipe and myCake, the Bunty price added, and
            // the Bunty child shown, with the same bands and chocolate precondition as almond.
            Vector3 position = itemTwo.GetComponent<Transform>().localPosition;
            if (position.x > -4.0f && position.x < -3.0f && isChocolatePouredP1 && !isBuntySelectedP1)
            {
                itemTwo.GetComponent<ItemProperty>().recipe += "9";
                GameManager.Instance.myCake += "9";
                var txt = itemTwo.transform.Find("EarnedCoins").gameObject.GetComponent<Text>();
                var gotText = int.Parse(txt.text);
                txt.text = (gotText + GameManager.Instance.buntyPrice).ToString();
                itemTwo.transform.Find("Bunty").gameObject.SetActive(true);
                isBuntySelectedP1 = true;
            }
            else if (position.x > -1.0f && position.x < 0.0f && isChocolatePouredP2 && !isBuntySelectedP2)
            {
                itemTwo.GetComponent<ItemProperty>().recipe += "9";
                GameManager.Instance.myCake += "9";
                var txt = itemTwo.transform.Find("EarnedCoins").gameObject.GetComponent<Text>();
                var gotText = int.Parse(txt.text);
                txt.text = (gotText + GameManager.Instance.buntyPrice).ToString();
                itemTwo.transform.Find("Bunty").gameObject.SetActive(true);
                isBuntySelectedP2 = true;
            }
            else if (position.x > 3.0f && position.x < 3.5 && isChocolatePouredP3 && !isBuntySelectedP3)
            {
                itemTwo.GetComponent<ItemProperty>().recipe += "9";
                GameManager.Instance.myCake += "9";
                var txt = itemTwo.transform.Find("EarnedCoins").gameObject.GetComponent<Text>();
                var gotText = int.Parse(txt.text);
                txt.text = (gotText + GameManager.Instance.buntyPrice).ToString();
                itemTwo.transform.Find("Bunty").gameObject.SetActive(true);
                isBuntySelectedP3 = true;
            }
            itemTwo.transform.Find("Tick").gameObject.SetActive(false);
            GameManager.Instance.tickCount = 0;
        }

        /// <summary>
        /// AddOn Code
        /// </summary>
        /// 
        else
        if (itemOne.name == GetNameOfAddOn(itemOne.name) && itemTwo.name == GetNameOfItem(itemTwo.name))
        {

            // Add-on step for the names GetNameOfAddOn accepts, "Wafer" coded "w" and "Wafercon"
            // coded "c". The AddOn child takes the dropped item's sprite, the cake's collider is
            // switched off and AddOnAnimation is given the plate number 1 to 3.
            Vector3 position = itemTwo.GetComponent<Transform>().localPosition;
            
            if (position.x > -4.0f && position.x < -3.0f && isChocolatePouredP1 && !isAddOnSelectedP1)
            {
                if(itemOne.name == "Wafer")
                {
                    itemTwo.GetComponent<ItemProperty>().recipe += "w";
                }
                else if (itemOne.name == "Wafercon")
                {
                    itemTwo.GetComponent<ItemProperty>().recipe += "c";
                }
                var txt = itemTwo.transform.Find("EarnedCoins").gameObject.GetComponent<Text>();
                var gotText = int.Parse(txt.text);
                txt.text = (gotText + GameManager.Instance.addOnPrice).ToString();
                itemTwo.transform.Find("AddOn").gameObject.GetComponent<SpriteRenderer>().sprite = itemOne.GetComponent<SpriteRenderer>().sprite;
                itemTwo.GetComponent<BoxCollider2D>().enabled = false;
                Debug.Log("AddOn to Plate1");
                AddOnAnimation.instance.ChangeAddOnShape(itemTwo, 1);
                isAddOnSelectedP1 = true;

            }
            else if (position.x > -1.0f && position.x < 0.0f && isChocolatePouredP2 && !isAddOnSelectedP2)
            {
                if (itemOne.name == "Wafer")
                {
                    itemTwo.GetComponent<ItemProperty>().recipe += "w";
                }
                else if (itemOne.name == "Wafercon")
                {
                    itemTwo.GetComponent<ItemProperty>().recipe += "c";
                }
                var txt = itemTwo.transform.Find("EarnedCoins").gameObject.GetComponent<Text>();
                var gotText = int.Parse(txt.text);
                txt.text = (gotText + GameManager.Instance.addOnPrice).ToString();
                itemTwo.transform.Find("AddOn").gameObject.GetComponent<SpriteRenderer>().sprite = itemOne.GetComponent<SpriteRenderer>().sprite;
                itemTwo.GetComponent<BoxCollider2D>().enabled = false;
                Debug.Log("AddOn to Plate2");
                AddOnAnimation.instance.ChangeAddOnShape(itemTwo, 2);
                isAddOnSelectedP2 = true;
            }
            else if (position.x > 3.0f && position.x < 3.5 && isChocolatePouredP3 && !isAddOnSelectedP3)
            {
                if (itemOne.name == "Wafer")
                {
                    itemTwo.GetComponent<ItemProperty>().recipe += "w";
                }
                else if (itemOne.name == "Wafercon")
                {
                    itemTwo.GetComponent<ItemProperty>().recipe += "c";
                }
                var txt = itemTwo.transform.Find("EarnedCoins").gameObject.GetComponent<Text>();
                var gotText = int.Parse(txt.text);
                txt.text = (gotText + GameManager.Instance.addOnPrice).ToString();
                itemTwo.transform.Find("AddOn").gameObject.GetComponent<SpriteRenderer>().sprite = itemOne.GetComponent<SpriteRenderer>().sprite;
                itemTwo.GetComponent<BoxCollider2D>().enabled = false;
                Debug.Log("AddOn to Plate3");
                AddOnAnimation.instance.ChangeAddOnShape(itemTwo, 3);
                isAddOnSelectedP3 = true;
            }
            itemTwo.transform.Find("Tick").gameObject.SetActive(false);
            GameManager.Instance.tickCount = 0;
            Debug.Log("My Made Cake IS " + itemTwo.GetComponent<ItemProperty>().recipe);
        }
        else

        
        if (itemOne.name == GetNameOfItem(itemOne.name) && itemTwo.name == "ThoughtBubble")
        {
            // Serving: a cake dropped on the "ThoughtBubble", whose ItemProperty.recipe holds the
            // customer's order. RecipeCompare runs once for the log and once for the decision; on
            // a mismatch only the tick is cleared.
            var thoughtBubble = itemTwo;
            Debug.Log(RecipeCompare(thoughtBubble.GetComponent<ItemProperty>().recipe, itemOne.GetComponent<ItemProperty>().recipe));
            if (RecipeCompare(thoughtBubble.GetComponent<ItemProperty>().recipe, itemOne.GetComponent<ItemProperty>().recipe))
            {
                // Clearing the shared matched field here means the next RecipeCompare starts from
                // false.
                matched = false;
                Vector3 position = itemOne.GetComponent<Transform>().localPosition;
               

                // The cake's x tells which plate it leaves: (3, 4) plate 3, (-1.9, 0.91) plate 2,
                // (-4, -3) plate 1; the plate 2 band here is wider than in the making steps.
                if (position.x > 3.0f && position.x < 4.0f )
                {
                    Debug.Log("Cake Came From Plate3");
                    // The cake's EarnedCoins total is added to Gameplay.instance.customerCoins;
                    // both texts must parse as integers.
                    var gotText = int.Parse(Gameplay.instance.customerCoins.GetComponent<Text>().text);
                    gotText += int.Parse(itemOne.transform.Find("EarnedCoins").gameObject.GetComponent<Text>().text);
                    Gameplay.instance.customerCoins.GetComponent<Text>().text = gotText.ToString();
                    // Tween slot [5] carries the cake from where it is to the bubble's
                    // TrayPosition child, while its scale tween now ends at 0.45.
                    itemOne.GetComponents<TweenPosition>()[5].from = itemOne.GetComponent<Transform>().localPosition;
                    itemOne.GetComponents<TweenPosition>()[5].to = thoughtBubble.transform.Find("TrayPosition").gameObject.GetComponent<Transform>().localPosition;
                    itemOne.GetComponents<TweenPosition>()[5].ResetToBeginning();
                    itemOne.GetComponents<TweenPosition>()[5].PlayForward();

                    itemOne.GetComponent<TweenScale>().to = new Vector3(0.45f, 0.45f, 0);

                    itemOne.GetComponent<TweenScale>().ResetToBeginning();
                    itemOne.GetComponent<TweenScale>().PlayForward();
                    // CakeDestroyDelay and CoinsAnimations both get the tray's local position,
                    // whose x decides which window's customer and coin effect are used.
                    StartCoroutine(CakeDestroyDelay(itemOne, thoughtBubble.transform.Find("TrayPosition").gameObject.GetComponent<Transform>().localPosition));
                    // The plate is cleared at once, so a new cake can start while the served one
                    // is still moving.
                    ResetCakeBoolValues(3);
                    // Tutorial: serving from plate 3 disables the recipe and cake colliders and
                    // moves to instruction 11.
                    if (GameManager.Instance.currentLevel == 1)
                    {
                        Gameplay.instance.recipeCollider.GetComponent<BoxCollider2D>().enabled = false;
                        Gameplay.instance.bowlCloneCollider.GetComponent<BoxCollider2D>().enabled = false;
                        Gameplay.instance.tutorialInstructions[10].SetActive(false);
                        Gameplay.instance.tutorialInstructions[11].SetActive(true);
                    }
                    StartCoroutine(CoinsAnimations(thoughtBubble.transform.Find("TrayPosition").gameObject.GetComponent<Transform>().localPosition));                    

                }
                else if (position.x > -1.9 && position.x < 0.91)
                {
                    Debug.Log("Cake Came From Plate2");
                    var gotText = int.Parse(Gameplay.instance.customerCoins.GetComponent<Text>().text);
                    gotText += int.Parse(itemOne.transform.Find("EarnedCoins").gameObject.GetComponent<Text>().text);
                    Gameplay.instance.customerCoins.GetComponent<Text>().text = gotText.ToString();
                    itemOne.GetComponents<TweenPosition>()[5].from = itemOne.GetComponent<Transform>().localPosition;
                    itemOne.GetComponents<TweenPosition>()[5].to = thoughtBubble.transform.Find("TrayPosition").gameObject.GetComponent<Transform>().localPosition;
                    itemOne.GetComponents<TweenPosition>()[5].ResetToBeginning();
                    itemOne.GetComponents<TweenPosition>()[5].PlayForward();
                    itemOne.GetComponent<TweenScale>().to = new Vector3(0.45f, 0.45f, 0);
                    itemOne.GetComponent<TweenScale>().ResetToBeginning();
                    itemOne.GetComponent<TweenScale>().PlayForward();
                    StartCoroutine(CakeDestroyDelay(itemOne, thoughtBubble.transform.Find("TrayPosition").gameObject.GetComponent<Transform>().localPosition));
                    ResetCakeBoolValues(2);                    
                    StartCoroutine(CoinsAnimations(thoughtBubble.transform.Find("TrayPosition").gameObject.GetComponent<Transform>().localPosition));

                }
                else if (position.x > -4f && position.x < -3f)
                {
                    Debug.Log("Cake Came From Plate1");
                    var gotText = int.Parse(Gameplay.instance.customerCoins.GetComponent<Text>().text);
                    gotText += int.Parse(itemOne.transform.Find("EarnedCoins").gameObject.GetComponent<Text>().text);
                    Gameplay.instance.customerCoins.GetComponent<Text>().text = gotText.ToString();
                    itemOne.GetComponents<TweenPosition>()[5].from = itemOne.GetComponent<Transform>().localPosition;
                    itemOne.GetComponents<TweenPosition>()[5].to = thoughtBubble.transform.Find("TrayPosition").gameObject.GetComponent<Transform>().localPosition;
                    itemOne.GetComponents<TweenPosition>()[5].ResetToBeginning();
                    itemOne.GetComponents<TweenPosition>()[5].PlayForward();
                    itemOne.GetComponent<TweenScale>().to = new Vector3(0.45f, 0.45f, 0);
                    itemOne.GetComponent<TweenScale>().ResetToBeginning();
                    itemOne.GetComponent<TweenScale>().PlayForward();
                    StartCoroutine(CakeDestroyDelay(itemOne, thoughtBubble.transform.Find("TrayPosition").gameObject.GetComponent<Transform>().localPosition));
                    ResetCakeBoolValues(1);
                    StartCoroutine(CoinsAnimations(thoughtBubble.transform.Find("TrayPosition").gameObject.GetComponent<Transform>().localPosition));
                    
                }
                // The served-customer counter rises on every match, including one whose x fits
                // none of the bands.
                var count = int.Parse(Gameplay.instance.customerCount.text);
                count++;
                Gameplay.instance.customerCount.text = count.ToString();
                Debug.Log("YESS!!! CAKE MATCHED");

            }
            itemTwo.transform.Find("Tick").gameObject.SetActive(false);
            GameManager.Instance.tickCount = 0;
        }
        else
        if (itemOne.name == GetNameOfItem(itemOne.name) && itemTwo.name == "Dustbin")
        {
            // Dustbin: a cake dropped on "Dustbin". Tween [3] moves it to the bin, then its x band
            // decides what to release: on a plate the cake shrinks to nothing and that plate's
            // flags reset; any other x, such as a cake in the oven, frees the oven and calls
            // OvenReset. The cake is destroyed 1 s later.
            Vector3 position = itemOne.GetComponent<Transform>().localPosition;
            itemOne.GetComponents<TweenPosition>()[3].from = itemOne.GetComponent<Transform>().localPosition;
            itemOne.GetComponents<TweenPosition>()[3].to = itemTwo.GetComponent<Transform>().localPosition;
            itemOne.GetComponents<TweenPosition>()[3].ResetToBeginning();
            itemOne.GetComponents<TweenPosition>()[3].PlayForward();
            Debug.Log(position);
            if (position.x > 3.0f && position.x < 4.0f)
            {

                // The scale tween starts from its last end size and ends at zero.
                itemOne.GetComponent<TweenScale>().from = itemOne.GetComponent<TweenScale>().to;
                itemOne.GetComponent<TweenScale>().to = new Vector3(0, 0, 0);
                itemOne.GetComponent<TweenScale>().ResetToBeginning();
                itemOne.GetComponent<TweenScale>().PlayForward();
                ResetCakeBoolValues(3);
                Debug.Log("isPlate3FlavourFilled " + isPlate3FlavourFilled);
            }
            else if (position.x > -1.9 && position.x < 0.91)
            {
                itemOne.GetComponent<TweenScale>().from = itemOne.GetComponent<TweenScale>().to;
                itemOne.GetComponent<TweenScale>().to = new Vector3(0, 0, 0);
                itemOne.GetComponent<TweenScale>().ResetToBeginning();
                itemOne.GetComponent<TweenScale>().PlayForward();
                ResetCakeBoolValues(2);
                Debug.Log("isPlate2FlavourFilled " + isPlate2FlavourFilled);
            }
            else if (position.x > -4f && position.x < -3f)
            {
                itemOne.GetComponent<TweenScale>().from = itemOne.GetComponent<TweenScale>().to;
                itemOne.GetComponent<TweenScale>().to = new Vector3(0, 0, 0);
                itemOne.GetComponent<TweenScale>().ResetToBeginning();
                itemOne.GetComponent<TweenScale>().PlayForward();
                ResetCakeBoolValues(1);
                Debug.Log("isPlate1FlavourFilled " + isPlate1FlavourFilled);
            }
            else
            {
                // No ResetCakeBoolValues here: a cake in the oven already had its plate's flags
                // cleared when it went in.
                Debug.Log("From oven to dustbin");
                ovenOcuppied = false;
                ovenProcess.OvenReset();
            }
            StartCoroutine(CakeDestroyInOven(itemOne));
            // The tick hidden is the one on the dustBin field's object, not on itemTwo.
            dustBin.transform.Find("Tick").gameObject.SetActive(false);
            GameManager.Instance.tickCount = 0;
        }
    }


    /// <summary>
    /// Waits 1 s so the bin tween can play before the cake is destroyed.
    /// </summary>
    IEnumerator CakeDestroyInOven(GameObject item)
    {
        Debug.Log("IN THE CAKE DESTROY");
        yield return new WaitForSeconds(1f);

        Destroy(item);

    }
    /// <summary>
    /// Waits 1.6 s for the serving tween, destroys the cake, then finishes the customer at the
    /// tray's window: tray x in (2.5, 2.7) is the right window, (-0.4, -0.2) the middle, (-4, -3)
    /// the left. A tray x outside these bands finishes no customer.
    /// </summary>
    IEnumerator CakeDestroyDelay(GameObject item, Vector3 pos)
    {
        Debug.Log("IN THE CAKE DESTROY");
        yield return new WaitForSeconds(1.6f);

        Destroy(item);
        Debug.Log("Random Customer is " + randomCustomer);

        if (pos.x > 2.5 && pos.x < 2.7)
        {
            customers[randomRightCustomer].GetComponent<CustomerProperties>().OnCustomerTimeEnd();
        }
        else if (pos.x > -0.4 && pos.x < -0.2)
        {
            customers[randomMiddleCustomer].GetComponent<CustomerProperties>().OnCustomerTimeEnd();
        }
        else if (pos.x > -4f && pos.x < -3f)
        {
            customers[randomLeftCustomer].GetComponent<CustomerProperties>().OnCustomerTimeEnd();

        }
    }

    /// <summary>
    /// Waits out the 1 s pour, plays the mixing clip for plate 1, 2 or 3, then destroys the pour
    /// copy; any other plate number plays nothing but still destroys it.
    /// </summary>
    IEnumerator ChocolateHandleDestroy(GameObject destroy, int plate)
    {
        yield return new WaitForSeconds(1f);
        if (plate == 1)
        {
            SoundManager.Instance.PlayToggleForOneShotSloop(SoundManager.Instance.cakeMixing);
        }
        else if (plate == 2)
        {
            SoundManager.Instance.PlayToggleForOneShotSloop(SoundManager.Instance.cakeMixing2);
        }
        else if (plate == 3)
        {
            SoundManager.Instance.PlayToggleForOneShotSloop(SoundManager.Instance.cakeMixing3);
        }
        Destroy(destroy);
    }

    /// <summary>
    /// After 1 s, shows and replays the coin effect for the window whose tray x falls in the same
    /// bands as CakeDestroyDelay, with the coin sound; a position outside them shows nothing.
    /// </summary>
    IEnumerator CoinsAnimations(Vector3 pos)
    {
        yield return new WaitForSeconds(1f);
        if (pos.x > 2.5 && pos.x < 2.7)
        {
            coinAnimOnRight.SetActive(true);
            coinAnimOnRight.GetComponent<TweenPosition>().ResetToBeginning();
            coinAnimOnRight.GetComponent<TweenPosition>().PlayForward();
            SoundManager.Instance.PlayOneShots(SoundManager.Instance.CoinCollect);
        }
        else if (pos.x > -0.4 && pos.x < -0.2)
        {
            coinAnimOnMiddle.SetActive(true);
            coinAnimOnMiddle.GetComponent<TweenPosition>().ResetToBeginning();
            coinAnimOnMiddle.GetComponent<TweenPosition>().PlayForward();
            SoundManager.Instance.PlayOneShots(SoundManager.Instance.CoinCollect);
        }
        else if (pos.x > -4f && pos.x < -3f)
        {
            coinAnimOnLeft.SetActive(true);
            coinAnimOnLeft.GetComponent<TweenPosition>().ResetToBeginning();
            coinAnimOnLeft.GetComponent<TweenPosition>().PlayForward();
            SoundManager.Instance.PlayOneShots(SoundManager.Instance.CoinCollect);
        }
    }

    /// <summary>
    /// Starts the coin's second TweenPosition; with the next two handlers it chains the coin's
    /// tweens [0], [1] and [2], then hides the coin so CoinsAnimations can show it again.
    /// </summary>
    public void OnFinishFirstCoinTween(GameObject coin)
    {
        coin.GetComponents<TweenPosition>()[1].ResetToBeginning();
        coin.GetComponents<TweenPosition>()[1].PlayForward();
    }
    public void OnFinishSecondCoinTween(GameObject coin)
    {
        coin.GetComponents<TweenPosition>()[2].ResetToBeginning();
        coin.GetComponents<TweenPosition>()[2].PlayForward();
    }
    public void OnFinishThirdCoinTween(GameObject coin)
    {       
        coin.SetActive(false);
    }
    public void CakeMatch()
    {


    }
    /// <summary>
    /// Clears all eight stage flags of plate 1, 2 or 3; any other number changes nothing. It leaves
    /// ovenOcuppied alone, so the oven is released separately.
    /// </summary>
    public void ResetCakeBoolValues(int plate)
    {
        if (plate == 1)
        {
            isPlate1Filled = false;
            isPlate1FlavourFilled = false;
            isPlate1Baked = false;
            isChocolatePouredP1 = false;
            isFruitSelectedP1 = false;
            isAlmondSelectedP1 = false;
            isBuntySelectedP1 = false;
            isAddOnSelectedP1 = false;
        }
        else if (plate == 2)
        {
            isPlate2Filled = false;
            isPlate2FlavourFilled = false;
            isPlate2Baked = false;
            isChocolatePouredP2 = false;
            isFruitSelectedP2 = false;
            isAlmondSelectedP2 = false;
            isBuntySelectedP2 = false;
            isAddOnSelectedP2 = false;
        }
        else if (plate == 3)
        {
            isPlate3Filled = false;
            isPlate3FlavourFilled = false;
            isPlate3Baked = false;
            isChocolatePouredP3 = false;
            isFruitSelectedP3 = false;
            isAlmondSelectedP3 = false;
            isBuntySelectedP3 = false;
            isAddOnSelectedP3 = false;
        }
    }
    /// <summary>
    /// Returns its argument for the three cake clone names and null otherwise; callers compare a
    /// name with the result, so the test holds only for cakes. Palette names such as "Circle" give
    /// null and fail.
    /// </summary>
    public string GetNameOfItem(string name)
    {
        if (name == "Circle(Clone)")
        {
            return name;
        }
        else
        if (name == "Heart(Clone)")
        {
            return name;
        }
        else
        if (name == "Square(Clone)")
        {
            return name;
        }
        return null;
    }
    /// <summary>
    /// Same pattern for the three fruit names of the fruit step.
    /// </summary>
    public string GetNameOfFruit(string name)
    {
        if (name == "StrawberryFruit")
        {
            return name;
        }
        else
        if (name == "AppleFruit")
        {
            return name;
        }
        else
        if (name == "CherryFruit")
        {
            return name;
        }
        return null;
    }
    /// <summary>
    /// Same pattern for the two add-on names.
    /// </summary>
    public string GetNameOfAddOn(string name)
    {
        if (name == "Wafer")
        {
            return name;
        }
        else
        if (name == "Wafercon")
        {       
            return name;

        }
        return null;
    }
    /// <summary>
    /// Shows the cake's Vanilla child and closes the drop by hiding the cake's tick and zeroing
    /// tickCount; the two methods below do the same for Strawberry and Apple.
    /// </summary>
    public void FillVanilla(GameObject cake)
    {
        cake.transform.Find("Vanilla").gameObject.SetActive(true);
        cake.transform.Find("Tick").gameObject.SetActive(false);
        GameManager.Instance.tickCount = 0;
    }
    public void FillStrawberry(GameObject cake)
    {
        cake.transform.Find("Strawberry").gameObject.SetActive(true);
        cake.transform.Find("Tick").gameObject.SetActive(false);
        GameManager.Instance.tickCount = 0;
    }
    public void FillApple(GameObject cake)
    {
        cake.transform.Find("Apple").gameObject.SetActive(true);
        cake.transform.Find("Tick").gameObject.SetActive(false);
        GameManager.Instance.tickCount = 0;
    }

    /// <summary>
    /// Decides whether a served cake fits an order, without regard to character order. Unequal
    /// lengths give false; otherwise it counts every pair of positions whose characters are equal
    /// and sets matched to true when that count equals the length. For "R42" against "R24" each
    /// character has exactly one partner, count 3 equals length 3, so the cake matches; "R24"
    /// against "R25" counts 2 and does not set it.
    /// </summary>
    public bool RecipeCompare(string s1, string s2)
    {
        var count = 0;
        if (s1.Length != s2.Length)
        {
            matched = false;
        }
        else
        {
            for (int i = 0; i < s1.Length; i++)
            {
                for (int j = 0; j < s2.Length; j++)
                {
                    if (s1[j] == s2[i])
                    {
                        count++;
                    }

                }
            }

            Debug.Log("The Count is " + count);
            Debug.Log("The String Length is " + s1.Length);
            Debug.Log("Original Striing is " + s1);
            // When the count differs from the length, the method returns the matched field as it
            // already stood, which TickBasedNaviagtion resets to false after each successful
            // serve.
            if (count == s1.Length)
            {
                matched = true;
            }
        }
        return matched;
    }
    
}
