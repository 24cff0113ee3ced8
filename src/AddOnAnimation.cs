/*
 * Runs timed add-on animations on three plates, each with its own progress bar, animation object
 * and busy flag. ChangeAddOnShape starts a plate: it plays that plate's sound, marks it busy,
 * shows its animation and starts CakeAddOnDelay. Each frame, Update drains the bar of every plate
 * that is shown and busy; when a bar reaches zero, Update refills it through ResetProgressBar and
 * hides the animation. Running alongside, the coroutine reveals the item's add-on shortly before
 * the bar runs out.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddOnAnimation : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so other scripts can reach this component; it holds whichever instance woke
    /// last.
    /// </summary>
    public static AddOnAnimation instance;
    public GameObject progressBar1, progressBar2, progressBar3;
    /// <summary>
    /// Seconds a full bar takes to empty, shared by all three plates; it also sets the coroutine's
    /// wait.
    /// </summary>
    int progressBarTime;

    public GameObject animationAddOnPlate1, animationAddOnPlate2, animationAddOnPlate3;

    /// <summary>
    /// Update drains a plate's bar only while its flag is set and its animation object is active.
    /// </summary>
    bool inProcess1, inProcess2, inProcess3;

    void Start()
    {
        progressBarTime = PlayerPrefs.GetInt("AddOnANIMATION");
    }

    void Awake()
    {
        instance = this;
    }

    private void Enable()
    {
        inProcess1 = false;
        inProcess2 = false;
        inProcess3 = false;
    }

    // Update is called once per frame
    void Update()
    {

        if (animationAddOnPlate1.activeSelf && inProcess1)
        {
            if (progressBar1.transform.Find("Filler").gameObject.GetComponent<Image>().fillAmount != 0)
            {
                float currnetFillAmount = progressBar1.transform.Find("Filler").gameObject.GetComponent<Image>().fillAmount;
                // Dividing by the duration makes a full bar last that many seconds at any frame
                // rate: with 4 seconds and a 0.02 s frame, the fill drops 0.005 per frame, 200
                // frames in all.
                currnetFillAmount -= Time.deltaTime / progressBarTime;
                progressBar1.transform.Find("Filler").gameObject.GetComponent<Image>().fillAmount = currnetFillAmount;
            }
           

            // Image clamps fillAmount to 0–1, so the last subtraction lands on exactly 0 and this
            // test fires. The bar is refilled before hiding so the next run starts full.
            if (progressBar1.transform.Find("Filler").gameObject.GetComponent<Image>().fillAmount == 0)
            {
                ResetProgressBar(1);
                animationAddOnPlate1.SetActive(false);
            }
        }

        if (animationAddOnPlate2.activeSelf && inProcess2)
        {
            if (progressBar2.transform.Find("Filler").gameObject.GetComponent<Image>().fillAmount != 0)
            {
                float currnetFillAmount = progressBar2.transform.Find("Filler").gameObject.GetComponent<Image>().fillAmount;
                currnetFillAmount -= Time.deltaTime / progressBarTime;
                progressBar2.transform.Find("Filler").gameObject.GetComponent<Image>().fillAmount = currnetFillAmount;
            }

            if (progressBar2.transform.Find("Filler").gameObject.GetComponent<Image>().fillAmount == 0)
            {
                ResetProgressBar(2);
                animationAddOnPlate2.SetActive(false);
            }
        }

        if (animationAddOnPlate3.activeSelf && inProcess3)
        {
            if (progressBar3.transform.Find("Filler").gameObject.GetComponent<Image>().fillAmount != 0)
            {
                float currnetFillAmount = progressBar3.transform.Find("Filler").gameObject.GetComponent<Image>().fillAmount;
                currnetFillAmount -= Time.deltaTime / progressBarTime;
                progressBar3.transform.Find("Filler").gameObject.GetComponent<Image>().fillAmount = currnetFillAmount;
            }

            if (progressBar3.transform.Find("Filler").gameObject.GetComponent<Image>().fillAmount == 0)
            {
                ResetProgressBar(3);
                animationAddOnPlate3.SetActive(false);
            }
        }
        
    }
    /// <summary>
    /// main to reset the Animation 
    /// </summary>
    public void ResetProgressBar(int plate)
    {
        // Refills the bar of the plate whose add-on has ended.
        if (plate == 1)
        {
            progressBar1.transform.Find("Filler").gameObject.GetComponent<Image>().fillAmount = 1;
        }
        else if (plate == 2)
        {
            progressBar2.transform.Find("Filler").gameObject.GetComponent<Image>().fillAmount = 1;
        }
        else if (plate == 3)
        {
            progressBar3.transform.Find("Filler").gameObject.GetComponent<Image>().fillAmount = 1;
        }
    }

    /// <summary>
    /// defining the delay and on which plate a prefab needs to be pouned
    /// </summary>
    System.Collections.IEnumerator CakeAddOnDelay(GameObject item, int plate)
    {
        // Waits half a second less than the bar's run, so the add-on shows just before the bar
        // empties: a 4 second bar gives a 3.5 second wait.
        yield return new WaitForSeconds(progressBarTime - 0.5f);
        if (plate == 1)
        {
            SoundManager.Instance.PlayToggleForOneShotSloop(SoundManager.Instance.cakeMixing4);
        }
        else if (plate == 2)
        {
            SoundManager.Instance.PlayToggleForOneShotSloop(SoundManager.Instance.cakeMixing5);
        }
        else if (plate == 3)
        {
            SoundManager.Instance.PlayToggleForOneShotSloop(SoundManager.Instance.cakeMixing6);
        }

        // The collider is enabled for any item, but the AddOn child is shown only for the three
        // named clone shapes.
        item.GetComponent<BoxCollider2D>().enabled = true;
        if (item.name == "Circle(Clone)")
        {
            if (!item.transform.Find("AddOn").gameObject.activeSelf)
            {
                item.transform.Find("AddOn").gameObject.SetActive(true);
            }
        }

        else if (item.name == "Heart(Clone)")
        {
            if (!item.transform.Find("AddOn").gameObject.activeSelf)
            {
                item.transform.Find("AddOn").gameObject.SetActive(true);
            }
        }
        else if (item.name == "Square(Clone)")
        {
            if (!item.transform.Find("AddOn").gameObject.activeSelf)
            {
                item.transform.Find("AddOn").gameObject.SetActive(true);
            }
        }
    }



    /// <summary>
    /// the main function where the passed prefab is animated slowly and put on to the plate which is passed as an arguement
    /// </summary>
    public void ChangeAddOnShape(GameObject item, int plate)
    {
        // A plate number other than 1 to 3 starts no sound or animation, yet the coroutine below
        // still enables the item's collider after the wait.
        if (plate == 1)
        {
            SoundManager.Instance.PlayToggleForOneShotSloop(SoundManager.Instance.cakeMixing4);
            inProcess1 = true;
            animationAddOnPlate1.SetActive(true);
        }
        else if (plate == 2)
        {
            SoundManager.Instance.PlayToggleForOneShotSloop(SoundManager.Instance.cakeMixing5);
            inProcess2 = true;
            animationAddOnPlate2.SetActive(true);
        }
        else if (plate == 3)
        {
            SoundManager.Instance.PlayToggleForOneShotSloop(SoundManager.Instance.cakeMixing6);
            inProcess3 = true;
            animationAddOnPlate3.SetActive(true);
        }

        StartCoroutine(CakeAddOnDelay(item, plate));
    }
}
