/*
 * Plays level one's tutorial from start to finish, checking that each action brings up the next
 * numbered panel. The cake is shaped, flavoured, baked, topped and served, then the level
 * completes and level two unlocks.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : Play
{
    /// <summary>
    /// The failure message names the panel and the click that should have led to it.
    /// </summary>
    static void Step(string name, int panel)
    {
        Click(name);
        Assert.True(Find("Tutorial" + panel) != null, "panel " + panel + " after " + name);
    }

    [Fact]
    public void TheTutorialCakeIsMadeServedAndWinsLevelOne()
    {
        Click("PLAY", "1");
        Assert.NotNull(Find("Tutorial0"));
        Step("Circle", 1);
        Step("Plate3", 2);
        Step("Apple", 3);
        Step("Circle(Clone)", 4);
        // Panel 5 is checked only after the 11-second bake.
        Click("Oven");
        Host.Wait(11);
        Assert.NotNull(Find("Tutorial5"));
        Step("Door", 6);
        Step("Plate3", 7);
        Step("Chocolate", 8);
        Click("Circle(Clone)");
        Host.Wait(5);
        Assert.NotNull(Find("Tutorial9"));
        Step("Circle(Clone)", 10);
        Assert.Equal("R14", Recipe(Find("Circle(Clone)")));
        Step("ThoughtBubble", 11);
        // One served cake gives 25 coins.
        Assert.Equal("25", Text("Coins"));
        Assert.Equal("1", Text("Served"));
        Host.Wait(4);
        Assert.NotNull(Find("SelectionLevel"));
        Assert.True(ParticleManager.Instance.LevelCompleted.activeSelf);
        // Starting from cleared prefs, the win raises the unlocked count to 2.
        Assert.Equal(2, PlayerPrefs.GetInt("UNLOCKED_LEVELS"));
        Assert.False(Child(Find("2"), "Lock").activeSelf);
    }
}
