using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each job of shared/JOBS.md, through the scenes as the start wires them.</summary>
public class JobTests
{
    /// <summary>
    /// Plays the console host twice against one prefs file. The first script starts a new game,
    /// spends hours, scavenges, collects wood, opens the gear, presses escape and quits. The second
    /// continues and starts, and must print the saved state again right after the survival header.
    /// </summary>
    [Fact]
    public void StartPlaysANewGameAndASecondRunContinuesIt()
    {
        // This real file, passed to both Play calls, carries the save from the first run to the
        // second.
        string prefs = Path.GetTempFileName();
        StringWriter first = new StringWriter();
        Program.Play(new StringReader("new\nhours+\nscavenge\nwood\ngear\nescape\nquit\n"), first, prefs);
        string[] played = first.ToString().Split('\n');
        Assert.Contains("=== survival ===", played);
        Assert.Contains("Spend 2 小时", played);
        Assert.Contains(played, line => line.StartsWith("  [slot 0] "));
        // Index of the last status line that starts with "Hydration ". The line before it, and its
        // text up to " | Load", are expected again as the first two lines after the second run's
        // header.
        int saved = System.Array.FindLastIndex(played, line => line.StartsWith("Hydration "));
        Assert.Contains("Game saved. Quit or go back to the menu?", played);

        StringWriter second = new StringWriter();
        Program.Play(new StringReader("continue\nstart\n"), second, prefs);
        string[] resumed = second.ToString().Split('\n');
        int loaded = System.Array.IndexOf(resumed, "=== survival ===");
        Assert.Equal(played[saved - 1], resumed[loaded + 1]);
        // Only the part before " | Load" is compared, so whatever follows that marker may differ
        // between the runs.
        Assert.StartsWith(played[saved].Split(" | Load")[0], resumed[loaded + 2]);
        File.Delete(prefs);
    }

    [Fact]
    public void NewGameClearsTheSaveAndLoadsSurvivalAfterTheDelay()
    {
        // The save flag is seeded to 1 so that the final assert can see a new game reset it to 0.
        Game.Start("intro", ("scenario_1_savegameexists", 1));
        Game.Get<LoadScenario>("Menu").StartNewGame("survival");
        // At 0.1 s a frame, the load request is expected later than 0.3 s after the call and no
        // later than 0.6 s.
        Game.Frames(3);
        Assert.Null(StandIn.RequestedLevel);
        Game.Frames(3);
        Assert.Equal("survival", StandIn.RequestedLevel);
        Assert.Equal(0, PlayerPrefs.GetInt("scenario_1_savegameexists"));
    }

    [Fact]
    public void ContinueShowsWithASaveAndTheSurvivalSceneLoadsIt()
    {
        // Game.Load, unlike Start, keeps PlayerPrefs, so the survival scene is expected to read
        // the seeded Hydration of 500 back from the save.
        Game.Start("intro", ("scenario_1_savegameexists", 1), ("scenario_1_Hydration", 500));
        Assert.True(Game.Shown("ContinueButton"));
        Assert.Equal("自动保存", Game.Text("SaveInfo"));
        Game.Load("survival");
        Assert.Equal(500, Game.Of("Hydration"));
        Assert.True(Game.Shown("LoadingSave"));
    }

    [Fact]
    public void SettingsChangeDifficultySoundFrameRateAndVibration()
    {
        // Each setting is toggled once from the defaults of a fresh start, and each assert reads
        // the state after that single toggle.
        Game.Start("intro");
        Game.Get<ToggleDifficultySettings>("Settings").ToggleSetting();
        Assert.Equal("难度：困难 (你能生存多久)", Game.Text("DifficultyLabel"));
        Game.Get<ToggleSoundSettings>("Settings").ToggleSetting();
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal("OFF", Game.Text("SoundSetting"));
        Game.Get<ToggleFPSsettings>("Settings").ToggleSetting();
        Assert.Equal(-1, Application.targetFrameRate);
        Game.Get<ToggleVibrateSettings>("Settings").ToggleVibrate();
        Assert.Equal("震动: 关", Game.Text("VibrateSetting"));
        // The ToggledVibrateSettings event is broadcast by hand here, and ShowVibrateSettings is
        // checked only after it.
        Messenger.Broadcast("ToggledVibrateSettings");
        Assert.True(Game.Get<ShowVibrateSettings>("Settings").HasVibrateSettingTurnedOn());
    }

