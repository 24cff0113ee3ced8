/*
 * Plays levels through the test host and checks the customer side of the game: how many customers
 * stand at each window over time, whether orders keep to the ranges set in PlayerPrefs and match
 * their icons, what happens when patience runs out, how playing an item raises its PlayerPrefs
 * count, and how a timed level ends. Windows reduces the CustomerManager's customers array to
 * per-window counts that several tests compare with strings.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CustomerTests : Play
{
    /// <summary>How many customers stand at the right, middle and left windows, as "RML" digits.</summary>
    static string Windows()
    {
        GameObject[] customers = CustomerManager.instance.customers;
        // Slots 0 to 2 count as the right window, 3 and 4 as the middle and 5 onward as the left;
        // each digit is how many have activeSelf set, so slots 0 and 3 active give "110".
        return string.Concat(new[] { customers.Take(3), customers.Skip(3).Take(2), customers.Skip(5) }.Select(w => w.Count(c => c.activeSelf)));
    }

    /// <summary>
    /// The waits put the checks at 5, 7 and 13 s: level 2 keeps to the right window, level 3 fills
    /// the middle by 7 s, and level 7 fills the left by 7 s and the middle by 13 s.
    /// </summary>
    [Theory]
    [InlineData(2, "100", "100", "100")]
    [InlineData(3, "100", "110", "110")]
    [InlineData(7, "100", "101", "111")]
    public void CustomersComeToTheWindowsOfTheirLevelOneAtAWindow(int level, string at5, string at7, string at13)
    {
        Open(level, level);
        Host.Wait(5);
        Assert.Equal(at5, Windows());
        Host.Wait(2);
        Assert.Equal(at7, Windows());
        Host.Wait(6);
        Assert.Equal(at13, Windows());
        // Comparing each character with '1' works because each digit is one count, so this catches
        // any window that ever holds two customers.
        for (int second = 0; second < 200; second++)
        {
            Host.Wait(1);
            Assert.DoesNotContain(Windows(), c => c > '1');
        }
    }

    [Theory]
    [InlineData(2, 3, 0, "^R[12]4$")]
    [InlineData(4, 4, 1, "^[RHS][123]4[567]?8?9?[wc]?$")]
    public void EachOrderIsMadeOfWhatIsUnlockedAndItsIconsShowIt(int shapes, int flavours, int extras, string order)
    {
        // The ranges are set before Open; the first case expects ShapeRange 2 to allow only R and
        // FlavourRange 3 only flavours 1 and 2.
        PlayerPrefs.SetInt("ShapeRange", shapes);
        PlayerPrefs.SetInt("FlavourRange", flavours);
        foreach (string key in new[] { "FruitsIncluded", "AlmondIncluded", "BuntyIncluded", "AddOnIncluded" }) PlayerPrefs.SetInt(key, extras);
        Open(7, 7);
        string[] shapeWords = { "Round", "Heart", "Square" }, flavourWords = { "Apple", "Vanilla", "Strawberry" };
        string[] fruitWords = { "Cherry", "Strawberry", "Apple" }, addOnWords = { "Wafer", "Wafercon" };
        for (int second = 0; second < 300; second += 5)
        {
            Host.Wait(5);
            foreach (GameObject customer in CustomerManager.instance.customers.Where(c => c.activeSelf))
            {
                GameObject bubble = Child(customer, "ThoughtBubble");
                string recipe = Recipe(bubble);
                Assert.Matches(order, recipe);
                GameObject[] icons = customer.GetComponent<CustomerProperties>().customerRecipe;
                // Recipe "H34" must show OrderHeartStrawberry on icon 0 and OrderChocolateHeart on
                // icon 1.
                string shape = shapeWords["RHS".IndexOf(recipe[0])];
                Assert.Equal("Order" + shape + flavourWords[recipe[1] - '1'], Sprite(icons[0]));
                Assert.Equal("OrderChocolate" + shape, Sprite(icons[1]));
                Match fruit = Regex.Match(recipe, "[567]"), addOn = Regex.Match(recipe, "[wc]");
                // Icons 2 to 5 show only when their part is in the recipe; fruit digits 5, 6 and 7
                // mean Cherry, Strawberry and Apple.
                Assert.Equal(fruit.Success, icons[2].activeSelf);
                if (fruit.Success) Assert.Equal("Order" + fruitWords[fruit.Value[0] - '5'], Sprite(icons[2]));
                Assert.Equal(recipe.Contains('8'), icons[3].activeSelf);
                Assert.Equal(recipe.Contains('9'), icons[4].activeSelf);
                Assert.Equal(addOn.Success, icons[5].activeSelf);
                if (addOn.Success) Assert.Equal("Order" + addOnWords["wc".IndexOf(addOn.Value[0])], Sprite(icons[5]));
            }
        }
    }

    [Fact]
    public void AnUnservedCustomerLeavesWhenItsPatienceRunsOutAndANewOneComes()
    {
        Open(2, 2);
        // The waits reach 59.2 s with the patience bar shown, 61.7 s with recipe and bar hidden,
        // 63.3 s with one customer at the right window again, and 64.3 s with a new recipe and Bar
        // filled to at least 0.95.
        Host.Wait(1.2f);
        GameObject bubble = Find("ThoughtBubble");
        GameObject customer = bubble.transform.parent.gameObject;
        Host.Wait(58);
        Assert.True(Shown("PatienceBar"));
        Host.Wait(2.5f);
        Assert.False(Child(bubble, "~Recipe").activeSelf || Child(customer, "PatienceBar").activeSelf);
        Host.Wait(1.6f);
        Assert.True(GameManager.Instance.rightWindowEngaged);
        Assert.Equal("100", Windows());
        Host.Wait(1);
        Assert.True(Shown("~Recipe"));
        Assert.InRange(Find("Bar").GetComponent<Image>().fillAmount, 0.95f, 1f);
    }

    [Fact]
    public void TheTutorialCustomerWaitsFiveMinutesAndLeavingUnservedLosesTheLevel()
    {
        Open(1, 1);
        Host.Wait(295);
        Assert.True(Shown("Customer0"));
        Host.Wait(10);
        Assert.NotNull(Find("SelectionLevel"));
        Assert.False(ParticleManager.Instance.LevelCompleted.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("UNLOCKED_LEVELS"));
    }

    [Theory]
    [InlineData(2, "Vanilla", "FlavourRange", 3, 3)]
    [InlineData(5, "Strawberry", "FlavourRange", 3, 4)]
    [InlineData(3, "Heart", "ShapeRange", 3, 3)]
    [InlineData(7, "Square", "ShapeRange", 3, 4)]
    [InlineData(4, "AppleFruit", "FruitsIncluded", 1, 1)]
    [InlineData(6, "Almond", "AlmondIncluded", 1, 1)]
    [InlineData(8, "Bunty", "BuntyIncluded", 1, 1)]
    [InlineData(9, "Wafercon", "AddOnIncluded", 1, 1)]
    public void ItemsShowOncePlayedOnAnUnlockedLevelAndGrowTheOrdersUpToTheirCaps(int level, string item, string key, int first, int replayed)
    {
        Open(level, level);
        // Before the item is played, the host must report that nothing took the click on it.
        Assert.Equal("nothing took the click on " + item, Host.Click(item));
        Host.Start();
        Click("PLAY", level.ToString(), item);
        Assert.True(Child(Find(item), "Tick").activeSelf);
        Assert.Equal(first, PlayerPrefs.GetInt(key));
        // Three plays without clicking the item raise its count to the cap: Strawberry on level 5
        // goes from 3 to 4, while Vanilla on level 2 stays at 3.
        for (int replay = 0; replay < 3; replay++)
        {
            Host.Start();
            Click("PLAY", level.ToString());
        }
        Assert.Equal(replayed, PlayerPrefs.GetInt(key));
    }

    [Fact]
    public void TwoTicksMakeAPairAndTappingATickedItemAgainDropsIt()
    {
        Open(2, 2);
        Click("Circle");
        Assert.True(Child(Find("Circle"), "Tick").activeSelf);
        Click("Circle");
        Assert.False(Child(Find("Circle"), "Tick").activeSelf);
        Click("Plate1");
        Assert.Null(Find("Circle(Clone)"));
        Click("Circle", "Plate2");
        Host.Wait(0.1f);
        Assert.Equal(-0.5f, Find("Circle(Clone)").transform.localPosition.x);
    }

    [Theory]
    [InlineData(2, true)]
    [InlineData(0, false)]
    public void ATimedLevelEndsAfterItsTimeWithTheLastCustomerAndIsWonOnlyOnBothTargets(int cakes, bool won)
    {
        Open(2, 2);
        Host.Wait(1.2f);
        for (int cake = 0; cake < cakes; cake++)
        {
            BakedCake("Circle", "Plate1", "Apple");
            Click("Chocolate", "Circle(Clone)");
            Host.Wait(4);
            Click("Circle(Clone)", "ThoughtBubble");
            Host.Wait(5);
        }
        // Waiting 120.5 minus Time.time lands at 120.5 s of world time however long serving took;
        // the 65 s after that must bring back the level selection.
        Host.Wait(120.5f - Time.time);
        Assert.True(Gameplay.instance.isGameTimeEnd);
        Host.Wait(65);
        Assert.NotNull(Find("SelectionLevel"));
        Assert.Equal(won, ParticleManager.Instance.LevelCompleted.activeSelf);
        // Two served cakes must raise UNLOCKED_LEVELS from 2 to 3 and hide the Lock on button 3;
        // no cakes leave both as they were.
        Assert.Equal(won ? 3 : 2, PlayerPrefs.GetInt("UNLOCKED_LEVELS"));
        Assert.Equal(!won, Child(Find("3"), "Lock").activeSelf);
    }
}
