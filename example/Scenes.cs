// The host's scenes: the objects, components, children, tweens and finish callbacks that the game's
// scripts find by name and by index, as the engine's scene files would hold them. Pictures and
// sounds are blank placeholders with telling names. The x values are local and fall in the bands
// that CustomerManager reads: plate 1 at -3.5, plate 2 at -0.5, plate 3 at 3.25, the oven at 5.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects by hand; Host.Start registers MainMenu, SelectionLevel and GamePlay
/// under the GameState names and builds Managers once, so a scene method's root objects only exist
/// after SceneManager.LoadScene with that name.
/// </summary>
static class Scenes
{
    /// <summary>
    /// Duration of the quick shape flights; UITweener adds deltaTime/duration each frame and clamps
    /// at 1, so with 0.02-second frames a Fly tween ends on its third Update (0.4, 0.8, then 1).
    /// </summary>
    const float Fly = 0.05f;
    /// <summary>
    /// Local targets that the shapes and the chocolate fly to; the plates are later placed on the
    /// same points so a flight lands on its plate.
    /// </summary>
    static readonly Vector3 Plate1Slot = new Vector3(-3.5f, -1), Plate2Slot = new Vector3(-0.5f, -1), Plate3Slot = new Vector3(3.25f, -1);
    static readonly Vector3 OvenSlot = new Vector3(5, 1), BinPlace = new Vector3(7, -3);

    /// <summary>The kept managers object, with the hidden level-complete particles.</summary>
    public static void Managers()
    {
        GameObject managers = Obj("Managers");
        managers.AddComponent<GameManager>();
        SoundManager sound = managers.AddComponent<SoundManager>();
        // Each mixing clip gets its own looping AudioSource in
        // SoundManager.PlayToggleForOneShotSloop, keyed by the clip object, so every clip here
        // must be a distinct instance.
        sound.cakeMixing = new AudioClip("CakeMixing1");
        sound.cakeMixing2 = new AudioClip("CakeMixing2");
        sound.cakeMixing3 = new AudioClip("CakeMixing3");
        sound.cakeMixing4 = new AudioClip("CakeMixing4");
        sound.cakeMixing5 = new AudioClip("CakeMixing5");
        sound.cakeMixing6 = new AudioClip("CakeMixing6");
        sound.Baking = new AudioClip("Baking");
        sound.CoinCollect = new AudioClip("CoinCollect");
        sound.Buttons = new[] { new AudioClip("ButtonClick") };
        // SoundManager.PlayBackGround indexes this array, so this order fixes the meaning of each
        // index.
        sound.backGrounds = new[] { new AudioClip("MainMenuMusic"), new AudioClip("GameplayMusic"), new AudioClip("MenuMusic") };
        managers.AddComponent<MenuManager>();
        // Starts inactive; Gameplay.OnGameEnd switches it on when both level targets are met.
        GameObject levelCompleted = Obj("LevelCompleted", managers, active: false);
        Art(levelCompleted, "LevelCompletedParticles");
        managers.AddComponent<ParticleManager>().LevelCompleted = levelCompleted;
        managers.AddComponent<ConsoliAds>();
    }

    public static void MainMenu()
    {
        GameObject menu = Obj("MainMenu");
        Art(menu, "MainMenuBackground");
        GameObject play = Obj("PLAY", menu);
        Art(play, "PlayButton");
        play.AddComponent<Button>();
    }

    /// <summary>Level buttons 1 to 10, locked, each with its timer and its coin and served targets.</summary>
    public static void SelectionLevel()
    {
        GameObject screen = Obj("SelectionLevel");
        // The background renderer is handed to SelectionScene as its sp field.
        screen.AddComponent<SelectionScene>().sp = Art(screen, "SelectionBackground");
        for (int n = 1; n <= 10; n++)
        {
            // Lays the ten buttons in two rows of five: x = (n-1)%5*2-4 gives -4, -2, 0, 2, 4, and
            // n = 6 wraps back to -4 on the lower row at y = -1.
            GameObject button = Obj(n.ToString(), screen, (n - 1) % 5 * 2 - 4, n <= 5 ? 1 : -1);
            Art(button, "LevelButton");
            LevelProperties level = button.AddComponent<LevelProperties>();
            level.levelNumber = n;
            // Level 1 gets 300 seconds; the rest get 60+30n, so level 2 has 120 and level 10 has
            // 360; Gameplay counts this down in Update.
            level.level_Timer = n == 1 ? 300 : 60 + 30 * n;
            // Gameplay.OnGameEnd wins the level only if coins reach 25n and served count reaches
            // n, for example 250 and 10 on level 10.
            level.customer_CoinsTarget = 25 * n;
            level.customerCountTarget = n;
            // A disabled Button makes Host.Click report that nothing took the click, so a level
            // button answers only once its Button is enabled.
            button.AddComponent<Button>().enabled = false;
            Art(Obj("Lock", button), "Lock");
            // Inactive, so Host.Find skips it; its tween bobs it from y 0.5 to 0.8 in half a
            // second once played.
            GameObject pointer = Obj("pointer", button, 0, 0.5f, false);
            Art(pointer, "Pointer");
            Move(pointer, new Vector3(0, 0.5f), new Vector3(0, 0.8f), 0.5f);
        }
        GameObject back = Obj("Back", screen, -7, 4);
        Art(back, "BackButton");
        back.AddComponent<Button>();
    }

