// The example host's levels, built in code as their Unity scenes wire the game's scripts: the
// objects, their scripts, the fields an inspector sets, and the tags the scripts look up. No art:
// sprites and clips are blank objects.
using System.Collections.Generic;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Holds every object made by Go, keyed by its name. Get, Text and Shown look names up here, so
    /// the names Program uses must match the names given below. A second object with the same name
    /// replaces the first entry, and Load empties the table.
    /// </summary>
    static readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();
    /// <summary>
    /// Made once and shared by every level built, so all sprite and clip fields set below refer to
    /// these blank objects.
    /// </summary>
    static readonly Sprite blankSprite = new Sprite();
    static readonly AudioClip blankClip = new AudioClip();

    /// <summary>
    /// Set before the level is built. Program reads it to pick its command table, its screen
    /// printout and whether game time exists.
    /// </summary>
    public static string Level { get; private set; }

    /// <summary>Unloads the present objects and builds the level; its scripts start on the next frame.</summary>
    public static void Load(string level)
    {
        // The old objects are unloaded and their names forgotten before the new level is built
        // between BeginScene and EndScene. Any name other than "intro" and "survival" builds the
        // win level.
        StandIn.Unload();
        named.Clear();
        Level = level;
        StandIn.BeginScene();
        if (level == "intro") Intro();
        else if (level == "survival") Survival();
        else Win();
        StandIn.EndScene();
    }

    /// <summary>
    /// The dictionary indexer throws KeyNotFoundException for a name never made. Get&lt;T&gt;
    /// returns whatever GetComponent gives for that type.
    /// </summary>
    public static GameObject Get(string name) { return named[name]; }
    public static T Get<T>(string name) { return named[name].GetComponent<T>(); }
    public static string Text(string name) { return Get<Text>(name).text; }
    /// <summary>
    /// Uses activeInHierarchy, so an object switched on under a hidden parent counts as not shown.
    /// Program relies on this for buttons and progress bars inside popups.
    /// </summary>
    public static bool Shown(string name) { return named[name].activeInHierarchy; }

    /// <summary>
    /// The object is registered under its name, then parented, then activated. Because the parent
    /// is set first, an inactive parent hides the new object even when active is true.
    /// </summary>
    static GameObject Go(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        named[name] = go;
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

    static Text Label(string name, GameObject parent, string text = "", bool active = true)
    {
        Text label = Add<Text>(Go(name, parent, active));
        label.text = text;
        return label;
    }

    /// <summary>
    /// Makes a free-standing counter at the root with its starting count and maximum. Listen then
    /// adds the scripts that react to it onto the same object.
    /// </summary>
    static MultipleRemaining Counter(string name, int count, int max)
    {
        MultipleRemaining counter = Add<MultipleRemaining>(Go(name));
        counter.remainingCount = count;
        counter.remainingMax = max;
        return counter;
    }

    /// <summary>
    /// The item starts in the list when its count is above zero and in the pool otherwise. "Water
    /// bottle" with 2 goes to GearList; "Empty bottle" with 0 goes to GearPool. The two parent
    /// fields name the same list and pool for the counter's later moves, and the item's title is
    /// its name.
    /// </summary>
    static MultipleRemaining Item(string name, string description, int count, int max, GameObject list, GameObject pool)
    {
        MultipleRemaining item = Add<MultipleRemaining>(Go(name, count > 0 ? list : pool));
        item.remainingCount = count;
        item.remainingMax = max;
        item.parentAfterIncrease = list.transform;
        item.parentAfterLastRemainingUsed = pool.transform;
        NameAndInformation info = Add<NameAndInformation>(item.gameObject);
        info.title = name;
        info.description = description;
        return item;
    }

    /// <summary>
    /// Adds T to the counter's own object, so the script shares that object with the counter it
    /// works on.
    /// </summary>
    static T Listen<T>(MultipleRemaining counter) where T : Component { return Add<T>(counter.gameObject); }

    static RequiredGear Needs(MultipleRemaining gear, int amount)
    {
        return new RequiredGear { gear = gear, amount = amount };
    }

    static void Intro()
    {
        // The menu object holds the scripts behind "new" and "quit". Its ShowContinueButton is
        // given both continue objects, which start hidden, and the save-info label that Program
        // prints.
        GameObject menu = Go("Menu");
        Add<LoadScenario>(menu);
        Add<QuitHandler>(menu);
        ShowContinueButton showContinue = Add<ShowContinueButton>(menu);
        showContinue.continueButton = Go("ContinueButton", menu, false);
        showContinue.continueButtonDisabled = Go("ContinueButtonDisabled", menu, false);
        showContinue.savegameinfotext = Label("SaveInfo", menu);

        // ContinuePanel starts hidden, and Loading and AudioRecommendation inside it start hidden
        // too. The "continue" command turns the panel on.
        GameObject continuePanel = Go("ContinuePanel", menu, false);
        ShowOnlyOnFirstTimePlaying firstTime = Add<ShowOnlyOnFirstTimePlaying>(continuePanel);
        firstTime.loadingGO = Go("Loading", continuePanel, false);
        firstTime.showAudioRecommendationGO = Go("AudioRecommendation", continuePanel, false);
        // The start script sits on AudioRecommendation itself, the object that must be shown for
        // "start" to run. Its text to hide and its loading text are children of that object, and
        // the loading text starts hidden.
        ClickButtonToLoadNextScene startButton = Add<ClickButtonToLoadNextScene>(firstTime.showAudioRecommendationGO);
        startButton.textsToHide = Label("RecommendationText", firstTime.showAudioRecommendationGO, "Turn on the sound for the best experience.").gameObject;
        startButton.textToShow = Label("StartLoading", firstTime.showAudioRecommendationGO, "Loading...", false).gameObject;

        GameObject settings = Go("Settings");
        // The one difficulty toggle of the intro. ScenarioScore and each ShowScore below receive
        // this same object.
        ToggleDifficultySettings difficulty = Add<ToggleDifficultySettings>(settings);
        difficulty.settingText = Label("DifficultySetting", settings);
        Add<ShowDifficulty>(settings).text = Label("DifficultyLabel", settings);
        Add<ToggleSoundSettings>(settings).settingText = Label("SoundSetting", settings);
        Add<ToggleFPSsettings>(settings).settingText = Label("FpsSetting", settings);
        Add<ToggleVibrateSettings>(settings).vibrateSettingsText = Label("VibrateSetting", settings);
        Add<ShowVibrateSettings>(settings);
        // Tagged so that a lookup by this tag finds the settings object, which carries the vibrate
        // toggle and its display.
        settings.tag = "VibrateHandler";

        GameObject scores = Go("Scores");
        Add<ScenarioScore>(scores).difficulty = difficulty;
        Add<ShowScenarioHighscoreText>(scores).text = Label("ScenarioHighscore", scores);
        string[] records = { "FastestWin", "LongestLostDays", "LongestLostMiles" };
        // Adds three ShowScore scripts to the one Scores object. Each has exactly one fetch flag
        // set, by comparing its record name. The labels use the same names Program's menu prints,
        // and only the miles record gets end text.
        foreach (string record in records)
        {
            ShowScore showScore = Add<ShowScore>(scores);
            showScore.difficulty = difficulty;
            showScore.text = Label(record, scores);
            showScore.fetchAllTimeWinShortestDays = record == "FastestWin";
            showScore.fetchAllTimeLostDays = record == "LongestLostDays";
            showScore.fetchAllTimeLostMiles = record == "LongestLostMiles";
            showScore.beginText = record + ": ";
            if (record == "LongestLostMiles") showScore.endText = " 英里";
        }

        GameObject best = Go("BestScore");
        // The high-score display and the audio recommendation share one ScoreHandler. Both of the
        // recommendation's labels start hidden.
        ScoreHandler scoreHandler = Add<ScoreHandler>(best);
        DisplayHighScore display = Add<DisplayHighScore>(best);
        display.scoreHandler = scoreHandler;
        display.scoreText = Label("BestScoreText", best);
        ShowTurnOnAudioRecommendation recommendation = Add<ShowTurnOnAudioRecommendation>(best);
        recommendation.scoreHandler = scoreHandler;
        recommendation.showIfHasPlayedEarlierGO = Label("WelcomeBack", best, "Welcome back. Can you beat your best?", false).gameObject;
        recommendation.showIfWithoutScoreGO = Label("TurnOnAudio", best, "Turn on the sound: the wilderness speaks.", false).gameObject;

        GameObject music = Go("Music");
        // The music object carries the two volume scripts that the "new" and "sound" commands
        // call.
        Add<Animator>(music);
        Add<VolumeToValue>(music);
        Add<VolumeToZero>(music);

        Text title = Label("Title", null);
        // The title label starts empty. Its text comes from a PlayMaker FSM whose single action is
        // a uGuiSetText holding the title string.
        uGuiSetText setTitle = new uGuiSetText { gameObject = new HutongGames.PlayMaker.FsmOwnerDefault(), text = new HutongGames.PlayMaker.FsmString { Value = "Survive the wilderness" } };
        Add<PlayMakerFSM>(title.gameObject).actions = new HutongGames.PlayMaker.FsmStateAction[] { setTitle };
    }

    static void Win()
    {
        // The win screen has fixed text plus a start-new hint that starts hidden.
        GameObject win = Go("Win");
        Label("WinText", win, "You made it out of the wilderness.");
        Add<ShowClickToStartNew>(win).clickToStartNewGameGO = Label("ClickToStartNew", win, "Click to start a new game", false).gameObject;
    }

    static void Survival()
    {
        // Game time, days and the tagged objects the scripts find.
        MultipleRemaining daylight = Counter("Daylight", 1200, 1440);
        // Daylight starts at 1200 of 1440 and is given a DropOnMinutePassed. GameTimeTicks
        // receives it, and Program reads GameTimeTicks' private queued minutes.
        Listen<DropOnMinutePassed>(daylight);
        GameTimeTicks gametime = Add<GameTimeTicks>(Go("GameTime"));
        gametime.daylightRemaining = daylight;
        Add<Randomizer>(gametime.gameObject);

        // Tagged so scripts can find the day counter by tag. It is set to send
        // "LoadedDaysSurvived" after loading, and its PlayMaker FSM is on the same object.
        MultipleRemaining days = Counter("DaysSurvived", 1, 9999);
        days.gameObject.tag = "DaysSurvived";
        Listen<IncreaseOnEvent>(days).eventToListen = "DayBegins";
        days.NotifyAfterLoading = true;
        days.NotifyAfterLoadingEvent = "LoadedDaysSurvived";
        days.playmakerFSM = Listen<PlayMakerFSM>(days);
        Listen<IncreasePerHour>(Counter("HoursSurvived", 0, 99999));

        GameObject difficultyGO = Go("Difficulty");
        // The survival level's own difficulty toggle. It is passed below to the score, the
        // resource resets, the crafting handler and every animal's reset.
        ToggleDifficultySettings difficulty = Add<ToggleDifficultySettings>(difficultyGO);
        Add<DifficultySettingModifier>(difficultyGO);

        GameObject vibrate = Go("Vibrate");
        // Tagged like the intro's settings object. Its toggle is handed to both end-game scripts
        // and to the stamina check.
        vibrate.tag = "VibrateHandler";
        ToggleVibrateSettings vibrateHandler = Add<ToggleVibrateSettings>(vibrate);

        // Tagged "GenericActionHandler". The notification and action containers start hidden, and
        // Program prints them while shown. ActionProgressbar sits two containers down, so it only
        // counts as running while both containers are shown.
        GameObject actionUI = Go("ActionUI");
        actionUI.tag = "GenericActionHandler";
        Add<AudioSource>(actionUI);
        GenericActionHandler actions = Add<GenericActionHandler>(actionUI);
        actions.backgroundImage = Add<Image>(actionUI);
        actions.genericNotificationContainer = Go("Notification", actionUI, false);
        actions.notificationText = Label("NotificationText", actions.genericNotificationContainer);
        actions.genericActionContainer = Go("ActionContainer", actionUI, false);
        actions.actionTitle = Label("ActionTitle", actions.genericActionContainer);
        actions.actionTime = Label("ActionTime", actions.genericActionContainer);
        actions.ActionResultContainer = Go("ActionResult", actions.genericActionContainer, false);
        actions.actionResultText = Label("ActionResultText", actions.ActionResultContainer);
        actions.progressbarContainer = Go("ProgressbarContainer", actions.genericActionContainer, false);
        Add<GenericActionProgressbar>(Go("ActionProgressbar", actions.progressbarContainer));
        actions.showExhaustedModifier = Label("Exhausted", actions.genericActionContainer, "Exhausted: twice the time", false).gameObject;
        // One chained assignment gives both sound fields the same blank clip.
        actions.cookingClip = actions.foodPoisoningClip = blankClip;

        GameObject errors = Go("Errors");
        // The error container starts hidden. Program prints ErrorText and lists ErrorContainer
        // among its popups.
        ErrorHandler errorHandler = Add<ErrorHandler>(errors);
        errorHandler.errorcontainer = Go("ErrorContainer", errors, false);
        errorHandler.errortext = Label("ErrorText", errorHandler.errorcontainer);

        // Inventory lists and pools.
        GameObject gearList = Go("GearList");
        // CalculateCarryingCapacity counts both GearList and FoodList toward the load. GearPool
        // holds items at zero, RecipePool holds the trap recipes, and StartingGearOptions holds
        // the four possible starting items.
        GameObject foodList = Go("FoodList");
        GameObject pool = Go("GearPool");
        GameObject recipePool = Go("RecipePool");
        GameObject startingGear = Go("StartingGearOptions");

        MultipleRemaining emptyBottle = Item("Empty bottle", "Fill it at a water source.", 0, 6, gearList, pool);
        // Drinking a water bottle or unsafe water yields an empty bottle. Both give a hydration
        // value of 400, and unsafe water adds a parasite chance of 50.
        MultipleRemaining water = Item("Water bottle", "Safe drinking water.", 2, 6, gearList, pool);
        water.takesAdditionalSpacePerRemaining = 1;
        CanBeDrink drinkWater = Listen<CanBeDrink>(water);
        drinkWater.customHydrationValue = 400;
        drinkWater.produceAfterDrinkingCompleted = emptyBottle;
        MultipleRemaining unsafeWater = Item("Unsafe water", "Water from the wild. It may carry parasites.", 0, 6, gearList, pool);
        unsafeWater.takesAdditionalSpacePerRemaining = 1;
        CanBeDrink drinkUnsafe = Listen<CanBeDrink>(unsafeWater);
        drinkUnsafe.customHydrationValue = 400;
        drinkUnsafe.produceAfterDrinkingCompleted = emptyBottle;
        Listen<Parasites>(unsafeWater).oddsOfParasites = 50;
        // Soda gives calories through CanBeDrink and sets no hydration value here.
        MultipleRemaining soda = Item("Soda can", "Sweet and wet.", 1, 6, gearList, pool);
        Listen<CanBeDrink>(soda).receiveCalories = 150;
        MultipleRemaining wood = Item("Wood", "Fuel and building material.", 2, 30, gearList, pool);
        // Wood and wet wood set the per-three space field, bottles, snares and meat set the
        // per-one field, and tools set a fixed takesSpace.
        wood.takesAdditionalSpacePerRemainingThree = 1;
        MultipleRemaining wetWood = Item("Wet wood", "Too wet to burn. Dry it first.", 0, 30, gearList, pool);
        wetWood.takesAdditionalSpacePerRemainingThree = 1;
        MultipleRemaining cordage = Item("Cordage", "Strong cord for shelters and traps.", 1, 10, gearList, pool);
        MultipleRemaining birchBark = Item("Birch bark", "Catches fire easily.", 1, 10, gearList, pool);
        MultipleRemaining knife = Item("Knife", "A sharp folding knife.", 1, 1, gearList, pool);
        Listen<Durability>(knife).durability = 20;
        MultipleRemaining torch = Item("Torch", "Birch bark torch for the night.", 0, 3, gearList, pool);
        TimeDestroys torchBurns = Listen<TimeDestroys>(torch);
        torchBurns.hoursBeforeDestroyed = 4;
        torchBurns.labelBeforeDestroying = "Burning";
        MultipleRemaining spear = Item("Wooden spear", "A sharpened pole for hunting.", 0, 1, gearList, pool);
        spear.takesSpace = 1;
        MultipleRemaining snare = Item("Snare", "A trap for small game.", 0, 3, gearList, pool);
        snare.takesAdditionalSpacePerRemaining = 1;
        MultipleRemaining bait = Item("Bait", "Lures animals into traps.", 2, 10, gearList, pool);
        MultipleRemaining fur = Item("Fur", "Warm hare fur.", 0, 10, gearList, pool);
        MultipleRemaining deadBatteries = Item("Dead batteries", "Empty.", 0, 4, gearList, pool);
        // The four starting options are made with count 0 and StartingGearOptions as their pool,
        // so they begin there rather than in GearPool. The randomizer receives that container.
        MultipleRemaining flashlight = Item("Flashlight", "Light for night searches.", 0, 1, gearList, startingGear);
        flashlight.takesSpace = 1;
        MultipleRemaining axe = Item("Axe", "Helps collecting wood.", 0, 1, gearList, startingGear);
        axe.takesSpace = 2;
        MultipleRemaining rifle = Item("Rifle", "A hunting rifle.", 0, 1, gearList, startingGear);
        rifle.takesSpace = 3;
        MultipleRemaining backpack = Item("Backpack", "Carries four more.", 0, 1, gearList, startingGear);
        backpack.increasesCarryingSpace = 4;
        foreach (MultipleRemaining option in new[] { flashlight, axe, rifle, backpack })
        {
            option.gameObject.transform.parent = startingGear.transform;
        }
        Add<StartingGearRandomizer>(startingGear).randomStartingGearContainer = startingGear.transform;

        // Food items are placed in FoodList when they have any. Otherwise they go to the GearPool
        // shared with the gear.
        MultipleRemaining energyBar = Item("Energy bar", "Oats and honey.", 2, 10, foodList, pool);
        Listen<CanBeEaten>(energyBar).receiveCalories = 250;
        MultipleRemaining berries = Item("Berries", "Juicy wild berries.", 0, 10, foodList, pool);
        CanBeEaten eatBerries = Listen<CanBeEaten>(berries);
        eatBerries.receiveCalories = 80;
        eatBerries.reduceThirstBy = 50;
        Listen<Parasites>(berries).oddsOfParasites = 10;
        MultipleRemaining mushrooms = Item("Mushrooms", "Probably edible.", 0, 10, foodList, pool);
        Listen<CanBeEaten>(mushrooms).receiveCalories = 50;
        Listen<Parasites>(mushrooms).oddsOfParasites = 30;
        MultipleRemaining cookedMeat = Item("Cooked meat", "Hot and safe.", 0, 10, foodList, pool);
        Listen<CanBeEaten>(cookedMeat).receiveCalories = 600;
        TimeDestroys cookedSpoils = Listen<TimeDestroys>(cookedMeat);
        cookedSpoils.hoursBeforeDestroyed = 48;
        cookedSpoils.useDecayText = true;
        // Raw meat can be cooked into the cooked-meat object and spoils after 24 hours, against 48
        // for cooked meat. Like the hare, it sends "killedsomething" when its count rises from
        // zero, and the Kills counter listens with IncreaseOnKill.
        MultipleRemaining rawMeat = Item("Raw meat", "Cook it before eating.", 0, 10, foodList, pool);
        rawMeat.takesAdditionalSpacePerRemaining = 1;
        Listen<CanBeEaten>(rawMeat).receiveCalories = 300;
        Listen<Parasites>(rawMeat).oddsOfParasites = 60;
        Listen<CanBeCooked>(rawMeat).producesPrefabs = new[] { cookedMeat.gameObject };
        TimeDestroys rawSpoils = Listen<TimeDestroys>(rawMeat);
        rawSpoils.hoursBeforeDestroyed = 24;
        rawSpoils.useDecayText = true;
        rawSpoils.labelBeforeDestroying = "Spoils";
        rawMeat.NotifyAfterIncreaseFromZeroToMore = true;
        rawMeat.NotifyAfterIncreaseFromZeroToMoreEvent = "killedsomething";
        MultipleRemaining hare = Item("Hare", "Skin it for meat and fur.", 0, 10, foodList, pool);
        hare.takesAdditionalSpacePerRemaining = 1;
        // Skinning a hare produces raw meat and fur, and the verb shown is "Skin".
        CanBeDisassembled skinHare = Listen<CanBeDisassembled>(hare);
        skinHare.producesPrefabs = new[] { rawMeat.gameObject, fur.gameObject };
        skinHare.disassembleVerb = "Skin";
        hare.NotifyAfterIncreaseFromZeroToMore = true;
        hare.NotifyAfterIncreaseFromZeroToMoreEvent = "killedsomething";
        Listen<IncreaseOnKill>(Counter("Kills", 0, 9999));

        // WaterTotal is the sum of the two water items. Its start of 2 equals the water bottle's 2
        // plus unsafe water's 0. Its label reads "Water: N bottles", with the singular form for
        // one.
        MultipleRemaining waterTotal = Counter("WaterTotal", 2, 99);
        SumMultipleRemaining sum = Listen<SumMultipleRemaining>(waterTotal);
        sum.a = water;
        sum.b = unsafeWater;
        ShowMultipleRemaining showWater = Add<ShowMultipleRemaining>(Label("WaterTotalText", null).gameObject);
        showWater.remaining = waterTotal;
        showWater.prefixText = "Water: ";
        showWater.postfixText = " bottles";
        showWater.postfixTextSingular = " bottle";

        // Weather and water sources.
        MultipleRemaining rain = Counter("Rain", 0, 99);
        // Rain is fed by a chain of counters. DaysUntilRain sends "RainBegins" when its last one
        // is used, and that is the event name Rain's IncreaseOnEvent listens for. Rain drops
        // hourly and sends "ItStoppedRaining" when it runs out. A new game draws the first rain
        // delay between 1 and 3.
        Listen<IncreaseOnEvent>(rain).eventToListen = "RainBegins";
        Listen<DropOnHourPassed>(rain);
        rain.notifyAfterUsesLastOne = true;
        rain.notifyAfterUsesLastOneEvent = "ItStoppedRaining";
        MultipleRemaining daysUntilRain = Counter("DaysUntilRain", 2, 9);
        Listen<RandomizeNextRainyDay>(daysUntilRain);
        RandomizeRemainingOnNewGame rainOnNewGame = Listen<RandomizeRemainingOnNewGame>(daysUntilRain);
        rainOnNewGame.min = 1;
        rainOnNewGame.max = 3;
        daysUntilRain.notifyAfterUsesLastOne = true;
        daysUntilRain.notifyAfterUsesLastOneEvent = "RainBegins";
        // The rain catcher is tied to Rain. Lake, creek and dew each hold a place's water and are
        // all emptied on travel.
        MultipleRemaining rainCatcher = Counter("Rain catcher", 0, 3);
        Listen<IncreaseOnRain>(rainCatcher).rain = rain;
        MultipleRemaining lake = Counter("Lake water", 0, 9);
        ArrivedToLake lakeFills = Listen<ArrivedToLake>(lake);
        lakeFills.increaseRemainingBy = 3;
        lakeFills.increaseRemainingByMax = 6;
        Listen<RemoveRemainingOnTravel>(lake);
        MultipleRemaining creek = Counter("Creek water", 0, 9);
        ArrivedToCreek creekFills = Listen<ArrivedToCreek>(creek);
        creekFills.increaseRemainingBy = 2;
        creekFills.increaseRemainingByMax = 4;
        Listen<RemoveRemainingOnTravel>(creek);
        MultipleRemaining dew = Counter("Morning dew", 0, 1);
        Listen<MorningDewModifier>(dew);
        Listen<RemoveRemainingOnTravel>(dew);
        CollectWaterHandler collectWater = Add<CollectWaterHandler>(Go("CollectWater"));
        // The water sources are passed in the order lake, creek, morning dew. Bottles come from
        // the empty-bottle item and fill the water-bottle or unsafe-water item.
        collectWater.waterSourceByPriority = new[] { lake, creek, dew };
        collectWater.filledRainCatcher = rainCatcher;
        collectWater.emptyBottles = emptyBottle;
        collectWater.bottleOfSafeWater = water;
        collectWater.bottleofUnsafeWater = unsafeWater;
        CheckWaterAvailability waterLabel = Add<CheckWaterAvailability>(collectWater.gameObject);
        waterLabel.displaytext = Label("CollectWaterLabel", collectWater.gameObject, "Collect water");
        waterLabel.waterSource = collectWater;
        waterLabel.waterAvailableColor = new Color(0.3f, 0.6f, 1f);
        waterLabel.waterNotAvailableColor = new Color(0.5f, 0.5f, 0.5f);

        // Campsite components and their builders.
        MultipleRemaining carShelter = Counter("Car shelter", 1, 1);
        // The car shelter starts built, at 1 of 1, and like every campsite part it is removed on
        // travel. The campfire holds up to 600 and has a DropOnMinutePassed.
        Listen<RemoveRemainingOnTravel>(carShelter);
        MultipleRemaining leanTo = Counter("Lean-to", 0, 1);
        MultipleRemaining tarp = Counter("Tarp shelter", 0, 1);
        MultipleRemaining bed = Counter("Bed of branches", 0, 1);
        MultipleRemaining firePit = Counter("Fire pit", 0, 1);
        MultipleRemaining firewall = Counter("Firewall", 0, 1);
        MultipleRemaining campfire = Counter("Campfire", 0, 600);
        foreach (MultipleRemaining component in new[] { leanTo, tarp, bed, firePit, firewall, campfire })
        {
            Listen<RemoveRemainingOnTravel>(component);
        }
        Listen<DropOnMinutePassed>(campfire);
        Listen<AudioSource>(campfire);
        Listen<CampfireAudioPlayer>(campfire);
        // The campfire text Program prints under the campsite list comes from ShowCampfireHours on
        // the campfire counter.
        Listen<ShowCampfireHours>(campfire).currentValueText = Label("CampfireText", null);
        DisplayRemainingHours fireHours = Listen<DisplayRemainingHours>(campfire);
        fireHours.currentValueText = Label("CampfireHoursText", null);
        fireHours.barRectCurrentValue = Go("CampfireBar").transform as RectTransform;

        GameObject campsite = Go("Campsite", null, false);
        Add<EnteredCampsite>(campsite);
        // Each builder lives under Campsite with three children named after it: "... button", "...
        // blueprint" and "... built". Program reads the built and button objects to print a part's
        // state. Every builder gets Rain unless it is cleared afterwards.
        ShelterBuilder Builder(string name, MultipleRemaining builds, MultipleRemaining consumes, MultipleRemaining requires, int minutes)
        {
            GameObject go = Go(name, campsite);
            Add<AudioSource>(go);
            ShelterBuilder builder = Add<ShelterBuilder>(go);
            builder.campsiteComponentToBuild = builds;
            builder.consumesGear = consumes;
            builder.requiresGear = requires;
            builder.rainAffects = rain;
            builder.buildingText = name;
            builder.buildingTime = minutes;
            builder.buildButtonGO = Go(name + " button", go);
            builder.buildComponentBlueprintGO = Go(name + " blueprint", go);
            builder.buildComponentCompletedGO = Go(name + " built", go);
            return builder;
        }
        // The lean-to and the tarp shelter each name the other in disableBuildButtonIfAlreadyHas.
        // The lean-to consumes wood and requires cordage; the tarp consumes cordage.
        Builder("Build lean-to", leanTo, wood, cordage, 120).disableBuildButtonIfAlreadyHas = tarp;
        Builder("Build tarp shelter", tarp, cordage, null, 60).disableBuildButtonIfAlreadyHas = leanTo;
        Builder("Build bed of branches", bed, wood, null, 60);
        ShelterBuilder pitBuilder = Builder("Build fire pit", firePit, birchBark, null, 30);
        // Rain is cleared for the fire pit only.
        pitBuilder.rainAffects = null;
        // The firewall names the fire pit as its required campsite component.
        Builder("Build firewall", firewall, wood, null, 60).requiredCampsiteComponent = firePit;
        // The feed button sits under the fire pit's built object, so it can only be shown once
        // that object is active. ShowContainer, on its own object, also ties the button to wood
        // remaining. Feeding consumes wood, with a fuelValue of 60 aimed at the campfire counter.
        GameObject feedButton = Go("FeedFireButton", pitBuilder.buildComponentCompletedGO);
        Add<AudioSource>(feedButton);
        CampfireBuilder feedFire = Add<CampfireBuilder>(feedButton);
        feedFire.consumesGear = wood;
        feedFire.fuelValue = 60;
        feedFire.campsiteComponentToImprove = campfire;
        ShowContainer showFeed = Add<ShowContainer>(Go("FeedFireVisibility"));
        showFeed.remaining = wood;
        showFeed.showContainerWhenSomethingRemaining = feedButton;

        // Body stats.
        MultipleRemaining hydration = Counter("Hydration", 1200, 1440);
        // Hydration gets two IncreaseOnEventByValue scripts, one per event name. The second Listen
        // adds a new component rather than changing the first.
        Listen<DropOnMinutePassed>(hydration);
        Listen<DropOnDrinkingSpoiledWater>(hydration).reduceRemainingBy = 300;
        Listen<IncreaseOnEventByValue>(hydration).eventToListen = "ConsumedSomethingThatReducesThirst";
        Listen<IncreaseOnEventByValue>(hydration).eventToListen = "DrinkingSafeLiquid";
        // Energy is set with drop amounts of 60 per hour, 100 for heavy work and 300 on travel,
        // and it listens for "AteSomething".
        MultipleRemaining energy = Counter("Energy", 3000, 4000);
        Listen<DropOnHourPassed>(energy).reduceRemainingBy = 60;
        Listen<DropOnHeavyWork>(energy).reduceRemainingBy = 100;
        Listen<IncreaseOnEventByValue>(energy).eventToListen = "AteSomething";
        Listen<RemoveRemainingOnTravelByValue>(energy).removeBy = 300;
        Listen<EnergyHandler>(energy);
        // Stamina starts at 30 of 40. The bed of branches is its offGround part. Rest adds 5 and
        // travel removes 5.
        MultipleRemaining stamina = Counter("Stamina", 30, 40);
        Listen<ModifyStamina>(stamina).offGround = bed;
        DecreaseOnNight nightTires = Listen<DecreaseOnNight>(stamina);
        nightTires.gametime = daylight;
        Listen<IncreaseOnRest>(stamina).increaseRemainingBy = 5;
        Listen<RemoveRemainingOnTravelByValue>(stamina).removeBy = 5;
        Listen<DisplayStaminaEffect>(stamina);
        // Body heat starts full. Its modifier receives the car shelter, daylight, rain, both
        // shelters, the fire and the firewall. Resting uses the bed as ground padding.
        MultipleRemaining heat = Counter("BodyHeat", 2880, 2880);
        BodyHeatModifier heatModifier = Listen<BodyHeatModifier>(heat);
        heatModifier.carShelter = carShelter;
        heatModifier.gametime = daylight;
        heatModifier.rain = rain;
        heatModifier.shelter = leanTo;
        heatModifier.shelter2 = tarp;
        heatModifier.fire = campfire;
        heatModifier.firewall = firewall;
        Listen<RestingAffectsBodyHeat>(heat).groundPadding = bed;
        MultipleRemaining wound = Counter("Wound", 0, 1);
        // The distance starts at 30 and is drawn again for a new game between 25 and 35. The draw
        // is set to add -5 on difficulty level one and +10 on level three.
        MultipleRemaining milesFromSafety = Counter("MilesFromSafety", 30, 999);
        RandomizeRemainingOnNewGame distance = Listen<RandomizeRemainingOnNewGame>(milesFromSafety);
        distance.min = 25;
        distance.max = 35;
        distance.addOnLevelOneDifficulty = -5;
        distance.addOnLevelThreeDifficulty = 10;
        // Miles traveled is set to send "LoadedMilesTraveled" after loading. The travel display's
        // neighbours, the death texts, the score and the location handler all read it.
        MultipleRemaining milesTraveled = Counter("MilesTraveled", 0, 999);
        milesTraveled.NotifyAfterLoading = true;
        milesTraveled.NotifyAfterLoadingEvent = "LoadedMilesTraveled";
        Listen<IncreaseOnTravel>(Counter("Walks", 0, 9999));
        Listen<IncreaseOnEvent>(Counter("Moderate work", 0, 9999)).eventToListen = "DidModerateWork";
        MultipleRemaining playtime = Counter("Playtime", 0, 999999);
        Listen<UpdatePlaytime>(playtime);
        Listen<ShowPlayTime>(playtime).playtimeText = Label("PlaytimeText", null);

        // For each of the four body stats a bar, a name label and a value label are made on the
        // HUD, named after the stat. Hydration gets "HydrationBar", "HydrationLabel" and
        // "HydrationValue". The percentage display writes into the same value label.
        GameObject hud = Go("Hud");
        foreach (MultipleRemaining stat in new[] { hydration, energy, stamina, heat })
        {
            DisplayMultipleRemaining bar = Listen<DisplayMultipleRemaining>(stat);
            bar.barRectCurrentValue = Go(stat.name + "Bar", hud).transform as RectTransform;
            bar.statText = Label(stat.name + "Label", hud, stat.name);
            bar.statValueText = Label(stat.name + "Value", hud);
            bar.barColor = Add<Image>(bar.barRectCurrentValue.gameObject);
            Listen<DisplayMultipleRemainingPercentage>(stat).display = bar.statValueText;
        }
        // The night background starts hidden and is shared by the daylight text, DayBeginsHandler
        // and NightBeginsHandler.
        DisplayDaylightRemainingHours daylightText = Listen<DisplayDaylightRemainingHours>(daylight);
        daylightText.currentValueText = Label("DaylightText", hud);
        daylightText.nightBackgroundGO = Go("NightBackground", null, false);
        daylightText.daycolor = new Color(1f, 1f, 1f);
        daylightText.nightcolor = new Color(0.4f, 0.4f, 0.8f);
        DisplayRemainingTravelProgress progress = Add<DisplayRemainingTravelProgress>(hud);
        progress.currentValueText = Label("TravelProgressText", hud);
        progress.milesFromSafety = milesFromSafety;
        progress.daysSurvived = days;
        Add<DayBeginsHandler>(hud).hideNightBackgroundGO = daylightText.nightBackgroundGO;
        Add<NightBeginsHandler>(hud).showNightBackgroundGO = daylightText.nightBackgroundGO;
        Add<AudioSource>(Go("Birds"));
        Add<BirdSoundWhenDayBegins>(Get("Birds")).birdclip = new[] { blankClip, blankClip };
        Add<AudioSource>(Go("Owl"));
        Add<OwlSoundWhenNightBegins>(Get("Owl"));
        // Sun is tied to daylight above 720 and Moon to daylight below 721. Sun starts active and
        // Moon hidden, which matches the starting 1200.
        ShowOnlyWhenRemainingIsBigger sun = Add<ShowOnlyWhenRemainingIsBigger>(hud);
        sun.showGO = Go("Sun", hud);
        sun.value = 720;
        sun.remaining = daylight;
        ShowOnlyWhenRemainingIsLower moon = Add<ShowOnlyWhenRemainingIsLower>(hud);
        moon.showGO = Go("Moon", hud, false);
        moon.value = 721;
        moon.remaining = daylight;
        ShowOnDayTwo dayOneHint = Add<ShowOnDayTwo>(hud);
        dayOneHint.go = Label("DayOneHint", hud, "Tip: search for water and wood before night.").gameObject;
        dayOneHint.showBeforeDayTwo = true;
        ShowOnTravel carView = Add<ShowOnTravel>(hud);
        carView.go = Label("CarWreckView", hud, "The wreck of your car steams behind you.").gameObject;
        carView.showBeforeTraveling = true;
        Add<TranslateText>(Label("ScavengeLabel", hud, "scavenge").gameObject);
        // The HoursToSpend label that Program's "hours+" and "hours-" commands change and that Say
        // prints.
        Add<HoursToSpend>(Label("HoursToSpend", hud).gameObject);
        Achievement firstNight = Add<Achievement>(Go("Achievements"));
        firstNight.achievementId = "survived_first_night";
        firstNight.unlockEventToListen = "DayBegins";
        Add<AchievementHandler>(firstNight.gameObject);

        // Save, load, quit, game over and victory.
        GameObject saveLoad = Go("SaveLoad");
        // Tagged "SaveLoadGameHandler" and set to save slot 1. The LoadScenario here is the one
        // the "leave" command calls.
        saveLoad.tag = "SaveLoadGameHandler";
        SaveLoadGameHandler saveLoadHandler = Add<SaveLoadGameHandler>(saveLoad);
        saveLoadHandler.scenarioSaveSlot = 1;
        Add<SetHasGameInProgress>(saveLoad);
        Add<LoadScenario>(saveLoad);
        // The day-one and loading-save labels start hidden. Program prints both and lists DayOne
        // among the popups it hides after each screen.
        ShowDayOneContainer dayOne = Add<ShowDayOneContainer>(saveLoad);
        dayOne.dayOneContainerToShowGO = Label("DayOne", saveLoad, "Day one. Your car left the road far from anywhere.", false).gameObject;
        dayOne.loadingExistingGame = Label("LoadingSave", saveLoad, "Loading your game...", false).gameObject;
        // QuitScreen and SavingScreen are children of QuitUI and start hidden. Program's Covered
        // treats QuitScreen as an overlay.
        AskToQuit askToQuit = Add<AskToQuit>(Go("QuitUI"));
        askToQuit.quitScreen = Label("QuitScreen", askToQuit.gameObject, "Game saved. Quit or go back to the menu?", false).gameObject;
        askToQuit.savingScreen = Label("SavingScreen", askToQuit.gameObject, "Saving...", false).gameObject;
        askToQuit.gametime = gametime;

        GameObject gameOver = Go("GameOver", null, false);
        // Each death reason is a hidden label under GameOver, carrying its script T. GameOver
        // itself starts hidden.
        T Reason<T>(string name) where T : Component
        {
            return Add<T>(Label(name, gameOver, "", false).gameObject);
        }
        PerishedByDehydration thirstText = Reason<PerishedByDehydration>("ThirstReason");
        thirstText.daysSurvived = days;
        thirstText.milesTraveled = milesTraveled;
        PerishedByHypothermia coldText = Reason<PerishedByHypothermia>("ColdReason");
        coldText.daysSurvived = days;
        coldText.milesTraveled = milesTraveled;
        PerishedByFatalWound woundText = Reason<PerishedByFatalWound>("WoundReason");
        woundText.daysSurvived = days;
        woundText.milesTraveled = milesTraveled;

        GameObject score = Go("Score");
        ScenarioScore scenarioScore = Add<ScenarioScore>(score);
        scenarioScore.milesTraveled = milesTraveled;
        scenarioScore.milesToSafety = milesFromSafety;
        scenarioScore.daysSurvived = days;
        scenarioScore.difficulty = difficulty;
        // Each ShowPerishReason gets the index plus one, in this order: thirst 1, cold 2, wound 3.
        // Each also gets the matching label to show.
        string[] reasons = { "ThirstReason", "ColdReason", "WoundReason" };
        for (int i = 0; i < reasons.Length; i++)
        {
            ShowPerishReason perish = Add<ShowPerishReason>(score);
            perish.scenarioScore = scenarioScore;
            perish.deathReason = i + 1;
            perish.showGO = Get(reasons[i]);
        }
        ScoreHandler scoreHandler = Add<ScoreHandler>(score);
        scoreHandler.milesTraveled = milesTraveled;
        scoreHandler.daysSurvived = days;

        // Thirst and cold share the game-over screen, the vibrate toggle and the action handler.
        // Only cold gets its own alert text and event name here. The wound uses a different
        // script, which listens for "HuntingActionHappened".
        EndGameWhenRemainingDropsToZero thirst = Listen<EndGameWhenRemainingDropsToZero>(hydration);
        EndGameWhenRemainingDropsToZero cold = Listen<EndGameWhenRemainingDropsToZero>(heat);
        foreach (EndGameWhenRemainingDropsToZero ending in new[] { thirst, cold })
        {
            ending.GameOverScreenGO = gameOver;
            ending.VibrateHandler = vibrateHandler;
            ending.actionHandler = actions;
        }
        cold.deathAlert = "I'm freezing. I need fire or shelter right now...";
        cold.gameOverEvent = "eventDeathByBodyHeat";
        EndGameWhenRemainingIncreasesTo fatal = Listen<EndGameWhenRemainingIncreasesTo>(wound);
        fatal.GameOverScreenGO = gameOver;
        fatal.listenToEvent = "HuntingActionHappened";
        fatal.gameOverEvent = "eventDeathByFatalWoundByBear";

        // Hours at zero stamina have their own counter. The stamina check gets the stamina
        // counter, the rest handler, alert hour 2, the vibrate toggle and the action handler.
        MultipleRemaining zeroStaminaHours = Counter("HoursAtZeroStamina", 0, 99);
        GameObject rest = Go("Rest");
        RestHandler restHandler = Add<RestHandler>(rest);
        restHandler.DayMinutesRemaining = daylight;
        restHandler.sleepScreenGO = Label("SleepScreen", rest, "You fell asleep from exhaustion...", false).gameObject;
        // NightProgressbar is inside SleepScreen, so Program waits on it only while the sleep
        // screen is shown. "You wake up." is shown after "NightProgressBarCompleted".
        Add<NightRestingProgressbar>(Go("NightProgressbar", restHandler.sleepScreenGO));
        ShowAfterEvent wokeUp = Add<ShowAfterEvent>(rest);
        wokeUp.eventName = "NightProgressBarCompleted";
        wokeUp.gameObjectToShow = Label("WokeUp", restHandler.sleepScreenGO, "You wake up.", false).gameObject;
        CheckIfStaminaZero staminaZero = Listen<CheckIfStaminaZero>(zeroStaminaHours);
        staminaZero.stamina = stamina;
        staminaZero.alertHourFirstTime = 2;
        staminaZero.restHandler = restHandler;
        staminaZero.VibrateHandler = vibrateHandler;
        staminaZero.actionHandler = actions;
        // Set here rather than where ActionUI is made, because energy, stamina and the
        // zero-stamina counter do not exist until the lines above.
        actions.energy = energy;
        actions.stamina = stamina;
        actions.staminaZeroHoursCounter = zeroStaminaHours;

        // Locations.
        GameObject backgrounds = Go("Backgrounds");
        GameObject foodOptions = Go("FoodOptions");
        string[] foods = { "Forage", "Snare", "Hunt", "Fish" };
        // Each food option is a hidden object named "<food> option". Place looks them up by that
        // name, so the names must agree.
        foreach (string food in foods) Go(food + " option", foodOptions, false);
        MultipleRemaining forageSpots = Counter("Forage spots", 2, 9);
        MultipleRemaining trackingAttempts = Counter("Tracking attempts", 2, 9);
        MultipleRemaining fallenTrees = Counter("Fallen trees", 1, 9);
        // On travel each resource is reset between its minimum and 2, with +1 on difficulty level
        // one and -1 on level three. Fallen trees can reset to 0; forage spots and tracking
        // attempts reset to at least 1.
        foreach (MultipleRemaining resource in new[] { forageSpots, trackingAttempts, fallenTrees })
        {
            ResetOnTravel reset = Listen<ResetOnTravel>(resource);
            reset.setValueToMin = resource == fallenTrees ? 0 : 1;
            reset.setValueToMax = 2;
            reset.difficulty = difficulty;
            reset.modifyOnDifficultyLevelOne = 1;
            reset.modifyOnDifficultyLevelThree = -1;
        }
        // Builds one place: the visits become both the count and the maximum, and the food flags
        // follow the names given. "Riverbank" with "Forage" and "Fish" gets foodForage and
        // foodFish true and the other two false, and its option array holds the Forage and Fish
        // objects. Every place shares the same resource counters and find list.
        LocationArea Place(string name, int visits, int closerMin, int closerMax, int travelMin, int travelMax, params string[] food)
        {
            LocationArea area = Add<LocationArea>(Go(name));
            area.GetComponent<MultipleRemaining>().remainingCount = visits;
            area.GetComponent<MultipleRemaining>().remainingMax = visits;
            area.title = name;
            area.locationBackgroundGO = Go(name + " background", backgrounds, false);
            area.closerToSafetyMin = closerMin;
            area.closerToSafetyMax = closerMax;
            area.travelTimeMin = travelMin;
            area.travelTimeMax = travelMax;
            area.foodOptionsContainer = foodOptions.transform;
            area.availableFoodOptions = System.Array.ConvertAll(food, f => Get(f + " option"));
            area.foodForage = System.Array.IndexOf(food, "Forage") >= 0;
            area.foodSnare = System.Array.IndexOf(food, "Snare") >= 0;
            area.foodHunt = System.Array.IndexOf(food, "Hunt") >= 0;
            area.foodFish = System.Array.IndexOf(food, "Fish") >= 0;
            area.hasResources = new[] { forageSpots, trackingAttempts, fallenTrees };
            area.findSomething = new[] { birchBark, cordage, wood };
            return area;
        }
        // The car wreck has zero travel time and gain. The lake shore allows 2 visits; the others
        // allow 99.
        LocationArea carWreck = Place("Car wreck", 99, 0, 0, 0, 0, "Forage");
        LocationArea forest = Place("Pine forest", 99, 3, 5, 2, 4, "Forage", "Snare", "Hunt");
        LocationArea river = Place("Riverbank", 99, 2, 4, 2, 3, "Forage", "Fish");
        river.isCreek = true;
        LocationArea lakeShore = Place("Lake shore", 2, 2, 3, 3, 4, "Fish", "Snare");
        lakeShore.isLake = true;
        LocationArea clearing = Place("Clearing", 99, 4, 6, 3, 5, "Forage", "Hunt");
        clearing.hasBetterVisibility = true;
        LocationArea ranger = Place("Ranger station", 99, 8, 10, 4, 6, "Forage");
        // The ranger station is open for visiting from day 3. It is the special location of both
        // the lake shore and the clearing.
        ranger.availableForVisitingStartDay = 3;
        ranger.hasPossiblyExtraGear = true;
        // Forest lists itself among its destinations.
        carWreck.leadsToLocation = new[] { forest, river };
        forest.leadsToLocation = new[] { forest, lakeShore, clearing };
        river.leadsToLocation = new[] { forest, lakeShore };
        lakeShore.leadsToLocation = new[] { river, clearing };
        lakeShore.leadsToSpecialLocation = ranger;
        clearing.leadsToLocation = new[] { forest, river, lakeShore };
        clearing.leadsToSpecialLocation = ranger;
        ranger.leadsToLocation = new[] { clearing, forest };
        LocationArea[] places = { carWreck, forest, river, lakeShore, clearing, ranger };
        // The loop makes the clearing every place's replacement, and then the lake shore's
        // replacement is changed to the river. The override must come after the loop, or the loop
        // would overwrite it.
        foreach (LocationArea place in places) place.replacementLocation = clearing;
        lakeShore.replacementLocation = river;

        GameObject locationGO = Go("Location");
        LocationHandler locations = Add<LocationHandler>(locationGO);
        locations.startingLocation = carWreck;
        // Travel starts hidden and Actions shown. The scavenge, wood, water, rest, sleep and walk
        // commands check Actions; look and hunt check buttons inside it.
        locations.travelContainer = Go("Travel", null, false);
        locations.actionContainer = Go("Actions");
        locations.genericAction = actions;
        locations.cordageMaterial = cordage;
        locations.foundSomethingContainer = Go("FoundSomething", null, false);
        locations.foundSomethingText = Label("FoundSomethingText", locations.foundSomethingContainer);
        locations.currentLocationText = Label("LocationTitle", hud);
        locations.currentLocationText2 = Label("LocationTitle2", hud);
        locations.milesFromSafety = milesFromSafety;
        locations.milesTraveled = milesTraveled;
        locations.daysSurvived = days;
        locations.walkClip = blankClip;
        // The victory label, its result text and the end button start hidden. Program's "end"
        // command also activates GoToWin, which starts hidden as well.
        locations.victoryUI = Label("Victory", null, "You reached safety!", false).gameObject;
        locations.resultTexts = Label("VictoryResult", locations.victoryUI);
        locations.theEndButton = Go("TheEndButton", locations.victoryUI, false);
        Add<GoToWinScene>(Go("GoToWin", null, false));
        string[] choices = { "A", "B", "C" };
        locations.locationArea = new GameObject[3];
        // Three travel choices, "ChoiceA" to "ChoiceC", each with title, icon, extra, closer and
        // time children. Program builds their names from the letter.
        for (int i = 0; i < 3; i++)
        {
            GameObject choice = Go("Choice" + choices[i], locations.travelContainer);
            LocationAreaUI ui = Add<LocationAreaUI>(choice);
            ui.title = Label("Choice" + choices[i] + "Title", choice);
            ui.bonusIconForage = Go("Choice" + choices[i] + "Forage", choice);
            ui.bonusIconTraps = Go("Choice" + choices[i] + "Traps", choice);
            ui.bonusIconHunt = Go("Choice" + choices[i] + "Hunt", choice);
            ui.bonusIconFish = Go("Choice" + choices[i] + "Fish", choice);
            ui.extraResources = Label("Choice" + choices[i] + "Extra", choice);
            ui.closerToSafety = Label("Choice" + choices[i] + "Closer", choice);
            ui.travelTime = Label("Choice" + choices[i] + "Time", choice);
            locations.locationArea[i] = choice;
        }
        Add<SaveLoadLocation>(locationGO).locations = places;
        // The Travel container is set to show on "StartedWalking".
        ShowAfterEvent showTravel = Add<ShowAfterEvent>(locationGO);
        showTravel.eventName = "StartedWalking";
        showTravel.gameObjectToShow = locations.travelContainer;

        // Carrying and walking.
        GameObject carrying = Go("Carrying");
        // The carrying limit starts at 6, and the backpack's increasesCarryingSpace of 4 is listed
        // as gear that raises it. Both item lists count toward the load, and stamina and energy
        // are passed in too.
        CalculateCarryingCapacity capacity = Add<CalculateCarryingCapacity>(carrying);
        capacity.carryingCapacityText = Label("CarryingText", carrying);
        capacity.carryingCapacityProgress = Go("CarryingBar", carrying).transform as RectTransform;
        capacity.initialAllowedTotalWeight = 6;
        capacity.stamina = stamina;
        capacity.energy = energy;
        capacity.inventories = new[] { gearList.transform, foodList.transform };
        capacity.gearThatIncreasesCarrySpace = new[] { backpack };
        Add<WalkHandler>(carrying).carryingCapacity = capacity;

        // Scavenging, wood and encounters.
        ScavengeHandler scavenge = Add<ScavengeHandler>(Go("Scavenge"));
        // Scavenging draws on forage spots and lists berries, mushrooms, birch bark and bait. Wood
        // collecting draws on fallen trees and lists wood twice. Both handlers name the axe as
        // their bonus item.
        scavenge.foragingAvailableInThisLocation = forageSpots;
        scavenge.foragingGetsYouItem = new[] { berries, mushrooms, birchBark, bait };
        scavenge.itemThatGivesScavengingBonus = axe;
        CollectWoodHandler collectWood = Add<CollectWoodHandler>(Go("CollectWood"));
        collectWood.foragingAvailableInThisLocation = fallenTrees;
        collectWood.foragingGetsYouItem = new[] { wood, wood, wetWood, birchBark };
        collectWood.itemThatGivesScavengingBonus = axe;
        // These chained assignments give both handlers the same wood, energy, stamina, light
        // sources and game time.
        scavenge.wood = collectWood.wood = wood;
        scavenge.energy = collectWood.energy = energy;
        scavenge.stamina = collectWood.stamina = stamina;
        scavenge.lightsourcesFlashLight = collectWood.lightsourcesFlashLight = flashlight;
        scavenge.lightsourcesTorch = collectWood.lightsourcesTorch = torch;
        scavenge.gametime = collectWood.gametime = gametime;
        Listen<IncreaseOnEvent>(Counter("Forage actions", 0, 9999)).eventToListen = "DidForageAction";
        GameObject encounterPool = Go("EncounterPool");
        GameObject usedEncounters = Go("UsedEncounters");
        // Each encounter is a one-use counter that starts in EncounterPool, with UsedEncounters
        // named for when it is used up. It names the resource and the amount lost.
        void Encounter(string name, MultipleRemaining loses, int amount, string description)
        {
            MultipleRemaining uses = Add<MultipleRemaining>(Go(name, encounterPool));
            uses.remainingCount = 1;
            uses.remainingMax = 1;
            uses.parentAfterIncrease = encounterPool.transform;
            uses.parentAfterLastRemainingUsed = usedEncounters.transform;
            RandomEncounter encounter = Add<RandomEncounter>(uses.gameObject);
            encounter.resourceToLose = loses;
            encounter.loseAmount = amount;
            encounter.encounterTitle = name;
            encounter.description = description;
        }
        Encounter("Raccoon", energyBar, 1, "A raccoon got into your food while you were busy.");
        Encounter("Torn bag", cordage, 1, "A branch tore your bag and some cord slipped away.");
        Encounter("Stumble", water, 1, "You stumbled and a bottle cracked on a rock.");
        GameObject encounterUI = Go("Encounter", null, false);
        Text encounterDescription = Label("EncounterDescription", encounterUI);
        Text encounterLoses = Label("EncounterLoses", encounterUI);
        // Two encounter handlers, one for foraging and one for wood collecting. Each sits on its
        // own 1-of-1 counter named after its event, such as "DidForageAction encounters", and both
        // share the pool and the Encounter screen.
        foreach (string listener in new[] { "DidForageAction", "CollectWoodActionHappened" })
        {
            MultipleRemaining today = Counter(listener + " encounters", 1, 1);
            RandomEncounterHandler handler = Listen<RandomEncounterHandler>(today);
            handler.EventListener = listener;
            handler.randomEventPool = encounterPool.transform;
            handler.energy = energy;
            handler.encounterContainerGO = encounterUI;
            handler.encounterDescription = encounterDescription;
            handler.loseResourceText = encounterLoses;
        }
        // On a random night the flashlight is the item lost and dead batteries the item gained.
        BreakOnRandomNight flashlightDies = Add<BreakOnRandomNight>(Go("FlashlightBatteries"));
        flashlightDies.actionHandler = actions;
        flashlightDies.daysSurvived = days;
        flashlightDies.itemToLose = flashlight;
        flashlightDies.itemToGain = deadBatteries;

        // Crafting recipes.
        GameObject crafting = Go("Crafting", null, false);
        // The Crafting page starts hidden, and inside it the recipe panel and its craft button
        // start hidden too. Program's "craft" command needs CraftButton shown.
        CraftingRecipeHandler recipes = Add<CraftingRecipeHandler>(Go("CraftingHandler"));
        recipes.energy = energy;
        recipes.difficulty = difficulty;
        recipes.breakRequiredGearAudio = blankClip;
        GameObject recipePanel = Go("RecipePanel", crafting, false);
        recipes.recipeTitle = Label("RecipeTitle", recipePanel);
        recipes.recipeDescription = Label("RecipeDescription", recipePanel);
        recipes.timeNeeded = Label("RecipeTime", recipePanel);
        recipes.requiresOrConsumes = Label("RecipeRequires", recipePanel);
        recipes.youHaveText = Label("RecipeYouHave", recipePanel);
        recipes.craftButton = Go("CraftButton", recipePanel, false);
        recipes.missingIngredients = Go("MissingIngredients", recipePanel, false);
        // Placed snares get a maximum of 3 and no count here. The counter is made at the root and
        // moved into GearPool in the traps section.
        MultipleRemaining placedSnares = Add<MultipleRemaining>(Go("Placed snare"));
        placedSnares.remainingMax = 3;
        // Each recipe lives under Crafting with "<name> available", "<name> not available" and
        // "<name> label" children. Program checks the first of these to mark missing materials.
        CraftingRecipe Recipe(string name, int odds, MultipleRemaining produces, int amount, RequiredGear[] requires, params RequiredGear[] consumes)
        {
            GameObject go = Go(name, crafting);
            CraftingRecipe recipe = Add<CraftingRecipe>(go);
            recipe.RecipeTitle = recipe.craftActionTitle = name;
            recipe.RecipeDescription = "Makes " + produces.name + ".";
            recipe.craftActionDoneSuccessfullyText = "Done: " + produces.name + ".";
            recipe.craftActionFailedText = "It did not work out.";
            recipe.oddsOfSuccess = odds;
            recipe.producesGear = produces;
            recipe.amountToProduce = amount;
            recipe.RequiresGear = requires;
            recipe.ConsumesGear = consumes;
            CheckCraftingAvailabilityOnce once = Add<CheckCraftingAvailabilityOnce>(go);
            once.craftingRecipe = recipe;
            once.craftingAvailableColorGO = Go(name + " available", go);
            once.notAvailableGO = Go(name + " not available", go);
            CheckCraftingAvailability color = Add<CheckCraftingAvailability>(go);
            color.craftingRecipe = recipe;
            color.displaytext = Label(name + " label", go, name);
            color.craftingAvailableColor = new Color(1f, 1f, 1f);
            color.craftingNotAvailableColor = new Color(0.5f, 0.5f, 0.5f);
            return recipe;
        }
        // A shared empty array for recipes that require no tool.
        RequiredGear[] none = new RequiredGear[0];
        Recipe("Birch bark torch", 90, torch, 1, none, Needs(birchBark, 1), Needs(wood, 1));
        // The spear requires the knife, which is not consumed, and consumes two wood. It succeeds
        // at odds 60, and on failure the knife may break at odds 20.
        CraftingRecipe spearRecipe = Recipe("Carve a spear", 60, spear, 1, new[] { Needs(knife, 1) }, Needs(wood, 2));
        spearRecipe.oddsOfBreakingRequiredGearOnFailure = 20;
        spearRecipe.requiredGearThatMightBreak = knife;
        // Breaking up a tree consumes one of the place's fallen trees, produces 3 wood and has
        // canFailIfNoEnergy off. NoFallenTrees is the label shown when none are left.
        CraftingRecipe treeRecipe = Recipe("Break up a fallen tree", 100, wood, 3, none);
        treeRecipe.consumesNaturalResource = fallenTrees;
        treeRecipe.showWhenNaturalResourceDepleted = Label("NoFallenTrees", crafting, "No fallen trees left here.", false).gameObject;
        treeRecipe.canFailIfNoEnergy = false;
        // Drying requires 1 of the campfire counter and consumes wet wood, with
        // consumesAllAvailableGear set.
        CraftingRecipe dryRecipe = Recipe("Dry wet wood", 100, wood, 1, new[] { Needs(campfire, 1) }, Needs(wetWood, 1));
        dryRecipe.consumesAllAvailableGear = true;
        // Setting a snare consumes a snare and a bait, adds to placed snares and names
        // "PlacedTrap" as its success event.
        CraftingRecipe setSnare = Recipe("Set a snare", 100, placedSnares, 1, none, Needs(snare, 1), Needs(bait, 1));
        setSnare.notifyAfterSuccessEventName = "PlacedTrap";

        // Traps.
        GameObject trapsInUse = Go("TrapsInUse");
        // Placed snares move to TrapsInUse when they gain and back to GearPool when used up, and
        // they start in GearPool.
        placedSnares.parentAfterIncrease = trapsInUse.transform;
        placedSnares.parentAfterLastRemainingUsed = pool.transform;
        placedSnares.transform.parent = pool.transform;
        MultipleRemaining caught = Counter("Caught hares", 0, 9);
        // Collecting traps turns caught hares into hare items and placed snares back into snares.
        Listen<CollectTrapListener>(caught).collectingTrapGetsYou = new[] { hare };
        Listen<CollectTrapListener>(placedSnares).collectingTrapGetsYou = new[] { snare };
        GameObject traps = Go("Traps", null, false);
        CollectTraps collectTraps = Add<CollectTraps>(traps);
        collectTraps.genericActionHandler = actions;
        ListCurrentlyActiveTraps listTraps = Add<ListCurrentlyActiveTraps>(traps);
        listTraps.trapsInUseContainer = trapsInUse.transform;
        listTraps.currentListOfTraps = Label("ActiveTraps", traps);
        ShowTrapPlacing placing = Add<ShowTrapPlacing>(traps);
        placing.trapRemaining = snare;
        placing.baitRemaining = bait;
        placing.showWhenSomethingRemaining = Go("PlaceTrapHint", traps);
        placing.showWhenNothingRemaining = Go("NoTrapsHint", traps);
        placing.showNoBaitsRemaining = Go("NoBaitHint", traps);
        // TrapTriggered is a hidden root label handed to the trap handler. Program lists it as a
        // popup.
        Add<TrapTriggeredHandler>(Go("TrapNotice")).showGO = Label("TrapTriggered", null, "Something got caught in a trap!", false).gameObject;
        // MakeTrapButton sits in the hidden selected-recipe panel, so "make" is refused until that
        // panel is shown.
        GameObject trapMaking = Go("TrapMaking", traps);
        RecipeHandler trapRecipes = Add<RecipeHandler>(trapMaking);
        trapRecipes.selectedRecipeContainer = Go("TrapRecipePanel", trapMaking, false);
        trapRecipes.recipeName = Label("TrapRecipeName", trapRecipes.selectedRecipeContainer);
        trapRecipes.recipeDescription = Label("TrapRecipeDescription", trapRecipes.selectedRecipeContainer);
        trapRecipes.craftingRequiresResources = Label("TrapRecipeRequires", trapRecipes.selectedRecipeContainer);
        trapRecipes.craftingRequiresTime = Label("TrapRecipeTime", trapRecipes.selectedRecipeContainer);
        trapRecipes.youHaveResources = Label("TrapRecipeYouHave", trapRecipes.selectedRecipeContainer);
        trapRecipes.craftButtonGO = Go("MakeTrapButton", trapRecipes.selectedRecipeContainer);
        ListTrapMakingResources trapResources = Add<ListTrapMakingResources>(trapMaking);
        trapResources.trapresourcesText = Label("TrapResources", trapMaking);
        // The same resource label is passed twice, once as its Text and once as its object.
        trapResources.trapResourcesText = trapResources.trapresourcesText.gameObject;
        // Trap recipes go under RecipePool in this order, so "trap 0" is the snare and "trap 1"
        // the bait.
        Craftable Craft(string name, MultipleRemaining produces, int minutes, params RequiredGear[] consumes)
        {
            Craftable craftable = Add<Craftable>(Go(name, recipePool));
            craftable.recipeTitle = name;
            craftable.recipeDescription = "Makes " + produces.name + ".";
            craftable.producesGear = produces;
            craftable.craftingTimeMinutesRequired = minutes;
            craftable.consumesGear = consumes;
            return craftable;
        }
        Craft("Snare recipe", snare, 60, Needs(wood, 2), Needs(cordage, 1));
        Craft("Bait recipe", bait, 15, Needs(berries, 2));
        // Placed snares produce caught hares, at a chance of 10 per hour. The animals they check
        // are set to the hares once those exist further down.
        TrapCanProduce snaresCatch = Listen<TrapCanProduce>(placedSnares);
        snaresCatch.produces = caught;
        snaresCatch.chancesOfCatchingPerHour = 10;

        // Tracking and hunting.
        GameObject hunting = Go("Hunting", null, false);
        GameObject animalsHere = Go("AnimalsInArea");
        GameObject animalsGone = Go("AnimalsGone");
        GameObject foundTracks = Go("FoundTracks");
        GameObject tracksGone = Go("TracksGone");
        GameObject approach = Label("AnimalApproach", null, "An animal is coming your way!", false).gameObject;
        // Each track starts in TracksGone, names FoundTracks for when it gains, and is removed on
        // travel. All tracks share the approach label. Each has a finding chance of 30 and a
        // hidden image under Hunting. Program prints "<name> found" while the track has any
        // remaining.
        MultipleRemaining Track(string name)
        {
            MultipleRemaining track = Add<MultipleRemaining>(Go(name, tracksGone));
            track.remainingMax = 9;
            track.parentAfterIncrease = foundTracks.transform;
            track.parentAfterLastRemainingUsed = tracksGone.transform;
            Listen<RemoveRemainingOnTravel>(track);
            Listen<AnimalCombat>(track).showWhenAnimalApproachesGO = approach;
            AnimalTrackHandler handler = Listen<AnimalTrackHandler>(track);
            handler.tracksTitle = name;
            handler.trackImageGOToShow = Go(name + " image", hunting, false);
            handler.chanceOfFindingTracks = 30;
            return track;
        }
        // Each animal sits in AnimalsInArea, and its count serves as both the start and the reset
        // maximum on travel. It produces its own track, and its hunt costs 200 energy and feeds
        // the shared wound counter.
        MultipleRemaining Animal(string name, MultipleRemaining track, MultipleRemaining produce, int findOdds, int attackOdds, int count)
        {
            MultipleRemaining animal = Add<MultipleRemaining>(Go(name, animalsHere));
            animal.remainingCount = count;
            animal.remainingMax = 9;
            animal.parentAfterIncrease = animalsHere.transform;
            animal.parentAfterLastRemainingUsed = animalsGone.transform;
            ResetOnTravel reset = Listen<ResetOnTravel>(animal);
            reset.setValueToMin = 0;
            reset.setValueToMax = count;
            reset.difficulty = difficulty;
            Listen<ProduceAnimalTrack>(animal).trackToProduce = track;
            HuntAnimal hunt = Listen<HuntAnimal>(animal);
            hunt.oddsOfFindingAnimal = findOdds;
            hunt.oddsOfAnimalAttackingAndInjuringPlayer = attackOdds;
            hunt.produceWound = wound;
            hunt.energy = energy;
            hunt.produceGear = produce;
            hunt.reduceEnergyBy = 200;
            return animal;
        }
        MultipleRemaining hareTracks = Track("Hare tracks");
        MultipleRemaining deerTracks = Track("Deer tracks");
        MultipleRemaining bearTracks = Track("Bear tracks");
        // Hares: find odds 70, attack odds 0, three of them, and a hare as yield. Deer: 50, 5, two
        // of them, raw meat. Bears: 40, 50, one, raw meat.
        MultipleRemaining hares = Animal("Hares", hareTracks, hare, 70, 0, 3);
        MultipleRemaining deer = Animal("Deer", deerTracks, rawMeat, 50, 5, 2);
        MultipleRemaining bears = Animal("Bears", bearTracks, rawMeat, 40, 50, 1);
        snaresCatch.animalsInThisLocation = hares;
        GameObject results = Go("HuntResults");
        GameObject killed = Label("HuntKilled", results, "The hunt succeeded.", false).gameObject;
        GameObject escaped = Label("HuntEscaped", results, "The animal escaped.", false).gameObject;
        GameObject wounded = Label("HuntWounded", results, "The animal attacked and wounded you!", false).gameObject;
        GameObject failed = Label("HuntFailed", results, "You found no animal.", false).gameObject;
        // All three hunts share the four result labels, which Program lists as popups.
        foreach (MultipleRemaining animal in new[] { hares, deer, bears })
        {
            HuntAnimal hunter = animal.GetComponent<HuntAnimal>();
            hunter.foundAnimalAndSucceededToKillItGO = killed;
            hunter.foundAnimalButAnimalEscapesGO = escaped;
            hunter.foundAnimalButAnimalWoundsYouGO = wounded;
            hunter.failedHuntGO = failed;
        }
        HuntingHandler huntingHandler = Add<HuntingHandler>(hunting);
        huntingHandler.animalsInThisArea = animalsHere.transform;
        huntingHandler.gametime = gametime;
        Add<GameEventBroadcaster>(hunting);
        DisplayWeaponName weapon = Add<DisplayWeaponName>(hunting);
        weapon.woodenSpear = spear;
        weapon.rifle = rifle;
        weapon.weaponText = Label("WeaponText", hunting);
        Add<AnimalApproaches>(hunting).FoundAnimalTracks = foundTracks.transform;

        // Tracks found is removed on travel and sends "FoundTracks" when it rises from zero.
        // ShowProperHuntingAction switches between the look button, shown at first, and the hunt
        // button, hidden at first; both are under Actions.
        MultipleRemaining tracksFound = Counter("Tracks found", 0, 99);
        Listen<RemoveRemainingOnTravel>(tracksFound);
        ShowProperHuntingAction properAction = Listen<ShowProperHuntingAction>(tracksFound);
        properAction.trackingGO = Go("LookForTracksButton", locations.actionContainer);
        properAction.huntingGO = Go("HuntButton", locations.actionContainer, false);
        tracksFound.NotifyAfterIncreaseFromZeroToMore = true;
        tracksFound.NotifyAfterIncreaseFromZeroToMoreEvent = "FoundTracks";
        AnimalTracksHandler tracksHandler = Add<AnimalTracksHandler>(Go("AnimalTracks"));
        tracksHandler.isRaining = rain;
        // Bear and deer tracks are listed, with hare tracks as the fallback.
        tracksHandler.animalTracks = new[] { bearTracks.GetComponent<AnimalTrackHandler>(), deerTracks.GetComponent<AnimalTrackHandler>() };
        tracksHandler.defaultAnimalTrackToFindIfNoOther = hareTracks.GetComponent<AnimalTrackHandler>();
        tracksHandler.humanHandGoToShow = Go("HandPrint", hunting, false);
        LookForAnimalTracksHandler look = Add<LookForAnimalTracksHandler>(Go("LookForTracks"));
        look.trackingAttemptsAvailableInThisLocation = trackingAttempts;
        look.huntingIsOnGO = Go("HuntingIsOn", null, false);
        // TrackingProgressbar is under the hidden HuntingIsOn object, so Program only waits on it
        // while tracking is shown. The hand print is shown on "DoingAction".
        Add<Progressbar>(Go("TrackingProgressbar", look.huntingIsOnGO));
        ShowAfterEvent trackingStep = Add<ShowAfterEvent>(look.huntingIsOnGO);
        trackingStep.eventName = "DoingAction";
        trackingStep.gameObjectToShow = Get("HandPrint");
        // The game trail is removed on travel, and its icon is tied to "UpdatedCurrentLocation".
        look.gameTrail = Counter("Game trail", 0, 1);
        Listen<RemoveRemainingOnTravel>(look.gameTrail);
        ShowIfHasRemainingOnEvent trailIcon = Listen<ShowIfHasRemainingOnEvent>(look.gameTrail);
        trailIcon.showGO = Go("GameTrailIcon", null, false);
        trailIcon.eventName = "UpdatedCurrentLocation";
        look.defaultTrackToGenerateIfNoOtherMatch = hares.GetComponent<ProduceAnimalTrack>();
        look.animalsInTheArea = new[] { hares, deer, bears };
        look.gametime = gametime;

        // Inventory pages and the selected item.
        GameObject inventory = Go("Inventory", null, false);
        SelectedItemHandler selected = Add<SelectedItemHandler>(Go("SelectedItem", inventory));
        Add<AudioSource>(selected.gameObject);
        // The selected-item panel starts hidden. The five action buttons are its children, named
        // as Program's inventory printout expects.
        selected.selectedGearContainerUI = Go("SelectedItemUI", selected.gameObject, false);
        GameObject selectedUI = selected.selectedGearContainerUI;
        selected.labelUI = Label("ItemLabel", selectedUI);
        selected.weightUI = Label("ItemWeight", selectedUI);
        selected.remainingUI = Label("ItemRemaining", selectedUI);
        selected.nameUI = Label("ItemName", selectedUI);
        selected.descriptionUI = Label("ItemDescription", selectedUI);
        selected.craftingRequiresContainer = Go("ItemCraftingRequires", selectedUI, false);
        selected.icon = Add<Image>(Go("ItemIcon", selectedUI));
        selected.eatActionGO = Go("EatButton", selectedUI);
        selected.drinkActionGO = Go("DrinkButton", selectedUI);
        selected.cookActionGO = Go("CookButton", selectedUI);
        selected.throwAwayActionGO = Go("ThrowAwayButton", selectedUI);
        selected.disassembleActionGO = Go("TakeApartButton", selectedUI);
        selected.disassembleActionText = Label("TakeApartText", selected.disassembleActionGO);
        selected.disassembleProducesItemsText = Label("TakeApartItems", selectedUI);
        selected.disassembleProducesText = Label("TakeApartProduces", selectedUI);
        selected.campfire = campfire;
        GearHandler gear = Add<GearHandler>(inventory);
        gear.gearSlots = new GameObject[4];
        InventoryHandler layout = Add<InventoryHandler>(inventory);
        layout.transforms = new RectTransform[4];
        // Four slots, "Slot0" to "Slot3". Each is both a GearHandler slot and an InventoryHandler
        // layout transform at the same index.
        for (int i = 0; i < 4; i++)
        {
            GameObject slot = Go("Slot" + i, inventory);
            GearUI slotUI = Add<GearUI>(slot);
            slotUI.gearName = Label("Slot" + i + "Name", slot);
            slotUI.gearCarrySpaceNeeded = Label("Slot" + i + "Count", slot);
            gear.gearSlots[i] = slot;
            layout.transforms[i] = slot.transform as RectTransform;
        }
        gear.listGearContainer = gearList.transform;
        gear.listFoodContainer = foodList.transform;
        // The current list starts as the gear list; the food icon starts hidden and the gear icon
        // shown.
        gear.currentGearContainer = gearList.transform;
        gear.gearIcon = Go("GearIcon", inventory);
        gear.foodIcon = Go("FoodIcon", inventory, false);
        gear.inventoryTitleUI = Label("InventoryTitle", inventory);
        gear.selectedItemHandler = selected;
        gear.gearObjectPool = pool.transform;
        gear.allCraftingRecipesPool = recipePool.transform;

        // The map.
        GameObject prefabs = Go("Prefabs", null, false);
        // Each tile is a template under the hidden Prefabs object, with two sprites and its
        // terrain name.
        MapTile Tile(string type)
        {
            GameObject tile = Go(type + " tile", prefabs);
            Add<Image>(tile);
            Add<TerrainTileGenerator>(tile).image = new[] { blankSprite, new Sprite() };
            MapTile mapTile = Add<MapTile>(tile);
            mapTile.terrainType = type;
            return mapTile;
        }
        MapTile mountainsTile = Tile("Mountains");
        MapTile forestTile = Tile("Forest");
        MapTile lakeTile = Tile("Lake");
        MapTile plainsTile = Tile("Plains");
        GameObject[] terrains = { mountainsTile.gameObject, forestTile.gameObject, lakeTile.gameObject, plainsTile.gameObject };
        // Every terrain lists all four as possible next terrains, with plains as the default.
        foreach (GameObject terrain in terrains)
        {
            terrain.GetComponent<MapTile>().possibleNextTerrain = terrains;
            terrain.GetComponent<MapTile>().defaultNextTerrain = plainsTile.gameObject;
        }
        MapGenerator map = Add<MapGenerator>(Go("Map"));
        map.terrainTypes = terrains;
        map.mountainTerrain = mountainsTile.gameObject;
        map.maptilesParent = Go("MapTiles").transform;
        // The map is set to 12 tiles under MapTiles, the container Program's "map" command reads.
        map.totalAmountOfMaptiles = 12;
    }
}
