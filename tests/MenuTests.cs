/*
 * Drives the main menu and level selection through clicks on a freshly started host with emptied
 * PlayerPrefs, seeding any needed prefs before the first click. The tests check which screens
 * appear, the menu music and the interstitial count, and that lock and pointer markers follow the
 * unlocked count.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    /// <summary>
    /// Each row pairs a RemoveAds value with the expected interstitial count: 0 gives one, 1 gives
    /// none.
    /// </summary>
    [Theory]
    [InlineData(0, 1)]
    [InlineData(1, 0)]
    public void PlayOpensTheSelectionWithMenuMusicAndAnInterstitialUnlessAdsAreRemoved(int removeAds, int interstitials)
    {
        PlayerPrefs.SetInt("RemoveAds", removeAds);
        Click("PLAY");
        Assert.NotNull(Find("SelectionLevel"));
        Assert.Null(Find("MainMenu"));
        // Single also fails if two sources hold this clip.
        AudioSource music = SoundManager.Instance.GetComponents<AudioSource>().Single(s => s.clip == SoundManager.Instance.backGrounds[2]);
        Assert.True(music.isPlaying && music.loop);
        Assert.Equal(interstitials, ConsoliAds.Instance.interstitialsAsked);
    }

    [Fact]
    public void UnlockedLevelsLoseTheirLockAndOnlyTheLatestShowsThePointer()
    {
        PlayerPrefs.SetInt("UNLOCKED_LEVELS", 3);
        Click("PLAY");
        for (int n = 1; n <= 10; n++)
        {
            GameObject button = Find(n.ToString());
            // With 3 unlocked, buttons 4 to 10 keep their lock, and only button 3 shows the
            // pointer.
            Assert.Equal(n > 3, Child(button, "Lock").activeSelf);
            Assert.Equal(n == 3, Child(button, "pointer").activeSelf);
        }
        // A click nobody handles returns a message instead of null, so locked level 4 leaves the
        // selection open.
        Assert.Equal("nothing took the click on 4", Host.Click("4"));
        Assert.NotNull(Find("SelectionLevel"));
    }

    [Fact]
    public void ChoosingALevelOpensGameplayWithARightWindowCustomerOrdering()
    {
        // Unlocks three levels, then clicks PLAY and level 2.
        Open(2, 3);
        Assert.Equal(2, GameManager.Instance.currentLevel);
        Host.Wait(1.2f);
        GameObject bubble = Find("ThoughtBubble");
        GameObject customer = bubble.transform.parent.gameObject;
        // The ordering customer must be one of the first three in the list.
        Assert.Contains(customer, CustomerManager.instance.customers.Take(3));
        Assert.True(GameManager.Instance.rightWindowEngaged);
        Assert.Equal("R14", Recipe(bubble));
        Assert.True(Child(bubble, "~Recipe").activeSelf);
        Assert.Equal("OrderRoundApple", Sprite(Find("OrderCake")));
        Assert.True(bubble.GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void BackFromTheSelectionShowsTheMainMenuAndHidesLevelCompleted()
    {
        Click("PLAY");
        // Turned on first so that Back visibly hides it.
        ParticleManager.Instance.LevelCompleted.SetActive(true);
        Click("Back");
        Assert.NotNull(Find("PLAY"));
        Assert.Null(Find("SelectionLevel"));
        Assert.False(ParticleManager.Instance.LevelCompleted.activeSelf);
    }
}