    public static void GamePlay()
    {
        GameObject board = Obj("Gameplay");
        Gameplay gameplay = board.AddComponent<Gameplay>();
        // Coins is kept as a GameObject because Gameplay fetches its Text each time and parses it
        // as an int, so the text must stay a whole number such as "0".
        gameplay.customerCoins = Obj("Coins", board, -7, 4);
        gameplay.customerCoins.AddComponent<Text>().text = "0";
        gameplay.customerCount = Obj("Served", board, -5, 4).AddComponent<Text>();
        gameplay.customerCount.text = "0";
        // Twelve panels, all inactive at (0, 4); the array index is the panel number.
        gameplay.tutorialInstructions = new GameObject[12];
        for (int k = 0; k < 12; k++)
        {
            gameplay.tutorialInstructions[k] = Obj("Tutorial" + k, board, 0, 4, false);
            Art(gameplay.tutorialInstructions[k], "TutorialPanel" + k);
        }
        CustomerManager manager = Obj("CustomerManager").AddComponent<CustomerManager>();

        GameObject kitchen = Obj("Kitchen");
        GameObject shapes = Obj("Shapes", kitchen);
        // The Circle is the only shape with unlock 1, so it starts visible and clickable.
        gameplay.bowlCollider = Shape("Circle", shapes, -7, 1);
        Shape("Heart", shapes, -6, 3);
        Shape("Square", shapes, -5, 7);
        gameplay.flavourCollider = Flavour("Apple", kitchen, -7, 1);
        Flavour("Vanilla", kitchen, -6, 2);
        Flavour("Strawberry", kitchen, -5, 5);

        ChocolateAnimation[] chocolatePlates = new ChocolateAnimation[3];
        // The chocolate gets one flight per plate, added in plate order, so its tweens 0 to 2 go
        // to plates 1 to 3.
        GameObject chocolate = Item("Chocolate", kitchen, -2, 2, 1);
        Vector3[] slots = { Plate1Slot, Plate2Slot, Plate3Slot };
        for (int k = 0; k < 3; k++)
        {
            // Copies the loop counter; the callback runs after the loop, when k would be 3 and the
            // array read would fail.
            int plate = k;
            // The callback reads chocolatePlates only when the flight finishes, which is why the
            // array can be filled further down.
            Move(chocolate, chocolate.transform.localPosition, slots[k], 0.5f, () => chocolatePlates[plate].animationChoco.SetActive(true));
        }
        gameplay.chocolateCollider = chocolate;
        string[] toppings = { "CherryFruit", "StrawberryFruit", "AppleFruit", "Almond", "Bunty", "Wafer", "Wafercon" };
        int[] toppingLevels = { 4, 4, 4, 6, 8, 9, 9 };
        // Toppings sit in a row at x = k-1, so from -1 to 5; any with an unlock level above 1
        // starts hidden with its collider off.
        for (int k = 0; k < toppings.Length; k++) Item(toppings[k], kitchen, k - 1, 2.5f, toppingLevels[k]);
        Item("Plate1", kitchen, Plate1Slot.x, Plate1Slot.y, 1);
        Item("Plate2", kitchen, Plate2Slot.x, Plate2Slot.y, 1);
        // On level 1 Gameplay.Start turns off this collider and those of the flavour, chocolate,
        // oven and recipe.
        gameplay.plate3Collider = Item("Plate3", kitchen, Plate3Slot.x, Plate3Slot.y, 1);
        manager.dustBin = Item("Dustbin", kitchen, BinPlace.x, BinPlace.y, 1);

        GameObject ovenObject = Item("Oven", kitchen, OvenSlot.x, OvenSlot.y, 1);
        OvenProcess oven = ovenObject.AddComponent<OvenProcess>();
        // Host.Click routes a click on any object named Door to the OvenProcess found through
        // GetComponentInParent, which is this oven.
        oven.door = Obj("Door", ovenObject);
        Art(oven.door, "OvenDoor");
        // The door starts with its collider off, so Host.Click refuses it until something enables
        // it.
        oven.door.AddComponent<BoxCollider2D>().enabled = false;
        oven.bakingPic = Obj("BakingPicture", ovenObject, active: false);
        Art(oven.bakingPic, "BakingPicture");
        oven.bakingProgressBar = Bar("BakingBar", ovenObject, "BakeBar", false);
        oven.burningImageWithTimeBar = Obj("BurnPicture", ovenObject, active: false);
        Art(oven.burningImageWithTimeBar, "BurnPicture");
        oven.circleBakingPic = new Sprite("BakingCircle");
        oven.heartBakingPic = new Sprite("BakingHeart");
        oven.squareBakingPic = new Sprite("BakingSquare");
        oven.burntSprite = new Sprite("BurntCake");
        oven.burnBarImage = new Sprite("BurnBar");
        oven.bakeBarImage = new Sprite("BakeBar");
        oven.doorUpgraded = new Sprite("OvenDoorUpgraded");
        oven.ovenUpgraded = new Sprite("OvenUpgraded");
        gameplay.OvenCollider = ovenObject;
        manager.ovenProcess = oven;

        for (int k = 0; k < 3; k++)
        {
            // Plates share the x of their slot but sit lower, at y -2.
            GameObject plate = Obj("ChocolatePlate" + (k + 1), kitchen, slots[k].x, -2);
            chocolatePlates[k] = plate.AddComponent<ChocolateAnimation>();
            chocolatePlates[k].progressBar = Bar("ChocolateBar", plate, "ChocolateBar", true);
            chocolatePlates[k].animationChoco = Obj("animationChoco", plate, active: false);
            Art(chocolatePlates[k].animationChoco, "ChocolatePouring");
            // These three arrays run Vanilla, Strawberry, Apple, while the customers' flavour
            // arrays run Apple, Vanilla, Strawberry, so one index names different flavours in the
            // two places.
            chocolatePlates[k].circleBakedCake = Sprites("CircleChocolateVanilla", "CircleChocolateStrawberry", "CircleChocolateApple");
            chocolatePlates[k].heartBakedCake = Sprites("HeartChocolateVanilla", "HeartChocolateStrawberry", "HeartChocolateApple");
            chocolatePlates[k].squareBakedCake = Sprites("SquareChocolateVanilla", "SquareChocolateStrawberry", "SquareChocolateApple");
        }
        GameObject addOns = Obj("AddOnAnimation", kitchen);
        AddOnAnimation addOn = addOns.AddComponent<AddOnAnimation>();
        addOn.progressBar1 = Bar("AddOnBar1", addOns, "AddOnBar", true);
        addOn.progressBar2 = Bar("AddOnBar2", addOns, "AddOnBar", true);
        addOn.progressBar3 = Bar("AddOnBar3", addOns, "AddOnBar", true);
        addOn.animationAddOnPlate1 = Art(Obj("AddOnPlate1", addOns, active: false), "AddOnPouring").gameObject;
        addOn.animationAddOnPlate2 = Art(Obj("AddOnPlate2", addOns, active: false), "AddOnPouring").gameObject;
        addOn.animationAddOnPlate3 = Art(Obj("AddOnPlate3", addOns, active: false), "AddOnPouring").gameObject;

        GameObject customers = Obj("Customers");
        manager.customers = new GameObject[8];
        for (int i = 0; i < 8; i++) manager.customers[i] = Customer(i, customers, manager, oven);
        // Only customer 0's bubble is the recipe collider that level 1 switches off.
        gameplay.recipeCollider = manager.customers[0].transform.Find("ThoughtBubble").gameObject;
        manager.coinAnimOnRight = Coin("CoinRight", 5, manager);
        manager.coinAnimOnMiddle = Coin("CoinMiddle", 0, manager);
        manager.coinAnimOnLeft = Coin("CoinLeft", -5, manager);
    }