    [Fact]
    public void TheMenuShowsTheBestScoresOfTheDifficulty()
    {
        // All seeded keys are for difficulty level 2. FastestWin is expected to come from the
        // all-time best of 4 days, while the scenario line shows the current game's 5 days and 30
        // miles.
        string won = "highscore_difficultylevel_2_victory_";
        Game.Start("intro", (won + "reason", 101), (won + "currentgame_days_survived", 5), (won + "currentgame_miles_traveled", 30), (won + "alltimebest_days_survived", 4), ("highscore_difficultylevel_2_lostgame_alltimebest_miles_traveled", 0));
        Assert.Equal("YOUR SCENARIO HIGHSCORE: SURVIVED AND REACHED SAFETY AFTER 5 DAYS. TRAVELED 30 MILES. DIFFICULTY: 普通 (推荐)", Game.Text("ScenarioHighscore"));
        Assert.Equal("FastestWin: 4 天", Game.Text("FastestWin"));
        Assert.Equal("LongestLostMiles: 0 英里", Game.Text("LongestLostMiles"));
        // The only lost-game key seeded is the all-time miles of 0, with no reason, and the best
        // score line is expected to keep its no-highscore text.
        Assert.Equal("No highscore yet...", Game.Text("BestScoreText"));
        Assert.True(Game.Shown("TurnOnAudio"));
    }

    [Fact]
    public void TheFirstRunShowsTheAudioRecommendationAndLaterRunsLoadAtOnce()
    {
        // With a save present, activating ContinuePanel on the first run is expected to show the
        // audio recommendation, and the load waits for that panel's button.
        Game.Start("intro", ("scenario_1_savegameexists", 1));
        Scenes.Get("ContinuePanel").SetActive(true);
        Game.Frames(1);
        Assert.True(Game.Shown("AudioRecommendation"));
        Assert.Null(StandIn.RequestedLevel);
        Game.Get<ClickButtonToLoadNextScene>("AudioRecommendation").LoadNextScene();
        // Six frames of 0.1 s give the delayed load 0.6 s.
        Game.Frames(6);
        Assert.Equal("survival", StandIn.RequestedLevel);

        // The second visit to the intro keeps PlayerPrefs, and the same panel is expected to go
        // straight to Loading and ask for survival within one frame.
        Game.Load("intro");
        Scenes.Get("ContinuePanel").SetActive(true);
        Game.Frames(1);
        Assert.True(Game.Shown("Loading"));
        Assert.Equal("survival", StandIn.RequestedLevel);
        Game.Get<QuitHandler>("Menu").QuitGame();
        Assert.True(StandIn.QuitRequested);
    }

    [Fact]
    public void ANewGameGetsStartingGearDistanceAndTheFirstPlace()
    {
        Game.Start("survival");
        string[] options = { "Flashlight", "Axe", "Rifle", "Backpack" };
        // Summing the four counters to exactly 1 means exactly one of these starting options was
        // given; the distance to safety is expected to fall between 25 and 35 miles.
        Assert.Equal(1, options.Sum(Game.Of));
        Assert.InRange(Game.Of("MilesFromSafety"), 25, 35);
        Assert.Equal("Car wreck", Game.Text("LocationTitle"));
        Assert.NotEqual(string.Empty, Game.Text("ChoiceATitle"));
        Assert.True(Game.Shown("LookForTracksButton"));
        Assert.False(Game.Shown("HuntButton"));
        Assert.True(Game.Shown("DayOne"));
        Assert.Empty(StandIn.Errors);
    }

    [Fact]
    public void DaysTurnIntoNightsAndBack()
    {
        Game.Start("survival");
        // Daylight counts down in minutes, as the rest and hunt tests show with 180 fewer after 3
        // h. So 722 less 2 gives 720, and the test expects 720 to be night.
        Game.Set("Daylight", 722);
        Game.Time.increaseMinutes(2);
        Game.Frames(1);
        Assert.Equal("夜晚", Game.Text("DaylightText"));
        Assert.True(Game.Shown("NightBackground") && Game.Shown("Moon"));
        Assert.True(Game.Get<AudioSource>("Owl").isPlaying);
        // 720 more minutes empty the daylight counter, and the test expects it to refill to 1440
        // and count a second day.
        Game.Time.increaseMinutes(720);
        Game.Frames(1);
        Assert.Equal(1440, Game.Of("Daylight"));
        Assert.Equal(2, Game.Of("DaysSurvived"));
        Assert.False(Game.Shown("NightBackground") || Game.Shown("DayOneHint"));
        Assert.True(Game.Get<AudioSource>("Birds").isPlaying);
    }

