/*
 * Drives the kitchen with clicks, taps and waits and checks what each step leaves behind: a cake's
 * recipe code and price, where it sits, its sprites and parts, the chocolate and add-on bars,
 * baking and burning, the dustbin, serving, sounds, the upgraded oven and recipe comparison.
 * Positions stand for states: the tests expect x -3.5 on Plate1, -0.5 on Plate2 and 5 in the oven.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class KitchenTests : Play
{
    static float X(GameObject o) => o.transform.localPosition.x;

    static string Price(GameObject cake) => Child(cake, "EarnedCoins").GetComponent<Text>().text;

    static float Fill(string bar) => Child(Find(bar), "Filler").GetComponent<Image>().fillAmount;

    [Fact]
    public void AFullCakeIsMadeOnPlateOneStepByStep()
    {
        Reopen(9, 10);
        Click("Circle", "Plate1", "Vanilla");
        GameObject cake = Find("Circle(Clone)");
        Assert.Equal(-3.5f, X(cake));
        // The first click on the cake applies the chosen flavour: Vanilla becomes digit 2 and the
        // price 10.
        Click("Circle(Clone)");
        Assert.True(Child(cake, "Vanilla").activeSelf);
        Assert.Equal(("R2", "10"), (Recipe(cake), Price(cake)));
        // At 1 s the oven shows BakingCircle with its bar, and at 11 s the cake has its BakedV
        // part.
        Click("Circle(Clone)", "Oven");
        Host.Wait(1);
        Assert.Equal("BakingCircle", Sprite(Find("BakingPicture")));
        Assert.True(Shown("BakingBar"));
        Host.Wait(10);
        Assert.True(Child(cake, "BakedV").activeSelf);
        // Back on Plate1, chocolate adds digit 4 and takes the price from 10 to 25; its bar reads
        // 0.6 to 0.9 at 2 s, and by 3.6 s the cake's sprite is CircleChocolateVanilla.
        Click("Door", "Plate1", "Chocolate", "Circle(Clone)");
        Assert.Equal(-3.5f, X(cake));
        Assert.Equal(("R24", "25"), (Recipe(cake), Price(cake)));
        Host.Wait(2);
        Assert.True(Child(Find("ChocolatePlate1"), "animationChoco").activeSelf);
        Assert.InRange(Fill("ChocolateBar"), 0.6f, 0.9f);
        Host.Wait(1.6f);
        Assert.Equal("CircleChocolateVanilla", Sprite(cake));
        // Apple fruit, Almond, Bunty and Wafer add 7, 8, 9 and w, taking the price from 25 to 51;
        // the first three show at once, while the Wafer waits for its add-on plate and appears by
        // 3.6 s.
        Click("AppleFruit", "Circle(Clone)", "Almond", "Circle(Clone)", "Bunty", "Circle(Clone)", "Wafer", "Circle(Clone)");
        Assert.Equal(("R24789w", "51"), (Recipe(cake), Price(cake)));
        Assert.Equal("AppleFruit", Sprite(Child(cake, "Fruit")));
        Assert.True(Child(cake, "Almond").activeSelf && Child(cake, "Bunty").activeSelf);
        Host.Wait(1);
        Assert.True(Shown("AddOnPlate1"));
        Assert.InRange(Fill("AddOnBar1"), 0.6f, 0.9f);
        Assert.False(Child(cake, "AddOn").activeSelf);
        Host.Wait(2.6f);
        Assert.Equal("Wafer", Sprite(Child(cake, "AddOn")));
        Assert.True(Child(cake, "AddOn").activeSelf);
    }

    [Fact]
    public void OverlappingAddOnsEachRefillTheirOwnPlatesBar()
    {
        Reopen(9, 10);
        BakedCake("Circle", "Plate1", "Apple");
        Click("Chocolate", "Circle(Clone)", "Circle", "Plate2", "Apple");
        // The same two steps as the clicked "Circle(Clone)", "Circle(Clone)" pairs elsewhere: one
        // flavours the second cake, one picks it up for the oven.
        Tap("Circle(Clone)", 2);
        Tap("Circle(Clone)", 2);
        Click("Oven");
        Host.Wait(11);
        Click("Door", "Plate2", "Chocolate");
        Tap("Circle(Clone)", 2);
        Host.Wait(4);
        // Wafer reaches the Plate2 cake a second before the Plate1 cake, so at the end Plate2's
        // add-on is 4.2 s old and its bar must be back at exactly 1, while Plate1's, 3.2 s in,
        // must read 0.1 to 0.4.
        Click("Wafer");
        Tap("Circle(Clone)", 2);
        Host.Wait(1);
        Click("Wafer", "Circle(Clone)");
        Host.Wait(3.2f);
        Assert.Equal(1f, Fill("AddOnBar2"));
        Assert.InRange(Fill("AddOnBar1"), 0.1f, 0.4f);
    }

    [Fact]
    public void AMatchingCakeIsServedAndPaidAndTheWindowTakesANewCustomer()
    {
        Open(2, 2);
        Host.Wait(1.2f);
        GameObject cake = BakedCake("Circle", "Plate2", "Apple");
        // Without chocolate the cake does not match, so it stays on Plate2 and Served stays 0.
        Click("Circle(Clone)", "ThoughtBubble");
        Assert.Equal(-0.5f, X(cake));
        Assert.Equal("0", Text("Served"));
        Click("Chocolate", "Circle(Clone)");
        Host.Wait(4);
        // With chocolate it matches: 25 coins and one served; CoinRight shows at 1.2 s and is gone
        // at 2.2 s, and 2.5 s later a new customer asks for R14.
        Click("Circle(Clone)", "ThoughtBubble");
        Assert.Equal(("25", "1"), (Text("Coins"), Text("Served")));
        Host.Wait(1.2f);
        Assert.True(Shown("CoinRight"));
        Host.Wait(1);
        Assert.False(Shown("CoinRight"));
        Assert.Null(Find("Circle(Clone)"));
        Host.Wait(2.5f);
        GameObject bubble = Find("ThoughtBubble");
        Assert.True(Child(bubble, "~Recipe").activeSelf);
        Assert.Equal("R14", Recipe(bubble));
        Assert.True(GameManager.Instance.rightWindowEngaged);
    }

    [Fact]
    public void TheOvenBakesOneFlavouredCakeAtATimeAndABurntCakeGoesOnlyToTheBin()
    {
        Open(2, 2);
        // An unflavoured cake sent to the oven does not bake, so no BakingPicture shows.
        Click("Circle", "Plate1", "Circle(Clone)", "Oven");
        Host.Wait(1);
        Assert.False(Shown("BakingPicture"));
        Click("Apple", "Circle(Clone)", "Circle(Clone)", "Oven", "Circle", "Plate2", "Apple");
        Tap("Circle(Clone)", 2);
        Tap("Circle(Clone)", 2);
        Click("Oven");
        GameObject first = Find("Circle(Clone)"), second = Find("Circle(Clone)", 2);
        // The first, flavoured cake is in the oven, so the second stays on Plate2.
        Assert.Equal((5f, -0.5f), (X(first), X(second)));
        // Left in, the first cake shows BurnPicture at 11 s and is Burnt, not BakedA, at 21 s;
        // Plate1 will not take it back, only the Dustbin.
        Host.Wait(11);
        Assert.True(Shown("BurnPicture"));
        Host.Wait(10);
        Assert.True(Child(first, "Burnt").activeSelf);
        Assert.False(Child(first, "BakedA").activeSelf);
        Click("Circle(Clone)", "Plate1");
        Assert.Equal(5f, X(first));
        Click("Circle(Clone)", "Dustbin");
        Host.Wait(1.1f);
        // StopBurnTime is set before the second cake goes in; it is then expected baked at 11 s
        // with no BurnPicture or BakingBar.
        PlayerPrefs.SetInt("StopBurnTime", 1);
        Click("Circle(Clone)", "Oven");
        Host.Wait(0.1f);
        Assert.Equal(5f, X(second));
        Host.Wait(11);
        Assert.True(Child(second, "BakedA").activeSelf);
        Assert.False(Shown("BurnPicture") || Shown("BakingBar"));
    }

    [Fact]
    public void ABinnedCakeIsDestroyedAndFreesItsPlateOrTheOven()
    {
        Open(2, 2);
        Click("Circle", "Plate1", "Circle(Clone)", "Dustbin");
        Host.Wait(1.1f);
        Assert.Null(Find("Circle(Clone)"));
        Click("Circle", "Plate1", "Apple", "Circle(Clone)", "Circle(Clone)", "Oven");
        Host.Wait(11);
        Click("Circle(Clone)", "Dustbin");
        Host.Wait(1.1f);
        Assert.Null(Find("Circle(Clone)"));
        // After each binning a new cake can use Plate1 and then reach the oven at x 5.
        Click("Circle", "Plate1", "Apple", "Circle(Clone)", "Circle(Clone)", "Oven");
        Host.Wait(0.1f);
        Assert.Equal(5f, X(Find("Circle(Clone)")));
    }

    [Fact]
    public void EachMixingAndBakingStepLoopsItsSoundFromItsStartToItsEnd()
    {
        Reopen(9, 10);
        SoundManager sound = SoundManager.Instance;
        Click("Circle", "Plate2", "Vanilla", "Circle(Clone)", "Circle(Clone)", "Oven");
        // The Oven click plays Buttons[0] once through the SoundManager's second AudioSource.
        Assert.Contains(sound.Buttons[0], sound.GetComponents<AudioSource>()[1].oneShots);
        Host.Wait(1);
        // Each loop is checked during and after its step: baking at 1 s and 11 s, chocolate mixing
        // at 1.2 s and 4.8 s, Wafercon mixing at once and 3.6 s later.
        Assert.True(Playing(sound.Baking));
        Host.Wait(10);
        Assert.False(Playing(sound.Baking));
        Click("Door", "Plate2", "Chocolate", "Circle(Clone)");
        Host.Wait(1.2f);
        Assert.True(Playing(sound.cakeMixing2));
        Host.Wait(3.6f);
        Assert.False(Playing(sound.cakeMixing2));
        Click("Wafercon", "Circle(Clone)");
        Assert.True(Playing(sound.cakeMixing5));
        Host.Wait(3.6f);
        Assert.False(Playing(sound.cakeMixing5));
    }

    [Fact]
    public void AnUpgradedOvenShowsTheUpgradedOvenAndDoor()
    {
        PlayerPrefs.SetInt("OvenUpgraded", 1);
        Open(2, 2);
        Assert.Equal("OvenUpgraded", Sprite(Find("Oven")));
        Assert.Equal("OvenDoorUpgraded", Sprite(Find("Door")));
    }

    [Fact]
    public void RecipesMatchInAnyOrderButNotWithAnotherLengthOrCode()
    {
        Open(2, 2);
        CustomerManager kitchen = CustomerManager.instance;
        // Equal length and the same characters in any order: R14 fails against R145 and R15 and
        // passes against R41.
        Assert.False(kitchen.RecipeCompare("R14", "R145"));
        Assert.False(kitchen.RecipeCompare("R14", "R15"));
        Assert.True(kitchen.RecipeCompare("R14", "R41"));
    }

    [Fact]
    public void AStepWhosePreviousStepIsMissingChangesNothing()
    {
        Open(2, 2);
        // On a plain base, chocolate leaves recipe R at price 0 and makes no Chocolate(Clone); a
        // second Apple adds nothing, leaving R1 at 10.
        Click("Circle", "Plate1", "Chocolate", "Circle(Clone)");
        GameObject cake = Find("Circle(Clone)");
        Assert.Equal(("R", "0"), (Recipe(cake), Price(cake)));
        Assert.Null(Find("Chocolate(Clone)"));
        Click("Apple", "Circle(Clone)", "Apple", "Circle(Clone)");
        Assert.Equal(("R1", "10"), (Recipe(cake), Price(cake)));
    }
}