    /// <summary>
    /// A shape: tweens [0] plate 1, [1] plate 2, [2] plate 3, [3] bin, [4] oven, [5] serve; the
    /// layers a cake shows as it is made, and its price text.
    /// </summary>
    static GameObject Shape(string name, GameObject holder, float x, int unlock)
    {
        // Shapes line up at y -3 and keep their start point, which every one of their flights
        // begins from.
        GameObject shape = Item(name, holder, x, -3, unlock);
        Vector3 start = shape.transform.localPosition;
        Move(shape, start, Plate1Slot, Fly);
        Move(shape, start, Plate2Slot, Fly);
        Move(shape, start, Plate3Slot, Fly);
        Move(shape, start, BinPlace, 0.5f);
        Move(shape, start, OvenSlot, Fly);
        // A flight from start to start leaves the position unchanged and only takes one second
        // before its callbacks run.
        Move(shape, start, start, 1f);
        // Scales from 0.8 to the default 1 over Fly seconds once played.
        TweenScale scale = shape.AddComponent<TweenScale>();
        scale.from = new Vector3(0.8f, 0.8f, 1);
        scale.duration = Fly;
        foreach (string layer in new[] { "Vanilla", "Strawberry", "Apple", "BakedV", "BakedS", "BakedA", "Burnt", "Fruit", "Almond", "Bunty", "AddOn" })
        {
            // Each layer child is inactive and named by the layer alone, with a sprite of shape
            // plus layer, such as CircleVanilla.
            Art(Obj(layer, shape, active: false), name + layer);
        }
        Obj("EarnedCoins", shape).AddComponent<Text>().text = "0";
        return shape;
    }