    [Fact]
    public void HoursAndHeavyWorkWearTheBodyDown()
    {
        Game.Start("survival");
        // One hour takes Energy to 2940 and Stamina to 29. Heavy work then takes another 100,
        // bringing Energy to 2840.
        Messenger.Broadcast("HourPassed");
        Assert.Equal(2940, Game.Of("Energy"));
        Assert.Equal(29, Game.Of("Stamina"));
        Assert.Equal(1, Game.Of("HoursSurvived"));
        Messenger.Broadcast("CompletedHeavyWork");
        Assert.Equal(2840, Game.Of("Energy"));
        Game.Set("BodyHeat", 100);
        // Ten minutes raise BodyHeat from 100 to 150.
        Messenger<int>.Broadcast("GameTimeMinutesPassed", 10);
        Assert.Equal(150, Game.Of("BodyHeat"));
        int playtime = Game.Of("Playtime");
        // Five frames of 1 s add 5 to Playtime, one for each second of game time.
        Game.Frames(5, 1f);
        Assert.Equal(playtime + 5, Game.Of("Playtime"));
        Game.Load("survival");
        Game.Frames(5);
        // After the reload, five frames of 0.1 s make only 0.5 s, and Playtime is expected to be
        // 0.
        Assert.Equal(0, Game.Of("Playtime"));
        Assert.StartsWith("PLAYTIME: ", Game.Text("PlaytimeText"));
    }

    [Fact]
    public void ScavengingByDayFindsOneThingOrTwoWithTheAxe()
    {
        Game.Start("survival");
        // Without the axe, one forage adds one find across the four counters. With the axe, the
        // next forage adds two, so the total is the starting count plus 3.
        Game.Set("Axe", 0);
        string[] finds = { "Berries", "Mushrooms", "Birch bark", "Bait" };
        int before = finds.Sum(Game.Of);
        Game.Get<ScavengeHandler>("Scavenge").Forage();
        Assert.Equal(before + 1, finds.Sum(Game.Of));
        Assert.Equal(1, Game.Of("Forage spots"));
        // Settle runs frames until the action and its coroutines finish, so its result text can be
        // read.
        Game.Settle();
        Assert.StartsWith("发现 ", Game.Text("ActionResultText"));
        Game.Set("Axe", 1);
        Game.Get<ScavengeHandler>("Scavenge").Forage();
        Assert.Equal(before + 3, finds.Sum(Game.Of));
        Game.Settle();
        Assert.StartsWith("拥有斧头对伐木有帮助。发现 ", Game.Text("ActionResultText"));
        // After the earlier forages here, the third one is expected to show the notification text
        // instead of a find.
        Game.Get<ScavengeHandler>("Scavenge").Forage();
        Assert.Equal("这个区域没有其他东西了。", Game.Text("NotificationText"));
    }

    [Fact]
    public void CollectingWoodFindsTwoOrThreeAndIsHeavyWork()
    {
        Game.Start("survival");
        Game.Set("Axe", 0);
        string[] finds = { "Wood", "Wet wood", "Birch bark" };
        int before = finds.Sum(Game.Of);
        Game.Get<CollectWoodHandler>("CollectWood").CollectWood();
        // Heavy work costs 100 energy in the hours test, so 2900 fits a fresh start of 3000 less
        // one heavy job.
        Assert.InRange(finds.Sum(Game.Of) - before, 2, 3);
        Assert.Equal(2900, Game.Of("Energy"));
    }

    [Fact]
    public void CollectingWaterFillsTheEmptyBottlesAndTheLabelGreysOut()
    {
        Game.Start("survival");
        // There are two bottles and three units of lake water, and only two get filled: the
        // bottles are the limit.
        Game.Set("Empty bottle", 2);
        Game.Set("Lake water", 3);
        Game.Frames(1);
        CheckWaterAvailability label = Game.Get<CheckWaterAvailability>("CollectWater");
        Assert.Equal(label.waterAvailableColor, Game.Get<Text>("CollectWaterLabel").color);
        Game.Get<CollectWaterHandler>("CollectWater").CollectWater();
        Assert.Equal(2, Game.Of("Unsafe water"));
        Assert.Equal(0, Game.Of("Empty bottle"));
        // The label colour is read only after a frame, on both sides of the collection.
        Game.Frames(1);
        Assert.Equal(label.waterNotAvailableColor, Game.Get<Text>("CollectWaterLabel").color);
    }

    [Fact]
    public void CraftingATorchUsesBarkAndWood()
    {
        Game.Start("survival");
        Scenes.Get("Crafting").SetActive(true);
        Assert.True(Game.Shown("Birch bark torch available"));
        CraftingRecipe torch = Game.Get<CraftingRecipe>("Birch bark torch");
        // Odds of 100 make the craft succeed, so the counts can be checked exactly: one torch, no
        // birch bark left and one Wood left.
        torch.oddsOfSuccess = 100;
        Game.Get<CraftingRecipeHandler>("CraftingHandler").CraftGivenRecipe(torch);
        Assert.Equal(1, Game.Of("Torch"));
        Assert.Equal(0, Game.Of("Birch bark"));
        Assert.Equal(1, Game.Of("Wood"));
        Assert.True(Game.Shown("Birch bark torch not available"));
        Game.Settle();
        Assert.Equal("Done: Torch.", Game.Text("ActionResultText"));
    }

