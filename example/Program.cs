// The example host: it does the engine's part for the game's scripts. It loads the level that
// Application.LoadLevel asks for, turns each typed command into one click on a button the screen
// shows (or the escape key), runs frames until what the click started has finished, and prints
// what the screen then shows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// One entry per typed word: its help text, the name of the object that must be on screen
    /// before the word is accepted, and the action that receives the command's number. A null
    /// button skips the on-screen test. A "#" in the button name is replaced by that number, so
    /// "slot 2" checks "Slot2".
    /// </summary>
    sealed class Command
    {
        public string help;
        public string button;
        public Action<int> click;
    }

    /// <summary>
    /// Maps each level name to its typed words. Define fills it, and Run and help index it with
    /// Scenes.Level. The current level therefore needs an entry here, or the indexer throws
    /// KeyNotFoundException.
    /// </summary>
    static readonly Dictionary<string, Dictionary<string, Command>> levels = new Dictionary<string, Dictionary<string, Command>>();
    static readonly string[] pages = { "Inventory", "Crafting", "Campsite", "Traps", "Hunting" };
    /// <summary>
    /// Message objects that Show turns off after printing the survival screen. Each message is
    /// printed once, and the next screen starts without it.
    /// </summary>
    static readonly string[] popups = { "ActionContainer", "Notification", "FoundSomething", "Encounter", "TrapTriggered", "HuntKilled", "HuntEscaped", "HuntWounded", "HuntFailed", "AnimalApproach", "SleepScreen", "WokeUp", "DayOne", "ErrorContainer", "HuntingIsOn", "HandPrint" };
    static TextWriter output;
    /// <summary>
    /// Reads the private field "fastforwardminutes" of GameTimeTicks by reflection. If no such
    /// field exists, GetField yields null and the first QueuedMinutes call in survival throws.
    /// </summary>
    static readonly FieldInfo queuedMinutes = typeof(GameTimeTicks).GetField("fastforwardminutes", BindingFlags.Instance | BindingFlags.NonPublic);

    public static int Main(string[] args)
    {
        // The first argument names the player-prefs file; with no arguments "playerprefs.txt" is
        // used.
        Play(Console.In, Console.Out, args.Length > 0 ? args[0] : "playerprefs.txt");
        return 0;
    }

    /// <summary>Starts on "intro" and plays one command a line until the input ends or the game quits.</summary>
    public static void Play(TextReader input, TextWriter writer, string playerPrefsFile)
    {
        // Kept in a static field because Run, Show, Say and the command actions all print to it; a
        // later Play call redirects every one of them.
        output = writer;
        StandIn.UsePlayerPrefsFile(playerPrefsFile);
        // Cleared here so that a quit left over from an earlier Play does not end this session
        // before its first line.
        StandIn.QuitRequested = false;
        Define();
        Scenes.Load("intro");
        // At least three frames, because scripts built by Scenes.Load only start on the next
        // frame. More frames run while anything is still busy.
        Settle(0.1f, 3);
        Show();
        string line;
        // QuitRequested is tested before ReadLine, so once a command quits the game no further
        // input line is consumed.
        while (!StandIn.QuitRequested && (line = input.ReadLine()) != null)
        {
            Run(line.Trim());
        }
        StandIn.Unload();
    }

    static void Run(string line)
    {
        // RemoveEmptyEntries turns "slot   2" into two words. A blank or all-space line yields no
        // words and is skipped without an echo.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        output.WriteLine("> " + line);
        // A missing or non-numeric second word gives 0. "slot 2" gives 2, while "slot" and "slot
        // x" both give 0 and so act on slot 0.
        int number = words.Length > 1 && int.TryParse(words[1], out int n) ? n : 0;
        if (words[0] == "help")
        {
            // Lists only the current level's words, padded to 11 characters. "wait" is added by
            // hand because Run handles it before the table lookup.
            foreach (var command in levels[Scenes.Level]) output.WriteLine("  " + command.Key.PadRight(11) + command.Value.help);
            output.WriteLine("  " + "wait N".PadRight(11) + "lets N game minutes pass");
            return;
        }
        if (words[0] == "wait")
        {
            // Runs one StandIn.Frame of 3 per step and loads any requested level after each frame.
            // A level change during the wait ends the loop at the next test. Outside survival no
            // frame runs at all, and only the screen is reprinted.
            for (int i = 0; i < number && Scenes.Level == "survival"; i++)
            {
                StandIn.Frame(3f);
                LoadRequestedLevel();
            }
            Show();
            return;
        }
        // An unknown word prints a hint and returns before any frame runs, so the screen is not
        // reprinted.
        if (!levels[Scenes.Level].TryGetValue(words[0], out Command clicked))
        {
            output.WriteLine("No such button here. Type help.");
            return;
        }
        string button = clicked.button == null ? null : clicked.button.Replace("#", number.ToString());
        // A named button must be active in the hierarchy and must not lie behind an overlay. A
        // command with no button still goes through Covered, so in survival it is refused while an
        // overlay is up.
        if ((button != null && !Scenes.Shown(button)) || Covered(button))
        {
            output.WriteLine("That button is not on the screen.");
            return;
        }
        // A script failure during the click is printed as "Error:" with its message instead of
        // ending the session. The frames and the screen print below still run; "recipe 9", which
        // indexes past the recipe list, takes this path.
        try
        {
            clicked.click(number);
        }
        catch (Exception e)
        {
            output.WriteLine("Error: " + e.Message);
        }
        // At least two frames after every accepted click. More frames run while an action, a
        // progress bar, queued minutes or a coroutine is busy.
        Settle(0.1f, 2);
        Show();
    }

    /// <summary>The game over, victory and quit screens cover every button but their own.</summary>
    static bool Covered(string button)
    {
        // Applies only in survival, and only the first overlay found shown decides. A button
        // passes if it is that overlay or lies under it, found by walking up the parents. With
        // GameOver shown, "leave" (button GameOver) passes and "scavenge" (button Actions) does
        // not. A null button is refused because the walk starts at null.
        foreach (string overlay in new[] { "GameOver", "Victory", "QuitScreen" })
        {
            if (Scenes.Level != "survival" || !Scenes.Shown(overlay)) continue;
            for (Transform t = button == null ? null : Scenes.Get(button).transform; t != null; t = t.parent)
            {
                if (t.gameObject == Scenes.Get(overlay)) return false;
            }
            return true;
        }
        return false;
    }

    static void Define()
    {
        // Emptied first so a second Play rebuilds the tables from scratch. The three level names
        // must match the ones Scenes.Load builds.
        levels.Clear();
        Dictionary<string, Command> intro = levels["intro"] = new Dictionary<string, Command>();
        Dictionary<string, Command> survival = levels["survival"] = new Dictionary<string, Command>();
        Dictionary<string, Command> win = levels["win"] = new Dictionary<string, Command>();
        void On(Dictionary<string, Command> level, string name, string button, string help, Action<int> click)
        {
            level[name] = new Command { help = help, button = button, click = click };
        }

        // No button, so "new" is accepted whenever the intro is loaded. It starts the survival
        // scenario and calls the music's fade to zero.
        On(intro, "new", null, "starts a new game", n => { Scenes.Get<LoadScenario>("Menu").StartNewGame("survival"); Scenes.Get<VolumeToZero>("Music").FadeVolumeToZero(); });
        On(intro, "continue", "ContinueButton", "continues the saved game", n => Scenes.Get("ContinuePanel").SetActive(true));
        // "AudioRecommendation" lies inside ContinuePanel, which starts hidden. "start" is
        // accepted only while that panel and the recommendation object are both active.
        On(intro, "start", "AudioRecommendation", "starts after the audio recommendation", n => Scenes.Get<ClickButtonToLoadNextScene>("AudioRecommendation").LoadNextScene());
        On(intro, "difficulty", null, "changes the difficulty", n => Scenes.Get<ToggleDifficultySettings>("Settings").ToggleSetting());
        On(intro, "sound", null, "turns the sound on or off", n => { Scenes.Get<ToggleSoundSettings>("Settings").ToggleSetting(); Scenes.Get<VolumeToValue>("Music").FadeToMaxVolume(); });
        On(intro, "fps", null, "switches between 60 and 30 FPS", n => Scenes.Get<ToggleFPSsettings>("Settings").ToggleSetting());
        On(intro, "vibrate", null, "turns vibration on or off", n => Scenes.Get<ToggleVibrateSettings>("Settings").ToggleVibrate());
        On(intro, "quit", null, "quits the game", n => Scenes.Get<QuitHandler>("Menu").QuitGame());

        On(survival, "scavenge", "Actions", "searches the area for food and material", n => Scenes.Get<ScavengeHandler>("Scavenge").Forage());
        On(survival, "wood", "Actions", "collects wood", n => Scenes.Get<CollectWoodHandler>("CollectWood").CollectWood());
        On(survival, "water", "Actions", "fills the empty bottles", n => Scenes.Get<CollectWaterHandler>("CollectWater").CollectWater());
        On(survival, "rest", "Actions", "rests for three hours", n => Scenes.Get<RestHandler>("Rest").StartResting());
        On(survival, "sleep", "Actions", "rests until the morning", n => Scenes.Get<RestHandler>("Rest").RestUntilMorning());
        On(survival, "walk", "Actions", "sets off, if the load is not too heavy", n => { Scenes.Get<CalculateCarryingCapacity>("Carrying").OpenTravelScreen(); Scenes.Get<WalkHandler>("Carrying").StartWalking(); });
        On(survival, "a", "ChoiceA", "travels to the first place", n => Scenes.Get<LocationHandler>("Location").TravelToLocationA());
        On(survival, "b", "ChoiceB", "travels to the second place", n => Scenes.Get<LocationHandler>("Location").TravelToLocationB());
        On(survival, "c", "ChoiceC", "travels to the third place", n => Scenes.Get<LocationHandler>("Location").TravelToLocationC());
        On(survival, "look", "LookForTracksButton", "looks for animal tracks", n => Scenes.Get<LookForAnimalTracksHandler>("LookForTracks").FindTracks());
        On(survival, "gear", null, "opens the gear page", n => { Open("Inventory"); Scenes.Get<GearHandler>("Inventory").ShowInventory(); });
        On(survival, "food", null, "opens the food page", n => { Open("Inventory"); Scenes.Get<GearHandler>("Inventory").ShowFoodInventory(); });
        On(survival, "next", "Inventory", "turns to the next page", n => Scenes.Get<GearHandler>("Inventory").TurnNextInventoryPage());
        On(survival, "prev", "Inventory", "turns to the previous page", n => Scenes.Get<GearHandler>("Inventory").TurnPreviousInventoryPage());
        // "Slot#" becomes "Slot0" to "Slot3", the four slot objects made in Scenes.Survival. A
        // number outside 0 to 3 names no made object.
        On(survival, "slot", "Slot#", "slot N: selects the item in slot N (0-3)", n => Scenes.Get<GearHandler>("Inventory").SelectGearInSlot(n));
        On(survival, "eat", "EatButton", "eats the selected item", n => Scenes.Get<SelectedItemHandler>("SelectedItem").EatSelectedGear());
        On(survival, "drink", "DrinkButton", "drinks the selected item", n => Scenes.Get<SelectedItemHandler>("SelectedItem").DrinkSelectedGear());
        On(survival, "cook", "CookButton", "cooks the selected item", n => Scenes.Get<SelectedItemHandler>("SelectedItem").CookSelectedGear());
        On(survival, "takeapart", "TakeApartButton", "takes the selected item apart", n => Scenes.Get<SelectedItemHandler>("SelectedItem").DisassembleSelectedGear());
        On(survival, "throw", "ThrowAwayButton", "throws one of the selected item away", n => Scenes.Get<SelectedItemHandler>("SelectedItem").ThrowAwaySelectedGear());
        On(survival, "crafting", null, "opens the crafting page", n => Open("Crafting"));
        // "recipe N" indexes Recipes in child order. With the scene as built, 0 is the torch, 1
        // the spear, 2 breaking a fallen tree, 3 drying wet wood and 4 setting a snare. The panel
        // is turned on after the recipe is chosen.
        On(survival, "recipe", "Crafting", "recipe N: shows recipe N", n => { Scenes.Get<CraftingRecipeHandler>("CraftingHandler").SelectCraftingRecipe(Recipes()[n]); Scenes.Get("RecipePanel").SetActive(true); });
        On(survival, "craft", "CraftButton", "crafts the shown recipe", n => Scenes.Get<CraftingRecipeHandler>("CraftingHandler").CraftRecipe());
        On(survival, "camp", null, "opens the campsite page", n => { Open("Campsite"); Scenes.Get<EnteredCampsite>("Campsite").Enter(); });
        // Builders follows Campsite's child order: 0 lean-to, 1 tarp shelter, 2 bed of branches, 3
        // fire pit, 4 firewall.
        On(survival, "build", "Campsite", "build N: builds campsite part N", n => Builders()[n].Build());
        On(survival, "feed", "FeedFireButton", "puts wood on the fire", n => Scenes.Get<CampfireBuilder>("FeedFireButton").Improve());
        On(survival, "traps", null, "opens the traps page", n => { Open("Traps"); Scenes.Get<ListCurrentlyActiveTraps>("Traps").UpdateCurrentlyAvailableTrapsUI(); });
        // "trap N" indexes RecipePool's children: 0 is the snare recipe and 1 the bait recipe.
        On(survival, "trap", "Traps", "trap N: shows trap recipe N", n => { Scenes.Get<RecipeHandler>("TrapMaking").SelectRecipe(TrapRecipes()[n]); Scenes.Get<ListTrapMakingResources>("TrapMaking").UpdateTrapResourcesText(); });
        On(survival, "make", "MakeTrapButton", "makes the shown trap recipe", n => Scenes.Get<RecipeHandler>("TrapMaking").Craft());
        On(survival, "collect", "Traps", "collects all placed traps", n => Scenes.Get<CollectTraps>("Traps").CollectAllPlacedTraps());
        On(survival, "hunting", null, "opens the hunting page", n => { Open("Hunting"); Scenes.Get<GameEventBroadcaster>("Hunting").BroadcastGameEventString("EnterHuntingScreen"); });
        On(survival, "hunt", "HuntButton", "hunts an animal whose tracks you found", n => Scenes.Get<HuntingHandler>("Hunting").Hunt());
        // Nothing is clicked here. The ambush is the "AnimalIsApproaching" event sent through the
        // Hunting page's broadcaster, and the Hunting page must be shown.
        On(survival, "ambush", "Hunting", "waits for an animal to approach", n => Scenes.Get<GameEventBroadcaster>("Hunting").BroadcastGameEventString("AnimalIsApproaching"));
        On(survival, "hours+", null, "more hours to spend", n => Scenes.Get<HoursToSpend>("HoursToSpend").increaseHoursToSpend(1));
        On(survival, "hours-", null, "fewer hours to spend", n => Scenes.Get<HoursToSpend>("HoursToSpend").decreaseHoursToSpend(1));
        // Prints the terrainType of each MapTiles child in child order, joined by " - ", and
        // changes no state.
        On(survival, "map", null, "shows the map", n => output.WriteLine("Map: " + string.Join(" - ", Scenes.Get("MapTiles").transform.Cast<Transform>().Select(t => t.GetComponent<MapTile>().terrainType))));
        On(survival, "escape", null, "the escape key: pause, save, quit screen", n => StandIn.PressKey(KeyCode.Escape, 0.1f));
        // Hides the quit screen and resumes game time. It is accepted only while QuitScreen is
        // shown, because Covered lets the overlay itself pass.
        On(survival, "resume", "QuitScreen", "back to the game", n => { Scenes.Get("QuitScreen").SetActive(false); Scenes.Get<GameTimeTicks>("GameTime").ResumeTime(); });
        On(survival, "quit", "QuitScreen", "saves and quits to the menu", n => Scenes.Get<AskToQuit>("QuitUI").QuitGameAndExitForGood());
        On(survival, "menu", "QuitScreen", "saves and goes back to the menu", n => Scenes.Get<AskToQuit>("QuitUI").BackToMainMenu());
        On(survival, "end", "TheEndButton", "ends the won game", n => { Scenes.Get<SaveLoadGameHandler>("SaveLoad").GameEnded(); Scenes.Get("GoToWin").SetActive(true); });
        // Ends the saved game before asking for the intro; the next Settle then loads that level.
        On(survival, "leave", "GameOver", "leaves the lost game for the menu", n => { Scenes.Get<SaveLoadGameHandler>("SaveLoad").GameEnded(); Scenes.Get<LoadScenario>("SaveLoad").LoadNextScenario("intro"); });

        On(win, "click", null, "clicks the screen", n => StandIn.ClickMouse(0.1f));
    }

    /// <summary>
    /// Crafting also holds RecipePanel and the NoFallenTrees label, which carry no CraftingRecipe.
    /// Their null results are dropped so that the indices count recipes only.
    /// </summary>
    static CraftingRecipe[] Recipes() { return Scenes.Get("Crafting").transform.Cast<Transform>().Select(t => t.GetComponent<CraftingRecipe>()).Where(r => r != null).ToArray(); }
    /// <summary>
    /// Not filtered, because every direct Campsite child here is a builder. FeedFireButton sits
    /// deeper, under the fire pit's built object.
    /// </summary>
    static ShelterBuilder[] Builders() { return Scenes.Get("Campsite").transform.Cast<Transform>().Select(t => t.GetComponent<ShelterBuilder>()).ToArray(); }
    static Craftable[] TrapRecipes() { return Scenes.Get("RecipePool").transform.Cast<Transform>().Select(t => t.GetComponent<Craftable>()).ToArray(); }

    /// <summary>
    /// Every page is turned off before the chosen one is turned on. In the other order, the loop
    /// would switch the chosen page off again.
    /// </summary>
    static void Open(string name)
    {
        foreach (string other in pages) Scenes.Get(other).SetActive(false);
        Scenes.Get(name).SetActive(true);
    }

    static int QueuedMinutes()
    {
        // Outside survival there is no GameTime object, so Get would throw. Returning zero tells
        // Settle that no minutes are queued.
        if (Scenes.Level != "survival") return 0;
        return (int)queuedMinutes.GetValue(Scenes.Get<GameTimeTicks>("GameTime"));
    }

    /// <summary>Runs frames until the progress bar, the queued minutes and the coroutines are done,
    /// loading any level asked for on the way.</summary>
    public static void Settle(float deltaTime, int atLeast)
    {
        // Each pass first loads any requested level, and a load restarts the count, so a new level
        // also gets its atLeast frames and a fresh 20000-frame budget. It returns once nothing is
        // busy and at least atLeast frames have run. With atLeast 2 and nothing busy, passes 0 and
        // 1 each run a frame and pass 2 returns. After 20000 frames it returns without a message.
        for (int frame = 0; frame < 20000; frame++)
        {
            if (LoadRequestedLevel()) frame = 0;
            // Busy while game time has queued minutes or a coroutine runs. In survival it is also
            // busy while any of the three progress bars is shown and not yet completed.
            bool busy = QueuedMinutes() > 0 || StandIn.CoroutinesRunning || (Scenes.Level == "survival"
                && (Running<GenericActionProgressbar>("ActionProgressbar", b => b.completed) || Running<Progressbar>("TrackingProgressbar", b => b.completed)
                || Running<NightRestingProgressbar>("NightProgressbar", b => b.completed)));
            if (!busy && frame >= atLeast) return;
            StandIn.Frame(deltaTime);
        }
    }

    static bool Running<T>(string bar, Func<T, bool> completed)
    {
        // A hidden bar never counts as running, whatever its completed flag says.
        return Scenes.Shown(bar) && !completed(Scenes.Get<T>(bar));
    }

    static bool LoadRequestedLevel()
    {
        // Loads whatever level StandIn holds, prints a banner and returns true so Settle can
        // restart its frame count.
        if (StandIn.RequestedLevel == null) return false;
        string level = StandIn.RequestedLevel;
        Scenes.Load(level);
        output?.WriteLine("=== " + level + " ===");
        return true;
    }

    static void Say(string name, string prefix = "")
    {
        // Prints a label only while it is active in the hierarchy, so hidden messages stay silent.
        if (Scenes.Shown(name)) output.WriteLine(prefix + Scenes.Get<Text>(name).text);
    }

    static void Show()
    {
        if (Scenes.Level == "intro") ShowMenu();
        else if (Scenes.Level == "win") { Say("WinText"); Say("ClickToStartNew"); }
        else ShowSurvival();
        if (Scenes.Level != "survival") return;
        // After the survival screen is printed, all popups are switched off so that each appears
        // in only one printout. The other levels do not build these objects.
        foreach (string popup in popups) Scenes.Get(popup).SetActive(false);
    }

    static void ShowMenu()
    {
        Say("Title");
        Say("BestScoreText");
        Say("WelcomeBack");
        Say("TurnOnAudio");
        Say("ScenarioHighscore");
        foreach (string record in new[] { "FastestWin", "LongestLostDays", "LongestLostMiles" }) Say(record);
        output.WriteLine("Difficulty: " + Scenes.Text("DifficultySetting") + " | Sound: " + Scenes.Text("SoundSetting") + " | " + Scenes.Text("FpsSetting") + " | " + Scenes.Text("VibrateSetting"));
        output.WriteLine(Scenes.Shown("ContinueButton") ? "[continue] " + Scenes.Text("SaveInfo") : "(no saved game)");
        Say("RecommendationText");
        Say("StartLoading");
        if (Scenes.Shown("Loading")) output.WriteLine("Loading...");
    }

    static void ShowSurvival()
    {
        if (Scenes.Shown("ActionContainer"))
        {
            // Prints "..." while the result is hidden. The title and its time are put in front
            // only while the title is shown.
            string result = Scenes.Shown("ActionResult") ? Scenes.Text("ActionResultText") : "...";
            string title = Scenes.Shown("ActionTitle") ? Scenes.Text("ActionTitle") + " (" + Scenes.Text("ActionTime") + "): " : "";
            output.WriteLine(title + result);
        }
        Say("Exhausted");
        Say("NotificationText");
        Say("FoundSomethingText");
        if (Scenes.Shown("Encounter")) output.WriteLine(Scenes.Text("EncounterDescription") + " " + Scenes.Text("EncounterLoses"));
        foreach (string text in new[] { "TrapTriggered", "HuntKilled", "HuntEscaped", "HuntWounded", "HuntFailed", "AnimalApproach", "SleepScreen", "WokeUp", "DayOne", "LoadingSave", "ErrorText", "QuitScreen", "SavingScreen" }) Say(text);
        if (Scenes.Shown("GameOver"))
        {
            output.WriteLine("GAME OVER");
            foreach (string reason in new[] { "ThirstReason", "ColdReason", "WoundReason" }) Say(reason);
        }
        Say("Victory");
        Say("VictoryResult");
        if (Scenes.Shown("TheEndButton")) output.WriteLine("[end]");

        string rain = Scenes.Get<MultipleRemaining>("Rain").HasOneOrMoreRemaining() ? " | Raining" : "";
        output.WriteLine("Location: " + Scenes.Text("LocationTitle") + " | " + Scenes.Text("TravelProgressText") + " | " + Scenes.Text("DaylightText") + rain);
        string[] stats = { "Hydration", "Energy", "Stamina", "BodyHeat", "MilesTraveled", "Campfire" };
        // Each stat is the raw remaining count of the counter with that name.
        output.WriteLine(string.Join(" | ", stats.Select(s => s + " " + Scenes.Get<MultipleRemaining>(s).GetRemainingCount())) + " | Load " + Scenes.Text("CarryingText"));
        Say("HoursToSpend");
        if (Scenes.Shown("Travel"))
        {
            foreach (string choice in new[] { "A", "B", "C" })
            {
                if (Scenes.Shown("Choice" + choice)) output.WriteLine("  [" + choice.ToLower() + "] " + Scenes.Text("Choice" + choice + "Title") + ", " + Scenes.Text("Choice" + choice + "Closer") + ", " + Scenes.Text("Choice" + choice + "Time"));
            }
        }
        if (Scenes.Shown("Inventory")) ShowInventory();
        if (Scenes.Shown("Crafting"))
        {
            CraftingRecipe[] recipes = Recipes();
            // A recipe counts as available while its "<title> available" object, made for every
            // recipe in Scenes, is active.
            for (int i = 0; i < recipes.Length; i++) output.WriteLine("  [recipe " + i + "] " + recipes[i].RecipeTitle + (Scenes.Shown(recipes[i].RecipeTitle + " available") ? "" : " (missing materials)"));
            if (Scenes.Shown("RecipePanel"))
            {
                foreach (string text in new[] { "RecipeTitle", "RecipeDescription", "RecipeTime", "RecipeRequires", "RecipeYouHave" }) Say(text, "  ");
                output.WriteLine(Scenes.Shown("CraftButton") ? "  [craft]" : "  Missing ingredients.");
            }
            Say("NoFallenTrees");
        }
        if (Scenes.Shown("Campsite"))
        {
            ShelterBuilder[] builders = Builders();
            for (int i = 0; i < builders.Length; i++)
            {
                // "built" takes precedence over a shown button. Otherwise a shown build button
                // prints the "build N" hint, and anything else prints "not possible yet".
                string state = builders[i].buildComponentCompletedGO.activeInHierarchy ? "built" : builders[i].buildButtonGO.activeInHierarchy ? "[build " + i + "]" : "not possible yet";
                output.WriteLine("  " + builders[i].name + ": " + state);
            }
            output.WriteLine("  " + Scenes.Text("CampfireText") + (Scenes.Shown("FeedFireButton") ? " [feed]" : ""));
        }
        if (Scenes.Shown("Traps"))
        {
            output.WriteLine("  Placed traps: " + Scenes.Text("ActiveTraps"));
            Craftable[] traps = TrapRecipes();
            for (int i = 0; i < traps.Length; i++) output.WriteLine("  [trap " + i + "] " + traps[i].GetRecipeTitle());
            foreach (string text in new[] { "TrapRecipeName", "TrapRecipeRequires", "TrapRecipeTime", "TrapRecipeYouHave" }) Say(text, "  ");
            if (Scenes.Shown("MakeTrapButton")) output.WriteLine("  [make]");
            Say("TrapResources", "  Needs: ");
        }
        if (Scenes.Shown("Hunting"))
        {
            Say("WeaponText", "  ");
            foreach (string track in new[] { "Hare tracks", "Deer tracks", "Bear tracks" })
            {
                if (Scenes.Get<MultipleRemaining>(track).HasOneOrMoreRemaining()) output.WriteLine("  " + track + " found");
            }
        }
        if (Scenes.Shown("HuntButton")) output.WriteLine("Tracks found: [hunt]");
    }

    static void ShowInventory()
    {
        Say("InventoryTitle");
        for (int i = 0; i < 4; i++)
        {
            // Slots are checked from 0 to 3 and printed only while shown, so a hidden slot is
            // skipped and the others keep their own numbers.
            if (Scenes.Shown("Slot" + i)) output.WriteLine("  [slot " + i + "] " + Scenes.Text("Slot" + i + "Name") + " " + Scenes.Text("Slot" + i + "Count"));
        }
        if (!Scenes.Shown("SelectedItemUI")) return;
        foreach (string text in new[] { "ItemName", "ItemDescription", "ItemRemaining", "ItemWeight", "ItemLabel" }) Say(text, "  ");
        // Maps button names back to the typed words: ThrowAway becomes "throw" and the others are
        // lowercased, so TakeApart becomes "takeapart".
        string buttons = string.Join(" ", new[] { "Eat", "Drink", "Cook", "TakeApart", "ThrowAway" }.Where(b => Scenes.Shown(b + "Button")).Select(b => "[" + (b == "ThrowAway" ? "throw" : b.ToLower()) + "]"));
        output.WriteLine("  " + buttons);
        if (Scenes.Text("TakeApartProduces") != string.Empty) output.WriteLine("  " + Scenes.Text("TakeApartProduces") + Scenes.Text("TakeApartItems"));
    }
}