    static GameObject Flavour(string name, GameObject parent, float x, int unlock)
    {
        GameObject flavour = Item(name, parent, x, 1, unlock);
        // Only a flavour with unlock 1 shows its cream at first.
        Art(Obj("Cream", flavour), name + "Cream", unlock == 1);
        return flavour;
    }

    /// <summary>A clickable item with its tick; one that unlocks after level 1 starts hidden.</summary>
    static GameObject Item(string name, GameObject parent, float x, float y, int unlock)
    {
        GameObject item = Obj(name, parent, x, y);
        Art(item, name, unlock == 1);
        // The art and the collider both follow unlock == 1, so a later-level item is neither
        // visible nor clickable until changed.
        item.AddComponent<BoxCollider2D>().enabled = unlock == 1;
        // Every item gets a child named Tick, so Host.Find and Look need the nth argument to tell
        // them apart.
        GameObject tick = Obj("Tick", item, active: false);
        Art(tick, "Tick");
        ItemProperty property = item.AddComponent<ItemProperty>();
        property.tick = tick;
        property.myUnlockLevel = unlock;
        return item;
    }

    /// <summary>
    /// Customers 0-2 use the right window, 3-4 the middle, 5-7 the left. Arriving shows the order and
    /// starts the patience bar; leaving hands the window back to CustomerManager.
    /// </summary>
    static GameObject Customer(int index, GameObject parent, CustomerManager manager, OvenProcess oven)
    {
        // Indices 0 to 2 give x 5, 3 and 4 give 0, and 5 to 7 give -5.
        float window = index < 3 ? 5 : index < 5 ? 0 : -5;
        float tray = index < 3 ? 2.6f : index < 5 ? -0.3f : -3.5f;
        // Customers start inactive off screen at x 12, so Host.Find ignores them until activated.
        GameObject customer = Obj("Customer" + index, parent, 12, 3, false);
        Art(customer, "Customer" + index);
        CustomerProperties properties = customer.AddComponent<CustomerProperties>();
        GameObject patience = Obj("PatienceBar", customer, 0, 2, false);
        properties.customerProgressBar = Obj("Bar", patience);
        properties.customerProgressBar.AddComponent<Image>().sprite = new Sprite("PatienceBar");
        GameObject bubble = Item("ThoughtBubble", customer, -1.5f, 2, 1);
        // The bubble is an Item, so its collider is on, but its picture stays hidden until the
        // arrival callback.
        bubble.GetComponent<SpriteRenderer>().enabled = false;
        TweenAlpha fade = bubble.AddComponent<TweenAlpha>();
        fade.duration = 0.5f;
        // The order icons sit under this child, spaced 0.4 apart on x, and all show together when
        // it is activated.
        GameObject recipe = Obj("~Recipe", bubble, active: false);
        properties.customerRecipe = new GameObject[6];
        string[] icons = { "OrderCake", "OrderChocolate", "OrderFruit", "OrderAlmond", "OrderBunty", "OrderAddOn" };
        for (int k = 0; k < 6; k++)
        {
            properties.customerRecipe[k] = Obj(icons[k], recipe, k * 0.4f, 0, false);
            Art(properties.customerRecipe[k], icons[k]);
        }
        Obj("TrayPosition", bubble, tray, 0);
        properties.thoughtBubble = bubble;
        properties.ovenProcess = oven;
        properties.shapeRoundFlavour = Sprites("OrderRoundApple", "OrderRoundVanilla", "OrderRoundStrawberry");
        properties.shapeHeartFlavour = Sprites("OrderHeartApple", "OrderHeartVanilla", "OrderHeartStrawberry");
        properties.shapeSquareFlavour = Sprites("OrderSquareApple", "OrderSquareVanilla", "OrderSquareStrawberry");
        properties.shapeChocolate = Sprites("OrderChocolateRound", "OrderChocolateSquare", "OrderChocolateHeart");
        properties.fruits = Sprites("OrderCherry", "OrderStrawberry", "OrderApple");
        properties.addOns = Sprites("OrderWafer", "OrderWafercon");
        Move(customer, new Vector3(12, 3), new Vector3(window, 3), 1f, () =>
        {
            bubble.GetComponent<SpriteRenderer>().enabled = true;
            // Resetting first sets the fade value back to its from value of 0 before it plays
            // toward 1 over half a second.
            fade.ResetToBeginning();
            fade.PlayForward();
            recipe.SetActive(true);
            patience.SetActive(true);
            properties.StartCustomerTimer();
        });
        // Second TweenPosition on the customer, from the window out to x -12 over 1.5 seconds.
        Move(customer, new Vector3(window, 3), new Vector3(-12, 3), 1.5f, () =>
        {
            if (index < 3) manager.OnCustomerReturnRightWindow(index);
            else if (index < 5) manager.OnCustomerReturnMiddleWindow(index);
            else manager.OnCustomerReturnLeftWindow(index);
        });
        return customer;
    }