    [Fact]
    public void MakingASnareFromTheTrapPanel()
    {
        Game.Start("survival");
        Scenes.Get("Traps").SetActive(true);
        Game.Frames(1);
        RecipeHandler trapMaking = Game.Get<RecipeHandler>("TrapMaking");
        // The recipe is selected and the resource text refreshed by hand before the text and the
        // button are read.
        trapMaking.SelectRecipe(Game.Get<Craftable>("Snare recipe"));
        Game.Get<ListTrapMakingResources>("TrapMaking").UpdateTrapResourcesText();
        Assert.Equal("Wood (2), Cordage", Game.Text("TrapResources"));
        Assert.True(Game.Shown("MakeTrapButton"));
        trapMaking.Craft();
        Assert.Equal(1, Game.Of("Snare"));
        Assert.Equal(0, Game.Of("Wood") + Game.Of("Cordage"));
        // Once the Wood and Cordage are used up, the text is expected to read "(not enough)" and
        // the recipe panel to close.
        Assert.Equal("(not enough)", Game.Text("TrapResources"));
        Assert.False(Game.Shown("TrapRecipePanel"));
    }

    [Fact]
    public void BuildingAFirePitAndFeedingTheFire()
    {
        Game.Start("survival");
        Scenes.Get("Campsite").SetActive(true);
        Game.Frames(1);
        Game.Get<EnteredCampsite>("Campsite").Enter();
        // The firewall button is expected to stay hidden until a fire pit exists.
        Assert.False(Game.Shown("Build firewall button"));
        Game.Get<ShelterBuilder>("Build fire pit").Build();
        Assert.Equal(1, Game.Of("Fire pit"));
        Assert.Equal(0, Game.Of("Birch bark"));
        Assert.True(Game.Shown("Build firewall button"));
        Game.Settle();
        // Time is paused so that no minutes burn the fire down before the next frame shows exactly
        // 1 h 0.
        Game.Time.PauseTime();
        Game.Get<CampfireBuilder>("FeedFireButton").Improve();
        Assert.Equal(60, Game.Of("Campfire"));
        Assert.Equal(1, Game.Of("Wood"));
        Game.Frames(1);
        Assert.Equal("Fire: 1 h 0 分钟", Game.Text("CampfireText"));
        Assert.True(Game.Get<AudioSource>("Campfire").isPlaying);
    }

    [Fact]
    public void RestingRestoresStaminaAndSleepingLastsUntilMorning()
    {
        Game.Start("survival");
        Game.Set("Stamina", 10);
        int daylight = Game.Of("Daylight");
        // Resting from 10 stamina gives 35. After Settle, daylight is 180 to 185 minutes lower,
        // which is a rest of about 3 h.
        Game.Get<RestHandler>("Rest").StartResting();
        Assert.Equal(35, Game.Of("Stamina"));
        Assert.Equal(2780, Game.Of("BodyHeat"));
        Game.Settle();
        Assert.InRange(Game.Of("Daylight"), daylight - 185, daylight - 180);
        Game.Set("Daylight", 300);
        // From 300 minutes of daylight, resting until morning runs past the day's end, so
        // DaysSurvived becomes 2.
        Game.Get<RestHandler>("Rest").RestUntilMorning();
        Assert.Equal(40, Game.Of("Stamina"));
        Game.Settle();
        Assert.Equal(2, Game.Of("DaysSurvived"));
        Game.Get<RestHandler>("Rest").FellAsleep();
        Assert.True(Game.Shown("SleepScreen"));
    }

    /// <summary>
    /// Opens the travel screen, which measures the carried load, then starts walking; Travel is
    /// expected to show only when the load can be carried.
    /// </summary>
    static void Walk()
    {
        Game.Get<CalculateCarryingCapacity>("Carrying").OpenTravelScreen();
        Game.Get<WalkHandler>("Carrying").StartWalking();
    }

