/*
 * Tests that drive the game's components through a shared test harness and check the rules that
 * gameplay depends on. Each test starts a scene with `Game.Start`, builds or looks up components,
 * and then changes them through direct field writes, `Game.Set` counts and `Messenger` broadcasts.
 * It then asserts on counts, shown objects, texts and `PlayerPrefs` keys. Listeners are registered
 * with static `Messenger` calls, so every test that adds one removes it before returning.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests
{
    /// <summary>
    /// Builds a bare counter on a new object and writes its count and maximum fields directly,
    /// without going through the counter's own increase or reduce methods.
    /// </summary>
    static MultipleRemaining Counter(string name, int count, int max)
    {
        MultipleRemaining counter = new GameObject(name).AddComponent<MultipleRemaining>();
        counter.remainingCount = count;
        counter.remainingMax = max;
        return counter;
    }

    [Fact]
    public void MessengerRemovesHandlersRequiresListenersAndKeepsKindsApart()
    {
        Game.Start("win");
        int calls = 0;
        Action handler = () => calls++;
        // The handler runs once here and is then removed, so the broadcast that follows has no
        // listener.
        Messenger.AddListener("Probe", handler);
        Messenger.Broadcast("Probe");
        Messenger.RemoveListener("Probe", handler);
        // With no listener left, a plain broadcast must throw, and the exception message must name
        // the event.
        BroadcastException unheard = Assert.Throws<BroadcastException>(() => Messenger.Broadcast("Probe"));
        Assert.Contains("Probe", unheard.Message);
        // The same broadcast with `DONT_REQUIRE_LISTENER` must not throw, and it reaches nobody,
        // so `calls` stays at 1.
        Messenger.Broadcast("Probe", MessengerMode.DONT_REQUIRE_LISTENER);
        Assert.Equal(1, calls);

        int saved = 0;
        Action<int> onSave = slot => saved += slot;
        Action plain = () => calls++;
        // An `int` listener and a parameterless listener share the name "SaveGame". The typed
        // broadcast must reach only the `int` one, which is why `calls` stays 1 while `saved`
        // becomes 1.
        Messenger<int>.AddListener("SaveGame", onSave);
        Messenger.AddListener("SaveGame", plain);
        Messenger<int>.Broadcast("SaveGame", 1);
        Assert.Equal(1, saved);
        Assert.Equal(1, calls);
        Messenger<int>.RemoveListener("SaveGame", onSave);
        Messenger.RemoveListener("SaveGame", plain);
    }

    [Fact]
    public void ACounterSavesUnderItsScenarioKeyAndLoadsInAFreshScene()
    {
        Game.Start("win");
        MultipleRemaining bottle = null;
        Action build = () =>
        {
            // Slot 1 makes the save keys start with "scenario_1_". The same builder is run twice
            // to get a first scene and a fresh one.
            new GameObject("SaveLoad").AddComponent<SaveLoadGameHandler>().scenarioSaveSlot = 1;
            bottle = Counter("Water Bottle", 0, 9);
        };
        Game.Build(build);
        bottle.SetRemainingCountTo(4);
        // Quitting to the menu is what writes the save. The key is made from the slot and the
        // object name with its space turned into an underscore.
        Messenger.Broadcast("QuittingBackToMainMenu");
        Assert.Equal(4, PlayerPrefs.GetInt("scenario_1_Water_Bottle"));
        Assert.Equal(1, PlayerPrefs.GetInt("scenario_1_savegameexists"));
        // The rebuilt counter starts at 0 from `Counter`, so a value of 4 can only come from
        // loading the save.
        Game.Build(build);
        Assert.Equal(4, bottle.GetRemainingCount());
    }

    [Fact]
    public void ACounterStaysWithinItsBoundsMovesBetweenParentsAndNotifiesItsSteps()
    {
        Game.Start("win");
        MultipleRemaining counter = null;
        Transform full = null, empty = null;
        Game.Build(() =>
        {
            full = new GameObject("Full").transform;
            empty = new GameObject("Empty").transform;
            counter = Counter("Counter", 0, 3);
            counter.parentAfterIncrease = full;
            counter.parentAfterLastRemainingUsed = empty;
            counter.NotifyAfterIncreaseFromZeroToMore = counter.notifyAfterUsesLastOne = true;
            counter.NotifyAfterIncreaseFromZeroToMoreEvent = "Up";
            counter.notifyAfterUsesLastOneEvent = "Out";
        });
        int ups = 0, outs = 0;
        Action up = () => ups++, gone = () => outs++;
        Messenger.AddListener("Up", up);
        Messenger.AddListener("Out", gone);
        // Five increments on a counter with a maximum of 3 must stop at 3 and move it under
        // "Full".
        for (int i = 0; i < 5; i++) counter.IncreaseRemainingCountByOne();
        Assert.Equal(3, counter.GetRemainingCount());
        Assert.True(counter.ReachedMaxRemaining());
        Assert.Equal(full, counter.transform.parent);
        // Adding 10 in one call is also held at the maximum.
        counter.IncreaseRemainingCount(10);
        Assert.Equal(3, counter.GetRemainingCount());
        // Reducing by 5 from 3 must stop at 0 and not go negative. The next reduce by 1 starts at
        // 0, and the assertions below show it does not send "Out" a second time.
        counter.ReduceRemainingCountBy(5);
        counter.ReduceRemainingCountBy(1);
        Assert.Equal(0, counter.GetRemainingCount());
        Assert.Equal(empty, counter.transform.parent);
        // "Up" is counted once even after five increments, because only the first one raises the
        // count from zero.
        Assert.Equal(1, ups);
        Assert.Equal(1, outs);
        Messenger.RemoveListener("Up", up);
        Messenger.RemoveListener("Out", gone);
    }

    [Fact]
    public void DaylightRunsOutIntoNightAndIsFilledAgainForTheNextDay()
    {
        Game.Start("win");
        GameTimeTicks ticks = null;
        Game.Build(() =>
        {
            // The daylight counter starts full at 1440 and loses one per game minute through
            // `DropOnMinutePassed`.
            MultipleRemaining daylight = Counter("Daylight", 1440, 1440);
            daylight.gameObject.AddComponent<DropOnMinutePassed>();
            ticks = new GameObject("GameTime").AddComponent<GameTimeTicks>();
            ticks.daylightRemaining = daylight;
        });
        int nights = 0, days = 0, hours = 0;
        Action night = () => nights++, day = () => days++, hour = () => hours++;
        Messenger.AddListener("NightBegins", night);
        Messenger.AddListener("DayBegins", day);
        Messenger.AddListener("HourPassed", hour);
        // 2880 minutes is two whole days, so the loop expects two nights, two days and 2880 / 60 =
        // 48 hours.
        for (int minute = 1; minute <= 2880; minute++)
        {
            ticks.increaseMinutes(1);
            // Halfway through the first day, at minute 720, night has begun once and no day has
            // begun yet.
            if (minute == 720) Assert.Equal((1, 0), (nights, days));
            // At minute 1440 the next day has begun, the daylight counter has been refilled to its
            // full 1440, and `IsDay` is true.
            if (minute == 1440) Assert.Equal((1, 1, 1440, true), (nights, days, ticks.daylightRemaining.GetRemainingCount(), ticks.IsDay()));
        }
        Assert.Equal((2, 2, 48), (nights, days, hours));

        // A 61-minute action is played out over frames. With a zero frame delta it must still add
        // exactly one hour, taking the count from 48 to 49.
        Messenger<int>.Broadcast("DoingGenericAction", 61);
        Game.Frames(25, 0f);
        Assert.Equal(49, hours);
        Assert.Equal(3f, ticks.currentMinutes);
        Messenger.RemoveListener("NightBegins", night);
        Messenger.RemoveListener("DayBegins", day);
        Messenger.RemoveListener("HourPassed", hour);
    }

    [Fact]
    public void ACounterDroppingWithTheMinutesTellsOnceWhenItRunsOut()
    {
        Game.Start("win");
        Game.Build(() =>
        {
            DropOnMinutePassed drop = Counter("Fuel", 3, 9).gameObject.AddComponent<DropOnMinutePassed>();
            drop.sendEventWhenDropsToZero = true;
            drop.eventToSend = "RanOut";
        });
        int ranOut = 0;
        Action onRanOut = () => ranOut++;
        Messenger.AddListener("RanOut", onRanOut);
        // Fuel starts at 3, so the first 5 minutes already empty it. The second broadcast finds it
        // at zero and must not send "RanOut" again.
        Messenger<int>.Broadcast("GameTimeMinutesPassed", 5);
        Messenger<int>.Broadcast("GameTimeMinutesPassed", 5);
        Assert.Equal(1, ranOut);
        Messenger.RemoveListener("RanOut", onRanOut);
    }

    [Fact]
    public void ActionTimesReadInHoursAndDoubleWithoutEnergy()
    {
        Game.Start("survival");
        GenericActionHandler actions = Game.Get<GenericActionHandler>("ActionUI");
        // 60 minutes is shown in hours. 150 minutes shows "2 小时", so the half hour is dropped. 90
        // minutes stays in minutes, because it is not a whole hour and is below two hours.
        actions.ShowActionUI("t", "r", 60, null);
        Assert.Equal("1小时", Game.Text("ActionTime"));
        actions.ShowActionUI("t", "r", 150, null);
        Assert.Equal("2 小时", Game.Text("ActionTime"));
        actions.ShowActionUI("t", "r", 90, null);
        Assert.Equal("90 分钟", Game.Text("ActionTime"));
        Assert.False(Game.Shown("Exhausted"));
        // With no energy, 30 minutes is doubled to 60 and shown as one hour, and the exhausted
        // marker appears.
        Game.Set("Energy", 0);
        actions.ShowActionUI("t", "r", 30, null);
        Assert.Equal("1小时", Game.Text("ActionTime"));
        Assert.True(Game.Shown("Exhausted"));
        // A zero-length action skips the progress bar and shows the result at once.
        actions.ShowActionUI("t", "r", 0, null);
        Assert.True(Game.Shown("ActionResult"));
        Assert.False(Game.Shown("ProgressbarContainer"));
    }

    [Fact]
    public void ARecipeNeedsItsGearAndRoomForTheProduct()
    {
        Game.Start("survival");
        CraftingRecipe spear = Game.Get<CraftingRecipe>("Carve a spear");
        Assert.True(spear.GetCanBeCrafted());
        // The knife is listed without a count and the wood with its needed count of 2. In the next
        // line the owned wood is capped in the text as "10+" once there are 11.
        Assert.Equal("Knife, Wood (2)", spear.GetConsumesItemsText());
        Game.Set("Wood", 11);
        Assert.Equal("Knife (1), Wood (10+)", spear.GetYouHaveComponentsText());
        // Each check below removes one condition: no knife, too little wood, or already owning one
        // wooden spear. Each must block crafting.
        Game.Set("Knife", 0);
        Assert.False(spear.GetCanBeCrafted());
        Game.Set("Knife", 1);
        Game.Set("Wood", 1);
        Assert.False(spear.GetCanBeCrafted());
        Game.Set("Wood", 2);
        Game.Set("Wooden spear", 1);
        Assert.False(spear.GetCanBeCrafted());
    }

    [Fact]
    public void CraftingCanBreakGearRunOutOfANaturalResourceOrConsumeAll()
    {
        Game.Start("survival");
        CraftingRecipeHandler crafting = Game.Get<CraftingRecipeHandler>("CraftingHandler");
        CraftingRecipe spear = Game.Get<CraftingRecipe>("Carve a spear");
        // Zero success odds with certain breakage must cost the knife and leave the wood count at
        // 2, and the result text must name the ruined knife.
        spear.oddsOfSuccess = 0;
        spear.oddsOfBreakingRequiredGearOnFailure = 100;
        crafting.CraftGivenRecipe(spear);
        Assert.Equal(0, Game.Of("Knife"));
        Assert.Equal(2, Game.Of("Wood"));
        Assert.Equal("Failed... knife got ruined and is useless now.", Game.Text("ActionResultText"));

        CraftingRecipe tree = Game.Get<CraftingRecipe>("Break up a fallen tree");
        Game.Set("Fallen trees", 1);
        // One fallen tree gives wood once, taking it to 5. The second try gives nothing, sets the
        // recipe's odds to 0 and shows the "NoFallenTrees" object.
        crafting.CraftGivenRecipe(tree);
        Assert.Equal(5, Game.Of("Wood"));
        crafting.CraftGivenRecipe(tree);
        Assert.Equal(5, Game.Of("Wood"));
        Assert.Equal(0, tree.GetOdds());
        Assert.True(Scenes.Get("NoFallenTrees").activeSelf);

        // Drying takes all four wet pieces at once, so the wood goes from 5 to 9 and no wet wood
        // is left.
        Game.Set("Wet wood", 4);
        Game.Set("Campfire", 10);
        crafting.CraftGivenRecipe(Game.Get<CraftingRecipe>("Dry wet wood"));
        Assert.Equal(9, Game.Of("Wood"));
        Assert.Equal(0, Game.Of("Wet wood"));
    }

    [Fact]
    public void CarryingCapacityGrowsWithGearStaminaAndEnergyAndExactlyFullIsAllowed()
    {
        Game.Start("survival");
        // Gear that adds capacity is cleared first, so only stamina and energy set the limit.
        foreach (string option in new[] { "Flashlight", "Axe", "Rifle", "Backpack" }) Game.Set(option, 0);
        Game.Set("Stamina", 5);
        Game.Set("Energy", 1000);
        Game.Set("Raw meat", 4);
        CalculateCarryingCapacity capacity = Game.Get<CalculateCarryingCapacity>("Carrying");
        capacity.OpenTravelScreen();
        // A load exactly equal to the capacity of 6 is not too much. The single extra piece of raw
        // meat in the next step is.
        Assert.Equal("6 / 6", Game.Text("CarryingText"));
        Assert.False(capacity.GetIsCarryingTooMuch());
        Game.Set("Raw meat", 5);
        Assert.True(capacity.GetIsCarryingTooMuch());
        // Higher stamina, higher energy and a backpack together raise the shown capacity from 6 to
        // 17.
        Game.Set("Stamina", 31);
        Game.Set("Energy", 3001);
        Game.Set("Backpack", 1);
        capacity.OpenTravelScreen();
        Assert.Equal("7 / 17", Game.Text("CarryingText"));
    }

    [Fact]
    public void BodyHeatFallsAtNightAndInTheRainAndRisesByTheFire()
    {
        Game.Start("survival");
        Game.Set("Car shelter", 0);
        Game.Set("BodyHeat", 1000);
        // A daylight value of 500 is what the test uses for night. Without shelter, 10 minutes
        // takes body heat from 1000 to 980.
        Game.Set("Daylight", 500);
        Messenger<int>.Broadcast("GameTimeMinutesPassed", 10);
        Assert.Equal(980, Game.Of("BodyHeat"));
        // Rain on top of night makes the next 10 minutes cost 70, from 980 to 910.
        Game.Set("Rain", 1);
        Messenger<int>.Broadcast("GameTimeMinutesPassed", 10);
        Assert.Equal(910, Game.Of("BodyHeat"));
        // A campfire with a firewall and a lean-to brings body heat back up to 1000 in 10 minutes.
        Game.Set("Campfire", 100);
        Game.Set("Firewall", 1);
        Game.Set("Lean-to", 1);
        Messenger<int>.Broadcast("GameTimeMinutesPassed", 10);
        Assert.Equal(1000, Game.Of("BodyHeat"));
    }

    [Fact]
    public void AtZeroStaminaTheWarningComesInTheSecondHourAndSleepAfterTheTenth()
    {
        Game.Start("survival");
        Game.Set("Stamina", 0);
        // At zero stamina the first hour shows nothing. The warning comes only on the second hour.
        Messenger.Broadcast("HourPassed");
        Assert.False(Game.Shown("Notification"));
        Messenger.Broadcast("HourPassed");
        Assert.Equal("I'm tired. I need some rest.", Game.Text("NotificationText"));
        // Hours 3 to 10 bring the counter to 10 without sleep. The eleventh hour forces sleep,
        // resets the counter and restores stamina to somewhere between 8 and 39.
        for (int hour = 3; hour <= 10; hour++) Messenger.Broadcast("HourPassed");
        Assert.False(Game.Shown("SleepScreen"));
        Assert.Equal(10, Game.Of("HoursAtZeroStamina"));
        Messenger.Broadcast("HourPassed");
        Assert.True(Game.Shown("SleepScreen"));
        Assert.Equal(0, Game.Of("HoursAtZeroStamina"));
        Assert.InRange(Game.Of("Stamina"), 8, 39);
    }

    [Fact]
    public void AllTimeRecordsKeepTheFastestWinAndTheLongestLosses()
    {
        Game.Start("survival");
        ScenarioScore score = Game.Get<ScenarioScore>("Score");
        // Each ending is reached by setting the days and miles first and then broadcasting the
        // ending event.
        void End(string ending, int days, int miles)
        {
            Game.Set("DaysSurvived", days);
            Game.Set("MilesTraveled", miles);
            Messenger.Broadcast(ending);
        }
        End("eventDeathByBodyHeat", 7, 12);
        Assert.True(score.DeadByCold());
        // Losses keep their longest days and longest miles separately: 9 days comes from this run,
        // and 12 miles is kept from the earlier one.
        End("eventDeathByHydration", 9, 10);
        Assert.Equal((9, 12), (score.GetAllTimeLostLongestSurvivalDays(), score.GetAllTimeLostLongestMilesTraveled()));
        // Three wins of 7, 5 and 9 days must leave 5 as the shortest win.
        End("EventSurvivedGameByTravelingToSafety", 7, 30);
        End("EventSurvivedGameByTravelingToSafety", 5, 30);
        End("EventSurvivedGameByTravelingToSafety", 9, 30);
        Assert.Equal(5, score.GetAllTimeWinShortestDays());
        Assert.True(score.GetWonGame());
    }

    [Fact]
    public void AHuntCanWoundTheHunterLetTheAnimalEscapeOrFindNothing()
    {
        Game.Start("survival");
        HuntAnimal hares = Game.Get<HuntAnimal>("Hares");
        // A hunt that always finds the animal and always hurts the hunter leaves one wound, shows
        // the wounded result and sets energy to 2800.
        hares.oddsOfFindingAnimal = 100;
        hares.oddsOfAnimalAttackingAndInjuringPlayer = 100;
        hares.BeginHunt();
        Assert.Equal(1, Game.Of("Wound"));
        Assert.True(Game.Shown("HuntWounded"));
        Assert.Equal(2800, Game.Of("Energy"));
        // With no attack and no kill the animal escapes, and the hare count stays at 3.
        hares.oddsOfAnimalAttackingAndInjuringPlayer = 0;
        hares.oddsOfKillingAnimalAfterFinding = 0;
        hares.BeginHunt();
        Assert.True(Game.Shown("HuntEscaped"));
        Assert.Equal(3, Game.Of("Hares"));
        // With no hares left the hunt finds nothing. One more hunting action then ends the game
        // with reason code 4.
        Game.Set("Hares", 0);
        hares.BeginHunt();
        Assert.True(Game.Shown("HuntFailed"));
        Messenger.Broadcast("HuntingActionHappened");
        Assert.True(Game.Shown("GameOver"));
        Assert.Equal(4, Game.Get<ScoreHandler>("Score").getAlltimeHighscoreGameOverReason());
    }

    [Fact]
    public void NoEncounterAtFullEnergyOrWithNothingToLose()
    {
        Game.Start("survival");
        // Full energy must prevent an encounter while foraging.
        Game.Set("Energy", 4000);
        Messenger.Broadcast("DidForageAction");
        Assert.False(Game.Shown("Encounter"));
        Game.Set("Energy", 0);
        // With no energy but none of the resources an encounter could take, no encounter is shown.
        // The encounter counter still goes up to 1.
        foreach (string resource in new[] { "Energy bar", "Cordage", "Water bottle" }) Game.Set(resource, 0);
        Messenger.Broadcast("DidForageAction");
        Assert.False(Game.Shown("Encounter"));
        Assert.Equal(1, Game.Of("DidForageAction encounters"));
    }

    [Fact]
    public void AUsedUpPlaceIsReplacedButTheCurrentOneDoesNotMatter()
    {
        Game.Start("survival");
        LocationArea forest = Game.Get<LocationArea>("Pine forest");
        // The forest is made to lead only to the lake shore so the choice is fixed. An emptied
        // lake shore is replaced by "Riverbank".
        forest.leadsToLocation = new[] { Game.Get<LocationArea>("Lake shore") };
        Game.Set("Lake shore", 0);
        Assert.Equal("Riverbank", forest.GetRandomAreaTemplate().GetTitle());
        Game.Set("Lake shore", 2);
        // Emptying the current place, the forest itself, does not stop the lake shore from being
        // chosen.
        Game.Set("Pine forest", 0);
        Assert.Equal("Lake shore", forest.GetRandomAreaTemplate().GetTitle());
    }

    [Fact]
    public void TheLocationIsSavedByItsIndexAmongThePlaces()
    {
        Game.Start("survival");
        // A new game starts at index 0.
        Assert.Equal(0, Game.Get<SaveLoadLocation>("Location").currentLocationIndex);
        Game.Get<WalkHandler>("Carrying").StartWalking();
        Game.Get<LocationHandler>("Location").TravelToLocationA();
        Messenger.Broadcast("QuittingBackToMainMenu");
        LocationArea[] places = Game.Get<SaveLoadLocation>("Location").locations;
        // After one move, the saved index must point at the place whose title is now shown.
        int index = PlayerPrefs.GetInt("scenario_1_currentlocation_index");
        Assert.Equal(Game.Text("LocationTitle"), places[index].GetTitle());
    }

    [Fact]
    public void WalkingWhileThirstyBringsTheEndCloser()
    {
        Game.Start("survival");
        Game.Set("Hydration", 0);
        // One frame lets the zero hydration take effect before walking starts.
        Game.Frames(1);
        Messenger.Broadcast("StartedWalking");
        // Four one-second frames of walking at zero hydration are not enough to end the game. The
        // fifth ends it with reason code 2.
        Game.Frames(4, 1f);
        Assert.False(Game.Shown("GameOver"));
        Game.Frames(1, 1f);
        Assert.True(Game.Shown("GameOver"));
        Assert.Equal(2, Game.Get<ScoreHandler>("Score").getAlltimeHighscoreGameOverReason());
    }

    [Fact]
    public void WithTheAxeAWoodSearchByDayAlwaysFindsThreeOrFour()
    {
        Game.Start("survival");
        Game.Set("Axe", 1);
        string[] finds = { "Wood", "Wet wood", "Birch bark" };
        // Twenty daytime searches with the axe are run, each starting from zero of all three
        // finds, and every search must yield 3 or 4 pieces in total.
        for (int i = 0; i < 20; i++)
        {
            foreach (string find in finds) Game.Set(find, 0);
            Game.Get<CollectWoodHandler>("CollectWood").CollectWood();
            Assert.InRange(finds.Sum(Game.Of), 3, 4);
        }
    }

    [Fact]
    public void AWoodSearchSpendsLightOnlyAtNight()
    {
        Game.Start("survival");
        Game.Set("Torch", 2);
        // A daytime search keeps both torches. The same search at night, with daylight set to 500,
        // uses one.
        Game.Get<CollectWoodHandler>("CollectWood").CollectWood();
        Assert.Equal(2, Game.Of("Torch"));
        Game.Set("Daylight", 500);
        Game.Get<CollectWoodHandler>("CollectWood").CollectWood();
        Assert.Equal(1, Game.Of("Torch"));
    }

    [Fact]
    public void WaterThatMayCarryParasitesHydratesOnACleanRollAndHarmsOnABadOne()
    {
        Game.Start("survival");
        Scenes.Get("Inventory").SetActive(true);
        Game.Frames(1);
        Game.Set("Unsafe water", 2);
        Game.Set("Hydration", 500);
        Parasites parasites = Game.Get<Parasites>("Unsafe water");
        // With zero parasite odds, drinking adds 400 hydration, from 500 to 900.
        parasites.oddsOfParasites = 0;
        Game.Selected.SelectGear(Scenes.Get("Unsafe water"));
        Game.Selected.DrinkSelectedGear();
        Assert.Equal(900, Game.Of("Hydration"));
        // With certain parasites the next drink takes 300 hydration away, from 900 to 600, and
        // vibrates the device once. Both drinks leave an empty bottle behind, so there are 2.
        parasites.oddsOfParasites = 100;
        int vibrations = StandIn.Vibrations;
        Game.Selected.DrinkSelectedGear();
        Assert.Equal(600, Game.Of("Hydration"));
        Assert.Equal(vibrations + 1, StandIn.Vibrations);
        Assert.Equal(2, Game.Of("Empty bottle"));
    }

    [Fact]
    public void TakingApartAndTimeDestroyingItems()
    {
        Game.Start("survival");
        Scenes.Get("Inventory").SetActive(true);
        Game.Frames(1);
        Game.Set("Hare", 1);
        Game.Selected.SelectGear(Scenes.Get("Hare"));
        // Taking apart a hare lists raw meat and fur. The produces label comes from the "Skin"
        // entry.
        Assert.Equal("Raw meat, Fur", Game.Text("TakeApartItems"));
        Assert.Equal("Skin 得到：", Game.Text("TakeApartProduces"));
        Game.Selected.DisassembleSelectedGear();
        Assert.Equal((0, 1, 1), (Game.Of("Hare"), Game.Of("Raw meat"), Game.Of("Fur")));
        Game.Set("Torch", 1);
        // A torch set to last two hours shows that time, and it is gone after the second hour.
        Game.Get<TimeDestroys>("Torch").hoursBeforeDestroyed = 2;
        Game.Selected.SelectGear(Scenes.Get("Torch"));
        Assert.Equal("燃烧 2 小时", Game.Text("ItemRemaining"));
        Messenger.Broadcast("HourPassed");
        Assert.Equal(1, Game.Of("Torch"));
        Messenger.Broadcast("HourPassed");
        Assert.Equal(0, Game.Of("Torch"));
        void Hours(int count) { for (int hour = 0; hour < count; hour++) Messenger.Broadcast("HourPassed"); }
        Game.Set("Raw meat", 0);
        // One hour with no raw meat comes before the loop. Then each new piece must last 23 hours
        // and be gone at the 24th, twice in a row.
        Hours(1);
        for (int piece = 0; piece < 2; piece++)
        {
            Game.Set("Raw meat", 1);
            Hours(23);
            Assert.Equal(1, Game.Of("Raw meat"));
            Hours(1);
            Assert.Equal(0, Game.Of("Raw meat"));
        }
    }

    [Fact]
    public void TheRainCatcherIsUsedBeforeOtherWaterAndGivesSafeWater()
    {
        Game.Start("survival");
        Game.Set("Empty bottle", 3);
        Game.Set("Rain catcher", 2);
        Game.Set("Lake water", 2);
        // The rain catcher is drawn on before the lake water. The bottles end at 5, the rain
        // catcher drops from 2 to 1, and no unsafe water appears.
        Game.Get<CollectWaterHandler>("CollectWater").CollectWater();
        Assert.Equal((5, 1, 0), (Game.Of("Water bottle"), Game.Of("Rain catcher"), Game.Of("Unsafe water")));
        // With the resources used up, collecting water can no longer be done.
        Assert.False(Game.Get<CollectWaterHandler>("CollectWater").GetCanBeCrafted());
    }

    [Fact]
    public void SetHasGameInProgressRecordsSavesAndLoadsTheGameWhenAsked()
    {
        Game.Start("survival");
        // Quitting marks that a saved game exists.
        Messenger.Broadcast("QuittingBackToMainMenu");
        Assert.Equal(1, PlayerPrefs.GetInt("save_game_exists"));
        // A saved value is written by hand under the counter's slot-1 key, so loading can be seen
        // when the scene is built.
        PlayerPrefs.SetInt("scenario_1_Probe", 6);
        MultipleRemaining probe = null;
        GameObject loadScreen = null;
        Game.Build(() =>
        {
            probe = Counter("Probe", 0, 9);
            SetHasGameInProgress inProgress = new GameObject("InProgress").AddComponent<SetHasGameInProgress>();
            inProgress.LoadGameIfInProgress = true;
            inProgress.loadGameScreen = loadScreen = new GameObject("LoadScreen");
            loadScreen.SetActive(false);
        });
        // Loading happens during the build, so the probe already holds 6. The load screen, which
        // starts hidden, is shown.
        Assert.Equal(6, probe.GetRemainingCount());
        Assert.True(loadScreen.activeSelf);
        // After 26 frames the load screen has been hidden again.
        Game.Frames(26);
        Assert.False(loadScreen.activeSelf);
    }
}
