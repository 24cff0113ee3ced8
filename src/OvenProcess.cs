/*
 * Runs one cake through baking and, from level 2, burning. InOven stores the cake, tweens it in,
 * picks a baking picture by the cake's shape, and after 0.8 s shows the picture, door and progress
 * bar. Update drains the bar's Filler at 1/barTime per second. The first time the bar empties,
 * OnBakeTimeEnd swaps the cake to its baked child and refills the bar, which may restart as a burn
 * timer; the second time, OnBurnTimeEnd shows the Burnt child. OnClickOvenDoor returns the cake as
 * a pick through its ItemProperty, and OvenReset restores the bar and both flags for the next
 * cake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OvenProcess : MonoBehaviour {
    public GameObject door;
    public Sprite circleBakingPic;
    public Sprite heartBakingPic;
    public Sprite squareBakingPic;
    public GameObject bakingPic;
    public GameObject bakingProgressBar;
    public GameObject burningImageWithTimeBar;
    /// <summary>
    /// Set true when the bake phase ends; separates the first empty bar (baked) from the second
    /// (burnt).
    /// </summary>
    bool isBaked;
    /// <summary>
    /// Cake handed over by InOven; every later stage reads it, so InOven must run first.
    /// </summary>
    GameObject dummy;
    public Sprite burntSprite;
    public Sprite burnBarImage;
    public Sprite bakeBarImage;
    /// <summary>
    /// Seconds for the bar to drain, read from the OvenTIME pref; 0 when unset.
    /// </summary>
    int barTime;

    //upgrade bits
    [Header("UpgradedOven")]
    [Space(10f)]
    public Sprite doorUpgraded;
    public Sprite ovenUpgraded;
    //Upgrade bits

    //This script is attached to the Oven Prefab.

    void Start()
    {
        //If oven is upgraded;
        if(PlayerPrefs.GetInt("OvenUpgraded") == 1)
        {
            // The OvenUpgraded pref at 1 swaps the oven and door sprites once, when the oven
            // starts.
            GetComponent<SpriteRenderer>().sprite = ovenUpgraded;
            door.GetComponent<SpriteRenderer>().sprite = doorUpgraded;
        }

        barTime = PlayerPrefs.GetInt("OvenTIME");
        isBaked = false;
        GameManager.Instance.isBurnt = false;
    }


    void OnEnable()
    {
        
    }
        

	void Update () {

        //Once the bakewait ins state; start decreasing the image bar 
        if (bakingProgressBar.activeSelf) {
            // Image.fillAmount clamps to 0..1, so overshooting lands exactly on 0 and the equality
            // tests below work. Example: barTime 10 drains from 1 to 0 in about 10 s, while
            // barTime 0 divides to infinity and empties the bar at once.
            float value = bakingProgressBar.transform.Find("Filler").gameObject.GetComponent<Image>().fillAmount;
                value -= Time.deltaTime / barTime;

            bakingProgressBar.transform.Find("Filler").gameObject.GetComponent<Image>().fillAmount = value;
        }

        //if bakingtimebar is empty and isbaked is false, its time to ready the cake;
        if (bakingProgressBar.transform.Find("Filler").gameObject.GetComponent<Image>().fillAmount ==0f && !isBaked) {
            // isBaked is set before the call, and the call refills the bar to 1, so the burn test
            // below does not fire in the same frame.
            isBaked = true;
            OnBakeTimeEnd();
        }

        //if bakingtime bar is out and isBurnt is false, the cake is burnt now;
        if (bakingProgressBar.transform.Find("Filler").gameObject.GetComponent<Image>().fillAmount == 0f && !GameManager.Instance.isBurnt && isBaked) {
                GameManager.Instance.isBurnt = true;
                OnBurnTimeEnd();

        }


    }

    //Oven Effects starts
    IEnumerator OvenDelay()
    {
        yield return new WaitForSeconds(0.8f);
        // The bar becoming active here is what starts Update's countdown.
        bakingPic.SetActive(true);
        door.SetActive(true);
        bakingProgressBar.SetActive(true);
        SoundManager.Instance.PlayToggleForOneShotSloop(SoundManager.Instance.Baking);

    }
   
    IEnumerator OvenResetDelay()
    {
        yield return new WaitForSeconds(0.8f);

    }

    //this function is called by the dummy cake when it reaches inside the oven. 
    //The dummy cake then gets bakes depending on its type and flavour as passed by the image while baking;
    public void InOven(GameObject item1, GameObject item2)
    {

        dummy = item1;
        door.SetActive(false);
       
        // The cake needs at least five TweenPosition components; the fifth is set to start from
        // where the cake is now.
        item1.GetComponents<TweenPosition>()[4].from = item1.GetComponent<Transform>().localPosition;
        item1.GetComponents<TweenPosition>()[4].ResetToBeginning();
        item1.GetComponents<TweenPosition>()[4].PlayForward();

        item1.GetComponent<TweenScale>().ResetToBeginning();
        item1.GetComponent<TweenScale>().PlayReverse();



        // Stays off while baking until OnBakeTimeEnd turns it back on.
        item1.GetComponent<BoxCollider2D>().enabled = false;
        if (item1.name == "Circle(Clone)")
        {
            bakingPic.GetComponent<SpriteRenderer>().sprite = circleBakingPic;
        }

        else if (item1.name == "Heart(Clone)")
        {
            bakingPic.GetComponent<SpriteRenderer>().sprite = heartBakingPic;
        }

        else if (item1.name == "Square(Clone)")
        {
            bakingPic.GetComponent<SpriteRenderer>().sprite = squareBakingPic;
        }

        StartCoroutine(OvenDelay());
    }

    public void OnBakeTimeEnd()
    {
        SoundManager.Instance.PlayToggleForOneShotSloop(SoundManager.Instance.Baking);
        // The door collider stays on from bake end until OnBurnTimeEnd or OvenReset turns it off.
        door.GetComponent<BoxCollider2D>().enabled = true;
        Debug.Log("Bake Time End");
        bakingProgressBar.SetActive(false);
        bakingProgressBar.transform.Find("Filler").gameObject.GetComponent<Image>().fillAmount = 1f;
        bakingProgressBar.transform.Find("Filler").gameObject.GetComponent<Image>().sprite = burnBarImage;
        //if baketime ends; PLAY BURN TIME LOOP

        if(GameManager.Instance.currentLevel>= 2 && PlayerPrefs.GetInt("StopBurnTime") ==0)
        {
            // The burn phase runs only from level 2 with StopBurnTime at 0; otherwise the bar
            // stays hidden at 1 and the cake cannot burn.
            burningImageWithTimeBar.SetActive(true);
            bakingProgressBar.SetActive(true);
        }
        
        bakingPic.SetActive(false);
        dummy.GetComponent<BoxCollider2D>().enabled = true;

        if(GameManager.Instance.currentLevel == 1){
            Gameplay.instance.OvenCollider.GetComponent<BoxCollider2D>().enabled = true;
            Gameplay.instance.tutorialInstructions[5].SetActive(true);
        }
        // All three shapes take the same swap; other names are left unbaked.
        if (dummy.name == "Circle(Clone)")
        {
            ChangeCakeBakedFlavour();
        }

        else if (dummy.name == "Heart(Clone)")
        {
            ChangeCakeBakedFlavour();
        }

        else if (dummy.name == "Square(Clone)")
        {
            ChangeCakeBakedFlavour();
        }
    }

    public void OnBurnTimeEnd()
    {
        
        Debug.Log("BURN TIME END");
        bakingProgressBar.SetActive(false);
        bakingPic.SetActive(false);
        burningImageWithTimeBar.SetActive(false);
        door.SetActive(false);
        door.GetComponent<BoxCollider2D>().enabled = false;
        // Burnt is shown and all three baked children are hidden, so whichever flavour was baked
        // ends burnt; the cake needs children named Burnt, BakedS, BakedV and BakedA.
        if (!dummy.transform.Find("Burnt").gameObject.activeSelf)
        {
            dummy.transform.Find("Burnt").gameObject.SetActive(true);
        }

        dummy.transform.Find("BakedS").gameObject.SetActive(false);
        dummy.transform.Find("BakedV").gameObject.SetActive(false);
        dummy.transform.Find("BakedA").gameObject.SetActive(false);


    }

    public void OnClickOvenDoor()
    {
        burningImageWithTimeBar.SetActive(false);
        door.SetActive(false);
        Debug.Log("Door closed is called");

        if (GameManager.Instance.currentLevel == 1)
        {
            Gameplay.instance.OvenCollider.GetComponentInParent<BoxCollider2D>().enabled = false;
            Gameplay.instance.plate3Collider.GetComponent<BoxCollider2D>().enabled = true;
            Gameplay.instance.bowlCloneCollider.GetComponent<BoxCollider2D>().enabled = false;
            Gameplay.instance.tutorialInstructions[5].SetActive(false);
            Gameplay.instance.tutorialInstructions[6].SetActive(true);
        }

        // The cake goes back as an item pick, so it joins the tick pairing; if its tick is already
        // shown, this deselects it instead.
        dummy.GetComponent<ItemProperty>().OnItemClicked();


    }

    public void OvenReset()
    {
        StartCoroutine(OvenResetDelay());
        burningImageWithTimeBar.SetActive(false);
        door.SetActive(true);
        door.GetComponent<BoxCollider2D>().enabled = false;
        // Full bar, bake sprite and both flags cleared, so the next cake starts a fresh bake and
        // burn cycle.
        bakingProgressBar.transform.Find("Filler").gameObject.GetComponent<Image>().fillAmount = 1f;
        bakingProgressBar.transform.Find("Filler").gameObject.GetComponent<Image>().sprite = bakeBarImage;
        bakingProgressBar.SetActive(false);
        isBaked = false;
        GameManager.Instance.isBurnt = false;

    }


    //Depending on the flavour of the cake, the oven will swap the cake's image for the baked one accordingly;
    public void ChangeCakeBakedFlavour()
    {
        // Checks Strawberry, then Vanilla, then Apple: the first active child is swapped for its
        // baked counterpart and the cake's own sprite is cleared so only the baked child shows.
        // With none active, the cake is unchanged.
        if (dummy.transform.Find("Strawberry").gameObject.activeSelf){
            dummy.GetComponent<SpriteRenderer>().sprite = null;
            dummy.transform.Find("Strawberry").gameObject.SetActive(false);
            dummy.transform.Find("BakedS").gameObject.SetActive(true);
        }

        else if (dummy.transform.Find("Vanilla").gameObject.activeSelf){
            dummy.GetComponent<SpriteRenderer>().sprite = null;
            dummy.transform.Find("Vanilla").gameObject.SetActive(false);
            dummy.transform.Find("BakedV").gameObject.SetActive(true);
        }

        else if( dummy.transform.Find("Apple").gameObject.activeSelf){
            dummy.GetComponent<SpriteRenderer>().sprite = null;
            dummy.transform.Find("Apple").gameObject.SetActive(false);
            dummy.transform.Find("BakedA").gameObject.SetActive(true);
        }


    }


}