    [Fact]
    public void WalkingToANewPlaceBringsSafetyCloserUnlessTheLoadIsTooHeavy()
    {
        Game.Start("survival");
        // Without a backpack, ten raw meat are too heavy to walk with; with the meat set to 0, the
        // same walk opens Travel.
        Game.Set("Backpack", 0);
        Game.Set("Raw meat", 10);
        Walk();
        Assert.False(Game.Shown("Travel"));
        Game.Set("Raw meat", 0);
        Walk();
        Assert.True(Game.Shown("Travel"));
        LocationArea next = Game.Get<LocationAreaUI>("ChoiceA").GetLocationArea();
        int miles = Game.Of("MilesFromSafety");
        // The area's distance, read before travelling, gives the expected drop in miles. For
        // example, 30 miles with 4 closer leaves 26, and MilesTraveled goes from 0 to 4.
        int closer = next.GetCloserToSafety();
        Game.Get<LocationHandler>("Location").TravelToLocationA();
        Assert.Equal(miles - closer, Game.Of("MilesFromSafety"));
        Assert.Equal(closer, Game.Of("MilesTraveled"));
        Assert.Equal(next.GetTitle(), Game.Text("LocationTitle"));
        Assert.False(Game.Shown("Travel"));
        // Leaving the first place is expected to remove the car shelter; the walk brings Energy to
        // 2700.
        Assert.Equal(0, Game.Of("Car shelter"));
        Assert.Equal(2700, Game.Of("Energy"));
    }

    [Fact]
    public void ReachingSafetyWinsAndLeadsToTheWinScene()
    {
        Game.Start("survival");
        // At one mile from safety the next area reaches it, so this travel wins.
        Game.Set("MilesFromSafety", 1);
        Walk();
        Game.Get<LocationHandler>("Location").TravelToLocationA();
        Assert.True(Game.Shown("Victory"));
        Assert.Equal(101, PlayerPrefs.GetInt("highscore_difficultylevel_2_victory_reason"));
        // 201 frames, 20.1 s, give the victory screen time to offer its end button. After GoToWin
        // is activated, 26 frames, 2.6 s, are expected to ask for the win scene.
        Game.Frames(201);
        Assert.True(Game.Shown("TheEndButton"));
        Assert.Equal("你行走了 1 天并且一直保持自身安全。", Game.Text("VictoryResult"));
        Scenes.Get("GoToWin").SetActive(true);
        Game.Frames(26);
        Assert.Equal("win", StandIn.RequestedLevel);
    }

    [Fact]
    public void TheInventoryListsPagesAndShowsTheSelectedItem()
    {
        Game.Start("survival");
        Scenes.Get("Inventory").SetActive(true);
        Game.Frames(1);
        GearHandler gear = Game.Get<GearHandler>("Inventory");
        gear.ShowFoodInventory();
        Assert.Equal("Energy bar", Game.Text("Slot0Name"));
        Assert.Equal("2 x", Game.Text("Slot0Count"));
        Assert.Equal("Energy bar", Game.Text("ItemName"));
        Assert.Equal("Oats and honey. 卡路里：250", Game.Text("ItemDescription"));
        Assert.Equal("2 剩余", Game.Text("ItemRemaining"));
        gear.ShowInventory();
        Transform list = Scenes.Get("GearList").transform;
        // The gear page lists GearList's children in order, four to a page: slot 3 shows the
        // fourth child, and the next page starts with the fifth.
        Assert.Equal(list.GetChild(3).name, Game.Text("Slot3Name"));
        gear.TurnNextInventoryPage();
        Assert.Equal(list.GetChild(4).name, Game.Text("Slot0Name"));
        gear.SelectGearInSlot(0);
        Assert.Equal(list.GetChild(4).name, Game.Text("ItemName"));
    }

    [Fact]
    public void EatingDrinkingCookingAndThrowingAway()
    {
        Game.Start("survival");
        Scenes.Get("Inventory").SetActive(true);
        Game.Frames(1);
        SelectedItemHandler selected = Game.Selected;
        Game.Set("Raw meat", 2);
        // Parasite odds of 0 take the parasite roll out. One of the two raw meat is eaten, and
        // Energy is expected at 3300.
        Game.Get<Parasites>("Raw meat").oddsOfParasites = 0;
        selected.SelectGear(Scenes.Get("Raw meat"));
        selected.EatSelectedGear();
        Assert.Equal(3300, Game.Of("Energy"));
        Assert.Equal(1, Game.Of("Raw meat"));
        // From Hydration 500, one bottle adds 400 to reach 900 and leaves an empty bottle.
        Game.Set("Hydration", 500);
        selected.SelectGear(Scenes.Get("Water bottle"));
        selected.DrinkSelectedGear();
        Assert.Equal(900, Game.Of("Hydration"));
        Assert.Equal(1, Game.Of("Water bottle"));
        Assert.Equal(1, Game.Of("Empty bottle"));
        // A campfire of 30 is set so that the cook button shows for raw meat.
        Game.Set("Campfire", 30);
        selected.SelectGear(Scenes.Get("Raw meat"));
        Assert.True(Game.Shown("CookButton"));
        selected.CookSelectedGear();
        Assert.Equal(1, Game.Of("Cooked meat"));
        Assert.Equal(0, Game.Of("Raw meat"));
        Game.Settle();
        Assert.Equal("烹饪", Game.Text("ActionTitle"));
        selected.SelectGear(Scenes.Get("Soda can"));
        selected.ThrowAwaySelectedGear();
        Assert.Equal(0, Game.Of("Soda can"));
    }

