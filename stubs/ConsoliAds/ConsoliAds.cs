// Stand-in for the ConsoliAds ad SDK (an ad service is not rebuilt): it shows nothing, and only
// counts and logs what was asked of it.
using UnityEngine;

public class ConsoliAds : MonoBehaviour
{
    public static ConsoliAds Instance;
    public int interstitialsAsked;

    void Awake()
    {
        Instance = this;
    }

    public void ShowInterstitial(int sceneIndex)
    {
        interstitialsAsked++;
        Debug.Log("ConsoliAds stand-in: interstitial " + sceneIndex + " asked for, nothing shown");
    }
}
