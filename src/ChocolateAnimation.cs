/*
 * Times a chocolate coating on one plate, then swaps a cake's sprite for its baked look.
 * ChangeCakeShape starts CakeShapeDelay, which after most of the bar's duration enables the cake's
 * collider and replaces its sprite. Separately, Update drains the bar while animationChoco is
 * active; when the bar empties, Update calls ResetProgressBar and hides the animation.
 * ResetProgressBar plays a sound chosen by this object's name, runs the level 1 tutorial step and
 * refills the bar.
 */
using UnityEngine;
using UnityEngine.UI;
public class ChocolateAnimation : MonoBehaviour
{
    /// <summary>
    /// Each Awake overwrites this, so with several plates it refers to whichever woke last.
    /// </summary>
    public static ChocolateAnimation instance;
    /// <summary>
    /// Each array is indexed by the active marker child: 0 for BakedV, 1 for BakedS, 2 for BakedA.
    /// </summary>
    public Sprite[] circleBakedCake, squareBakedCake, heartBakedCake;

    public GameObject progressBar;
    int progressBarTime;

    public GameObject animationChoco;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // Duration in seconds for both the bar and the coroutine's wait.
        progressBarTime = PlayerPrefs.GetInt("ChocolateANIMATION");
    }

    void Update()
    {
        if (animationChoco.activeSelf)
        {
            if (progressBar.transform.Find("Filler").gameObject.GetComponent<Image>().fillAmount != 0)
            {
                float currnetFillAmount = progressBar.transform.Find("Filler").gameObject.GetComponent<Image>().fillAmount;
                // Subtracting deltaTime over the duration empties a full bar in that many seconds:
                // a 5 second bar loses 0.004 on a 0.02 s frame.
                currnetFillAmount -= Time.deltaTime / progressBarTime;
                progressBar.transform.Find("Filler").gameObject.GetComponent<Image>().fillAmount = currnetFillAmount;
            }


            // Image keeps fillAmount within 0 to 1, so overshoot clamps to exactly 0 and this
            // check fires in the same frame.
            if (progressBar.transform.Find("Filler").gameObject.GetComponent<Image>().fillAmount == 0)
            {
                ResetProgressBar();
                animationChoco.SetActive(false);
            }
        }
        
    }

    /// <summary>
    /// main function used to reset th Animation
    /// </summary>
    public void ResetProgressBar()
    {
        // The sound depends on this GameObject's name, so one script serves all three plates; any
        // other name plays nothing.
        if (gameObject.name == "ChocolatePlate1")
        {
            SoundManager.Instance.PlayToggleForOneShotSloop(SoundManager.Instance.cakeMixing);
        }
        else if (gameObject.name == "ChocolatePlate2")
        {
            SoundManager.Instance.PlayToggleForOneShotSloop(SoundManager.Instance.cakeMixing2);
        }
        else if (gameObject.name == "ChocolatePlate3")
        {
            SoundManager.Instance.PlayToggleForOneShotSloop(SoundManager.Instance.cakeMixing3);
        }


        // On level 1 the tutorial continues: the recipe and bowl colliders are enabled and the
        // tenth instruction is shown.
        if (GameManager.Instance.currentLevel == 1)
        {
            Gameplay.instance.recipeCollider.GetComponent<BoxCollider2D>().enabled = true;
            Gameplay.instance.bowlCloneCollider.GetComponent<BoxCollider2D>().enabled = true;

            Gameplay.instance.tutorialInstructions[9].SetActive(true);
        }
        // Refilled last so the next activation starts from a full bar.
        progressBar.transform.Find("Filler").gameObject.GetComponent<Image>().fillAmount = 1;
    }

    /// <summary>
    /// used to slowly change the colour of the cake prefab as we drag on plate and leave after colour change 
    /// the prefab returns to normal
    /// </summary>
    System.Collections.IEnumerator CakeShapeDelay(GameObject item)
    {
        // Waits half a second less than the bar takes, so the cake changes just before the bar
        // empties.
        yield return new WaitForSeconds(progressBarTime - 0.5f);
        item.GetComponent<BoxCollider2D>().enabled = true;
        if (item.name == "Circle(Clone)")
        {
            // Markers are tested in V, S, A order, and only the first active one is hidden and
            // turned into the sprite; if none is active, the sprite stays as it is.
            if (item.transform.Find("BakedV").gameObject.activeSelf)
            {
                item.transform.Find("BakedV").gameObject.SetActive(false);
                item.GetComponent<SpriteRenderer>().sprite = circleBakedCake[0];
            }

           else if (item.transform.Find("BakedS").gameObject.activeSelf)
            {
                item.transform.Find("BakedS").gameObject.SetActive(false);
                item.GetComponent<SpriteRenderer>().sprite = circleBakedCake[1];
            }

            else if (item.transform.Find("BakedA").gameObject.activeSelf)
            {
                item.transform.Find("BakedA").gameObject.SetActive(false);
                item.GetComponent<SpriteRenderer>().sprite = circleBakedCake[2];
            }
        }

        else if (item.name == "Heart(Clone)")
        {
            if (item.transform.Find("BakedV").gameObject.activeSelf)
            {
                item.transform.Find("BakedV").gameObject.SetActive(false);
                item.GetComponent<SpriteRenderer>().sprite = heartBakedCake[0];
            }

            else if (item.transform.Find("BakedS").gameObject.activeSelf)
            {
                item.transform.Find("BakedS").gameObject.SetActive(false);
                item.GetComponent<SpriteRenderer>().sprite = heartBakedCake[1];
            }

            else if (item.transform.Find("BakedA").gameObject.activeSelf)
            {
                item.transform.Find("BakedA").gameObject.SetActive(false);
                item.GetComponent<SpriteRenderer>().sprite = heartBakedCake[2];
            }
        }

        else if (item.name == "Square(Clone)")
        {
            if (item.transform.Find("BakedV").gameObject.activeSelf)
            {
                item.transform.Find("BakedV").gameObject.SetActive(false);
                item.GetComponent<SpriteRenderer>().sprite = squareBakedCake[0];
            }

            else if (item.transform.Find("BakedS").gameObject.activeSelf)
            {
                item.transform.Find("BakedS").gameObject.SetActive(false);
                item.GetComponent<SpriteRenderer>().sprite = squareBakedCake[1];
            }

            else if (item.transform.Find("BakedA").gameObject.activeSelf)
            {
                item.transform.Find("BakedA").gameObject.SetActive(false);
                item.GetComponent<SpriteRenderer>().sprite = squareBakedCake[2];
            }
        }



    }

    /// <summary>
    /// used to Ctrl funstion for changing the cake colour
    /// </summary>

    public void ChangeCakeShape(GameObject item)
    {
        // Does not show the bar itself; Update drains it only while animationChoco is active.
        StartCoroutine(CakeShapeDelay(item));
    }

}