    /// <summary>A window's coin, flying three legs, each started by the end of the one before.</summary>
    static GameObject Coin(string name, float x, CustomerManager manager)
    {
        // Coins have no parent, so they are scene roots and their x, 3 start is in root space.
        GameObject coin = Obj(name, null, x, 3, false);
        Art(coin, "Coin");
        Move(coin, new Vector3(x, 3), new Vector3(x, 4), 0.3f, () => manager.OnFinishFirstCoinTween(coin));
        Move(coin, new Vector3(x, 4), new Vector3(0, 5), 0.3f, () => manager.OnFinishSecondCoinTween(coin));
        Move(coin, new Vector3(0, 5), new Vector3(-7, 5), 0.3f, () => manager.OnFinishThirdCoinTween(coin));
        return coin;
    }

    static GameObject Bar(string name, GameObject parent, string fill, bool active)
    {
        // The Filler child holds the Image, so Look reports a bar's fill on Filler rather than on
        // the bar itself.
        GameObject bar = Obj(name, parent, active: active);
        Obj("Filler", bar).AddComponent<Image>().sprite = new Sprite(fill);
        return bar;
    }

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
    {
        GameObject made = new GameObject(name);
        // Parenting comes before the position so that x and y are set relative to the parent.
        if (parent != null) made.transform.SetParent(parent.transform);
        made.transform.localPosition = new Vector3(x, y);
        // Activation is set last, after parenting, so an object marked inactive stays inactive
        // under an active parent.
        made.SetActive(active);
        return made;
    }

    static SpriteRenderer Art(GameObject owner, string sprite, bool shown = true)
    {
        SpriteRenderer picture = owner.AddComponent<SpriteRenderer>();
        picture.sprite = new Sprite(sprite);
        picture.enabled = shown;
        return picture;
    }

    /// <summary>
    /// Keeps the order of the names, which is the index the scripts read.
    /// </summary>
    static Sprite[] Sprites(params string[] names) => Array.ConvertAll(names, name => new Sprite(name));

    static TweenPosition Move(GameObject owner, Vector3 from, Vector3 to, float seconds, Action finished = null)
    {
        // Several tweens can sit on one object; none moves until PlayForward or PlayReverse is
        // called on it.
        TweenPosition move = owner.AddComponent<TweenPosition>();
        move.from = from;
        move.to = to;
        move.duration = seconds;
        // Callbacks go on the tween's list and run in the order added, when it reaches its end.
        if (finished != null) move.onFinished.Add(finished);
        return move;
    }
}