    [Fact]
    public void FindingTracksAndHuntingAHare()
    {
        Game.Start("survival");
        // Deer and Bears are set to 0 and the odds to 100; the test then expects hare tracks and a
        // hare kill.
        Game.Set("Deer", 0);
        Game.Set("Bears", 0);
        Game.Set("Rifle", 1);
        Game.Get<LookForAnimalTracksHandler>("LookForTracks").chancesOfFindingAnimalTrack = 100;
        Game.Get<LookForAnimalTracksHandler>("LookForTracks").FindTracks();
        Assert.True(Game.Shown("HuntButton"));
        Assert.True(Game.Of("Hare tracks") >= 1);
        Assert.Equal(1, Game.Of("Tracking attempts"));
        HuntAnimal hares = Game.Get<HuntAnimal>("Hares");
        hares.oddsOfFindingAnimal = 100;
        hares.oddsOfKillingAnimalAfterFinding = 100;
        int daylight = Game.Of("Daylight");
        Game.Get<HuntingHandler>("Hunting").Hunt();
        Assert.Equal(1, Game.Of("Hare"));
        Assert.Equal(2, Game.Of("Hares"));
        Assert.Equal(1, Game.Of("Kills"));
        Assert.True(Game.Shown("HuntKilled"));
        // The hunt is expected to take 180 minutes of daylight.
        Assert.Equal(daylight - 180, Game.Of("Daylight"));
        Scenes.Get("Hunting").SetActive(true);
        Messenger.Broadcast("EnterHuntingScreen");
        Assert.Equal("拿着步枪打猎", Game.Text("WeaponText"));
        Messenger.Broadcast("AnimalIsApproaching");
        Assert.True(Game.Shown("AnimalApproach"));
    }

    [Fact]
    public void ASetSnareCatchesAHareThatCollectingBringsIn()
    {
        Game.Start("survival");
        Game.Set("Snare", 1);
        // Setting a snare goes through the crafting handler and turns the one Snare into a Placed
        // snare.
        Game.Get<CraftingRecipeHandler>("CraftingHandler").CraftGivenRecipe(Game.Get<CraftingRecipe>("Set a snare"));
        Assert.Equal(1, Game.Of("Placed snare"));
        Game.Get<TrapCanProduce>("Placed snare").chancesOfCatchingPerHour = 100;
        int vibrations = StandIn.Vibrations;
        // With a catch chance of 100 each hour, one HourPassed catches a hare and vibrates once.
        Messenger.Broadcast("HourPassed");
        Assert.Equal(1, Game.Of("Caught hares"));
        Assert.Equal(2, Game.Of("Hares"));
        Assert.True(Game.Shown("TrapTriggered"));
        Assert.Equal(vibrations + 1, StandIn.Vibrations);
        Game.Get<ListCurrentlyActiveTraps>("Traps").UpdateCurrentlyAvailableTrapsUI();
        Assert.Equal("Placed snare", Game.Text("ActiveTraps"));
        // Collecting is expected to bring the caught hare in as Hare and return the snare to the
        // gear.
        Game.Get<CollectTraps>("Traps").CollectAllPlacedTraps();
        Assert.Equal(1, Game.Of("Hare"));
        Assert.Equal(1, Game.Of("Snare"));
        Assert.Equal(0, Game.Of("Placed snare"));
    }

    [Fact]
    public void RainComesOnItsDayFillsTheCatcherAndStops()
    {
        Game.Start("survival");
        // With one day left, the next DayBegins starts rain, and dew odds of 100 add morning dew.
        Game.Set("DaysUntilRain", 1);
        Game.Get<MorningDewModifier>("Morning dew").oddsOfMorningDew = 100;
        Messenger.Broadcast("DayBegins");
        Assert.Equal(1, Game.Of("Rain"));
        Assert.Equal(1, Game.Of("Morning dew"));
        // Two minutes of rain put 2 in the catcher. The next hour ends the rain and rolls 1 to 4
        // days until it comes again.
        Messenger<int>.Broadcast("GameTimeMinutesPassed", 2);
        Assert.Equal(2, Game.Of("Rain catcher"));
        Messenger.Broadcast("HourPassed");
        Assert.Equal(0, Game.Of("Rain"));
        Assert.InRange(Game.Of("DaysUntilRain"), 1, 4);
    }

