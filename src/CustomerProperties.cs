/*
 * Drives one customer: on enable it picks how long the customer waits based on the level, and once
 * StartCustomerTimer sets the start flag, Update drains the customer's progress-bar Image every
 * frame until it reaches zero. When the bar runs out, OnCustomerTimeEnd plays the leave tween and
 * starts a coroutine. The coroutine hides the bubble and bar, and after a delay CustomerResetter
 * restores the tweens and the bubble collider. Separately, GenerateRandomRecipe fills the thought
 * bubble's recipe slots with sprites and builds a code string on the bubble's ItemProperty and in
 * GameManager.Instance.customerCake. It calls FABAselection to add the optional extras.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CustomerProperties : MonoBehaviour
{
    public GameObject flavourInBowl;
    public GameObject[] customerRecipe;
    public string[] cakeShape;
    public Sprite[] addOns;
    public Sprite[] shapeRoundFlavour;
    public Sprite[] shapeHeartFlavour;
    public Sprite[] shapeSquareFlavour;
    public Sprite[] shapeChocolate;
    public Sprite[] fruits;
    bool isAddOnSelectedP3;
    /// <summary>
    /// start gates the drain in Update; stop keeps the expiry branch from firing more than once per
    /// enable.
    /// </summary>
    public bool start;
    bool stop;
    int random;
    public GameObject customerProgressBar;

    bool isAnger;
    public GameObject thoughtBubble;
    public Sprite[] customerSprites;
    
    int count = 0;
    /// <summary>
    /// Seconds a full bar takes to empty, set in OnEnable.
    /// </summary>
    int customerTime;
    bool ovenOcuppied;
    public OvenProcess ovenProcess;
    private void Start()
    {
        transform.Find("ThoughtBubble").gameObject.GetComponent<BoxCollider2D>().enabled = true;

    }
    /// <summary>
    /// Runs each time the customer object is enabled, so a reused customer begins with its timer
    /// halted and flags cleared. The bar only drains after StartCustomerTimer. Level 1 gets 300
    /// seconds; every other level gets 60.
    /// </summary>
    private void OnEnable()
    {
        stop = false;
        start = false;
        if (GameManager.Instance.currentLevel == 1)
        {
            customerTime = 300;
        }
        else
        {
            customerTime = 60;
        }
    }
    // Update is called once per frame
    void Update()
    {
       if(start == true)
        {
            if (customerProgressBar.GetComponent<Image>().fillAmount != 0 && stop == false)
            {
                float fillAmount = customerProgressBar.GetComponent<Image>().fillAmount;
                // Dividing by customerTime makes a full bar (1) empty in customerTime seconds:
                // with 60, each second removes about 0.0167.
                fillAmount -= Time.deltaTime /customerTime;
                customerProgressBar.GetComponent<Image>().fillAmount = fillAmount;
            }
            if (customerProgressBar.GetComponent<Image>().fillAmount >= 0 && customerProgressBar.GetComponent<Image>().fillAmount <= 0.2)
            {
            }
            // Image clamps fillAmount to 0..1, so the subtraction above lands on exactly 0 and
            // this equality can match. stop then blocks both branches until OnEnable clears it.
            if (customerProgressBar.GetComponent<Image>().fillAmount == 0 && stop == false)
            {
                start = false;
                stop = true;
                OnCustomerTimeEnd();
            }
        }
    }
    public void StartCustomerTimer()
    {
        start = true;
    }
    public void OnCustomerTimeEnd()
    {
        transform.Find("ThoughtBubble").gameObject.GetComponent<BoxCollider2D>().enabled = false;
        start = false;
        Debug.Log("In Customer Timer");
        Debug.Log("Current Customer " + this.gameObject.name);
        
        // The second TweenPosition on this object is replayed from its start each time, because it
        // is reset before PlayForward.
        GetComponents<TweenPosition>()[1].ResetToBeginning();
        GetComponents<TweenPosition>()[1].PlayForward();
        StartCoroutine(NextCustomerDelay());
    }
    IEnumerator NextCustomerDelay()
    {
        // Hides the bubble, refills the bar to 1 and deactivates the bar's parent so the next
        // customer starts full. The 1.4-second wait runs while the tween plays, before resetting.
        GameObject bubble = transform.Find("ThoughtBubble").gameObject;
        bubble.GetComponent<SpriteRenderer>().enabled = false;
        customerProgressBar.GetComponent<Image>().fillAmount = 1;
        customerProgressBar.transform.parent.gameObject.SetActive(false);
        bubble.transform.Find("~Recipe").gameObject.SetActive(false);
        yield return new WaitForSeconds(1.4f);

        CustomerResetter();
    }
    /// <summary>
    /// Undoes what expiry changed: turns the bubble collider back on, rewinds and disables the
    /// bubble's TweenAlpha, and rewinds the first TweenPosition without playing it.
    /// </summary>
    public void CustomerResetter()
    {
        Debug.Log("In the customerResetter");
        transform.Find("ThoughtBubble").gameObject.GetComponent<BoxCollider2D>().enabled = true;
        GameObject bubble = transform.Find("ThoughtBubble").gameObject;
        bubble.GetComponent<TweenAlpha>().ResetToBeginning();
        bubble.GetComponent<TweenAlpha>().enabled = false;
        GetComponents<TweenPosition>()[0].ResetToBeginning();
    }
    /// <summary>
    /// Level 1 always asks for the same cake: round flavour sprite 0 with chocolate sprite 0 and
    /// recipe "R14". It neither calls FABAselection nor touches customerCake.
    /// </summary>
    public void GenerateRandomRecipe()
    {
        
        Debug.Log("level " + GameManager.Instance.currentLevel);
        if (GameManager.Instance.currentLevel == 1)
        {
            customerRecipe[0].SetActive(true);
            customerRecipe[0].GetComponent<SpriteRenderer>().sprite = shapeRoundFlavour[0];
            customerRecipe[1].SetActive(true);
            customerRecipe[1].GetComponent<SpriteRenderer>().sprite = shapeChocolate[0];
            thoughtBubble.GetComponent<ItemProperty>().recipe = "R";

            // Adding an int to a string appends its decimal text, so "R" becomes "R1" and then
            // "R14".
            thoughtBubble.GetComponent<ItemProperty>().recipe += 1;
            thoughtBubble.GetComponent<ItemProperty>().recipe += 4;
        }
        else
        {
            // Int Random.Range excludes its upper bound, so select runs from 1 to ShapeRange − 1:
            // ShapeRange 4 allows all three shapes, while 2 allows only round. A value outside
            // 1..3 leaves the recipe unchanged.
            int select = UnityEngine.Random.Range(1, PlayerPrefs.GetInt("ShapeRange"));
            Debug.Log("Range of shape is " + PlayerPrefs.GetInt("ShapeRange"));
            Debug.Log(select);
            if (select == 1)
            { //round shape
                thoughtBubble.GetComponent<ItemProperty>().recipe = "R";
                GameManager.Instance.customerCake = "R";
                Debug.Log("ENTERED IN RANDSHAPE 1");
                // flavour runs from 1 to FlavourRange − 1 and indexes the sprite arrays as flavour
                // − 1, so each flavour array needs at least FlavourRange − 1 entries.
                int flavour = UnityEngine.Random.Range(1, PlayerPrefs.GetInt("FlavourRange"));
                Debug.Log("RANDOM FLAVOUR SELECTED is :" + flavour);
                customerRecipe[0].SetActive(true);
                customerRecipe[0].GetComponent<SpriteRenderer>().sprite = shapeRoundFlavour[flavour - 1];
                GameManager.Instance.customerCake += flavour;
                thoughtBubble.GetComponent<ItemProperty>().recipe += flavour;
                customerRecipe[1].SetActive(true);
                // Each shape uses its own chocolate sprite (round 0, square 1, heart 2), but the
                // code digit is 4 in all three.
                customerRecipe[1].GetComponent<SpriteRenderer>().sprite = shapeChocolate[0];
                GameManager.Instance.customerCake += 4;
                thoughtBubble.GetComponent<ItemProperty>().recipe += 4;
                FABAselection();
            }
            else if (select == 2)
            { //heart shape
                thoughtBubble.GetComponent<ItemProperty>().recipe = "H";
                GameManager.Instance.customerCake = "H";
                Debug.Log("ENTERED IN RANDSHAPE 2");
                int flavour = UnityEngine.Random.Range(1, PlayerPrefs.GetInt("FlavourRange"));
                Debug.Log("RANDOM FLAVOUR SELECTED is :" + flavour);
                customerRecipe[0].SetActive(true);
                customerRecipe[0].GetComponent<SpriteRenderer>().sprite = shapeHeartFlavour[flavour - 1];
                GameManager.Instance.customerCake += flavour;
                thoughtBubble.GetComponent<ItemProperty>().recipe += flavour;
                customerRecipe[1].SetActive(true);
                customerRecipe[1].GetComponent<SpriteRenderer>().sprite = shapeChocolate[2];
                thoughtBubble.GetComponent<ItemProperty>().recipe += 4;
                GameManager.Instance.customerCake += 4;
                FABAselection();
            }
            else if (select == 3)
            { //square shape
                thoughtBubble.GetComponent<ItemProperty>().recipe = "S";
                GameManager.Instance.customerCake = "S";
                Debug.Log("ENTERED IN RANDSHAPE 3");
                int flavour = UnityEngine.Random.Range(1, PlayerPrefs.GetInt("FlavourRange"));
                Debug.Log("RANDOM FLAVOUR SELECTED is :" + flavour);
                customerRecipe[0].SetActive(true);
                customerRecipe[0].GetComponent<SpriteRenderer>().sprite = shapeSquareFlavour[flavour - 1];
                GameManager.Instance.customerCake += flavour;
                thoughtBubble.GetComponent<ItemProperty>().recipe += flavour;
                customerRecipe[1].SetActive(true);
                customerRecipe[1].GetComponent<SpriteRenderer>().sprite = shapeChocolate[1];
                thoughtBubble.GetComponent<ItemProperty>().recipe += 4;
                GameManager.Instance.customerCake += 4;
                FABAselection();
            }
            Debug.Log("Customer Recipe is " + thoughtBubble.GetComponent<ItemProperty>().recipe);
        }
    }
    /// <summary>
    /// Each extra is rolled only when its PlayerPrefs flag is 1; a slot whose flag is off keeps
    /// whatever active state it already had. Fruit and add-on codes go only into the bubble's
    /// recipe, while almond and bunty codes go into both the recipe and customerCake.
    /// </summary>
    public void FABAselection()
    {
        int roll;
        if (PlayerPrefs.GetInt("FruitsIncluded") == 1)
        {
            // Roll 0..3: values 0 to 2 pick a fruit sprite and append roll + 5 (5, 6 or 7). A roll
            // of 3, one chance in four, means no fruit.
            roll = UnityEngine.Random.Range(0, 4);
            Debug.Log("RANDOM FRUIT SELECTED is :" + roll);
            if (roll < 3)
            {
                customerRecipe[2].SetActive(true);
                customerRecipe[2].GetComponent<SpriteRenderer>().sprite = fruits[roll];
                
                if (roll == 0)
                {
                    thoughtBubble.GetComponent<ItemProperty>().recipe += 5;
                }
                else if (roll == 1)
                {
                    thoughtBubble.GetComponent<ItemProperty>().recipe += 6;
                }
                else if (roll == 2)
                {
                    thoughtBubble.GetComponent<ItemProperty>().recipe += 7;
                }
            }
            else
            {
                customerRecipe[2].SetActive(false);
            }
        }
        if (PlayerPrefs.GetInt("AlmondIncluded") == 1)
        {
            // Range(1, 3) yields 1 or 2, so almond is asked for half the time and appends 8.
            roll = UnityEngine.Random.Range(1, 3);
            Debug.Log("IS ALMOND SELECTED :" + roll);
            if (roll == 1)
            {
                customerRecipe[3].SetActive(true);
                thoughtBubble.GetComponent<ItemProperty>().recipe += 8;
                GameManager.Instance.customerCake += 8;
            }
            else
            {
                customerRecipe[3].SetActive(false);
            }
        }
        if (PlayerPrefs.GetInt("BuntyIncluded") == 1)
        {
            // Same even chance as almond; appends 9.
            roll = UnityEngine.Random.Range(1, 3);
            Debug.Log("IS BUNTY SELECTED :" + roll);
            if (roll == 1)
            {
                customerRecipe[4].SetActive(true);
                thoughtBubble.GetComponent<ItemProperty>().recipe += 9;
                GameManager.Instance.customerCake += 9;
            }
            else
            {
                customerRecipe[4].SetActive(false);
            }
        }
        if (PlayerPrefs.GetInt("AddOnIncluded") == 1)
        {
            // Roll 0..3: 0 or 1 picks an add-on sprite and appends "w" or "c", so an add-on
            // appears half the time. Worked example: heart, flavour 2, fruit roll 1, almond and
            // add-on roll 0 give the recipe "H2468w".
            roll = UnityEngine.Random.Range(0, 4);
            Debug.Log("RANDOM ADDONS SELECTED is :" + roll);
            if (roll < 2)
            {
                customerRecipe[5].SetActive(true);
                customerRecipe[5].GetComponent<SpriteRenderer>().sprite = addOns[roll];
                if (roll == 0)
                {
                    thoughtBubble.GetComponent<ItemProperty>().recipe += "w";
                }
                else if (roll == 1)
                {
                    thoughtBubble.GetComponent<ItemProperty>().recipe += "c";
                }
                Debug.Log("The Customer String is " + thoughtBubble.GetComponent<ItemProperty>().recipe);
            }
            else
            {
                customerRecipe[5].SetActive(false);
            }
        }
        
    }
    
}