    [Fact]
    public void EncountersComeOnceADayAndTheFlashlightDiesOnANight()
    {
        Game.Start("survival");
        Game.Set("Energy", 0);
        Messenger.Broadcast("DidForageAction");
        Assert.True(Game.Shown("Encounter"));
        Assert.StartsWith("失去 ", Game.Text("EncounterLoses"));
        // One encounter uses up the day's count, and the next DayBegins refills it to 1.
        Assert.Equal(0, Game.Of("DidForageAction encounters"));
        Messenger.Broadcast("DayBegins");
        Assert.Equal(1, Game.Of("DidForageAction encounters"));

        // With the day count past 3, a flashlight and breaking odds of 100, the night takes the
        // flashlight and leaves dead batteries.
        Game.Set("DaysSurvived", 3);
        Game.Set("Flashlight", 1);
        Game.Get<BreakOnRandomNight>("FlashlightBatteries").chanceOfBreaking = 100;
        Messenger.Broadcast("NightBegins");
        Assert.Equal(0, Game.Of("Flashlight"));
        Assert.Equal(1, Game.Of("Dead batteries"));
        Assert.True(Game.Shown("Notification"));
    }

    [Fact]
    public void DyingOfThirstEndsTheGameAndTheMenuShowsTheBestScore()
    {
        Game.Start("survival");
        Game.Set("MilesTraveled", 12);
        Game.Set("DaysSurvived", 3);
        Game.Set("Hydration", 0);
        // With Hydration at 0, one frame brings the thirst warning. Then 24 frames of 1 s, 24 s of
        // game time, end the game.
        Game.Frames(1);
        Assert.Equal("I'm so thirsty. I think I will collapse if I don't get some water right now...", Game.Text("NotificationText"));
        Game.Frames(24, 1f);
        Assert.True(Game.Shown("GameOver"));
        Assert.Equal("经过 3 天行走12 英里之后，极度的干渴结束了你的生命。", Game.Text("ThirstReason"));
        Assert.True(Game.Time.paused);
        Assert.Equal(1, PlayerPrefs.GetInt("highscore_difficultylevel_2_lostgame_reason"));
        // Ending the game, escaping and going back to the menu leave no save flag behind.
        Game.Get<SaveLoadGameHandler>("SaveLoad").GameEnded();
        StandIn.PressKey(KeyCode.Escape, 0.1f);
        Game.Get<AskToQuit>("QuitUI").BackToMainMenu();
        Assert.Equal(0, PlayerPrefs.GetInt("scenario_1_savegameexists"));

        // A worse run of 5 miles, against the 12 recorded, dies of body heat; the intro is still
        // expected to show the 12-mile thirst run as the best score.
        Game.Load("survival");
        Game.Set("MilesTraveled", 5);
        Messenger.Broadcast("eventDeathByBodyHeat");
        Game.Load("intro");
        Assert.Equal("Your current best score is: 12 miles. Perished by thirst after 3 days in the wilderness.", Game.Text("BestScoreText"));
        Assert.True(Game.Shown("WelcomeBack"));
    }

    [Fact]
    public void AutosaveAndEscapeSaveAndTheSaveComesBack()
    {
        Game.Start("survival");
        // 31 frames of 1 s are expected to reach the autosave.
        Game.Frames(31, 1f);
        Assert.Equal(1, PlayerPrefs.GetInt("scenario_1_savegameexists"));
        Walk();
        Game.Get<LocationHandler>("Location").TravelToLocationB();
        string place = Game.Text("LocationTitle");
        // Time is paused and Hydration set just before escape, so finding 777 in PlayerPrefs shows
        // that escape saved the current counts.
        Game.Time.PauseTime();
        Game.Set("Hydration", 777);
        StandIn.PressKey(KeyCode.Escape, 0.1f);
        Assert.True(Game.Shown("QuitScreen"));
        Assert.True(Game.Time.paused);
        Assert.Equal(777, PlayerPrefs.GetInt("scenario_1_Hydration"));
        Game.Get<AskToQuit>("QuitUI").BackToMainMenu();
        // 26 frames, 2.6 s, let the menu ask for the intro.
        Game.Frames(26);
        Assert.Equal("intro", StandIn.RequestedLevel);
        Game.Load("survival");
        Assert.Equal(777, Game.Of("Hydration"));
        Assert.Equal(place, Game.Text("LocationTitle"));
        // The loaded save is expected to show place B and keep the car wreck view hidden.
        Assert.False(Scenes.Get("CarWreckView").activeSelf);
    }

    [Fact]
    public void TheMapIsATrailOfTilesFromTheMountains()
    {
        Game.Start("survival");
        Game.Frames(1);
        // Enumerating a Transform yields its children, so this lists every map tile in order.
        MapTile[] tiles = Scenes.Get("MapTiles").transform.Cast<Transform>().Select(t => t.GetComponent<MapTile>()).ToArray();
        Assert.Equal(13, tiles.Length);
        Assert.Equal("Mountains", tiles[0].terrainType);
        Assert.True(tiles.Count(t => t.terrainType == "Lake") <= 1);
        Assert.True(tiles.Count(t => t.terrainType == "Mountains") <= 3);
        Assert.All(tiles, t => Assert.NotNull(t.GetComponent<Image>().sprite));
    }

    [Fact]
    public void AnActionShowsItsProgressThenItsResult()
    {
        Game.Start("survival");
        // A 30-minute action shows its progress bar; 21 frames, 2.1 s, are expected to bring its
        // result.
        Game.Get<GenericActionHandler>("ActionUI").ShowActionUI("Fishing", "Nothing.", 30, null);
        Assert.Equal("30 分钟", Game.Text("ActionTime"));
        Assert.True(Game.Shown("ActionProgressbar"));
        Assert.False(Game.Shown("ActionResult"));
        Game.Frames(21);
        Assert.True(Game.Shown("ActionResult"));
        Assert.False(Game.Shown("ProgressbarContainer"));
    }

    [Fact]
    public void TheHelpersShowCountAndTranslate()
    {
        Game.Start("survival");
        Game.Frames(1);
        Messenger<string>.Broadcast("errorOccurred", "oops");
        Assert.Equal("Error :/ --- oops", Game.Text("ErrorText"));
        Game.Set("Game trail", 1);
        Game.Get<GameEventBroadcaster>("Hunting").BroadcastGameEventString("UpdatedCurrentLocation");
        Assert.True(Game.Shown("GameTrailIcon"));
        Game.Set("Wood", 0);
        Game.Set("Water bottle", 3);
        Game.Frames(1);
        Assert.False(Scenes.Get("FeedFireButton").activeSelf);
        Assert.Equal("Water: 3 bottles", Game.Text("WaterTotalText"));
        // Adding 20 hours is expected to stop at 12.
        Game.Get<HoursToSpend>("HoursToSpend").increaseHoursToSpend(20);
        Assert.Equal("Spend 12 小时", Game.Text("HoursToSpend"));
        Assert.Equal("Scavenge", Game.Text("ScavengeLabel"));
        Scenes.Get("Inventory").SetActive(true);
        Game.Frames(2);
        // Two frames after opening the inventory, the third slot is expected at (-300, -800).
        Assert.Equal(-300f, Game.Get<RectTransform>("Slot2").anchoredPosition.x);
        Assert.Equal(-800f, Game.Get<RectTransform>("Slot2").anchoredPosition.y);
        Game.Load("intro");
        Game.Get<VolumeToValue>("Music").FadeToMaxVolume();
        Assert.True(Game.Get<Animator>("Music").GetBool("MaxVolume"));
        Game.Get<VolumeToZero>("Music").FadeVolumeToZero();
        Assert.False(Game.Get<Animator>("Music").GetBool("MaxVolume"));
    }

    [Fact]
    public void PlayMakerSetsTheTitleAndMirrorsACount()
    {
        Game.Start("intro");
        Assert.Equal("Survive the wilderness", Game.Text("Title"));
        Game.Load("survival");
        Game.Set("DaysSurvived", 4);
        // The PlayMaker FSM's "remaining" int is expected to mirror DaysSurvived as soon as the
        // counter is set.
        Assert.Equal(4, Game.Get<PlayMakerFSM>("DaysSurvived").Fsm.GetFsmInt("remaining").Value);
    }

    [Fact]
    public void TheWinSceneTakesAClickAfterTwoAndAHalfSeconds()
    {
        Game.Start("win");
        // Start ran one 0.1 s frame, so this click comes at 0.2 s and is ignored. After 25 more
        // frames, at 2.7 s, the prompt shows and the next click asks for the intro.
        StandIn.ClickMouse(0.1f);
        Assert.Null(StandIn.RequestedLevel);
        Game.Frames(25);
        Assert.True(Game.Shown("ClickToStartNew"));
        StandIn.ClickMouse(0.1f);
        Assert.Equal("intro", StandIn.RequestedLevel);
    }
}
