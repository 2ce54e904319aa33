using UnityEngine;

/// <summary>
/// Drives the save flag for one scenario slot and sends the broadcasts that make other components
/// save or load their own values.
/// </summary>
public class SaveLoadGameHandler : MonoBehaviour
{
	public bool autoSaveIsEnabled = true;
	public float secondsBetweenAutoSaves = 30f;
  public int scenarioSaveSlot;
  public float nextAutoSaveTime;

  private bool testFirstFrameCompleted;
  private bool gameHasEnded;

	void OnEnable()
	{
	  Messenger.AddListener("QuittingBackToMainMenu", OnQuittingBackToMainMenu);
	}

	void OnDisable()
	{
	  Messenger.RemoveListener("QuittingBackToMainMenu", OnQuittingBackToMainMenu);	
	}

	private void OnQuittingBackToMainMenu()
	{
    SaveGame();
	}
	
	void Start()
	{
	  // The first autosave comes one full interval after the scene starts, never on the first
	  // frame.
	  nextAutoSaveTime = Time.time + secondsBetweenAutoSaves;
	
    // Every key is prefixed with the slot number, so slot 0 would not be unique to one scenario.
    if(scenarioSaveSlot == 0)
	  {
      Debug.LogError("Scenario save slot cannot be 0. Each scenario must have unique number. That's where all the data is stored. For example the first forest scenario uses number one: 1");
	  }

    if(SaveGameExists())
	  {
    }	
	}

	void LateUpdate()
	{
    // Load or new-game runs once, in the first LateUpdate, so that every listener has enabled and
    // subscribed by the time the broadcast goes out.
    if(!testFirstFrameCompleted)
	  {
	    testFirstFrameCompleted = true;

      if(SaveGameExists())
      {
        LoadGame();
      }
      else
      {
        StartNewGame();
      }
	  }
	}

	void StartNewGame()
	{
	  Messenger.Broadcast("StartedNewGame");
	}

	/// <summary>
	/// A missing key and any stored value other than 1 both count as no save.
	/// </summary>
	public bool SaveGameExists()
	{
	  string key = "scenario_" + scenarioSaveSlot + "_savegameexists";
	  if(!PlayerPrefs.HasKey(key))
	  {
	    return false;
    }
	
	  int savegameexists = PlayerPrefs.GetInt(key);
	  if(savegameexists == 1)
	  {
	    return true;
    }
	
	  return false;
	}	
	
	/// <summary>
	/// Stops autosave and clears only this slot's flag, so the next scene load starts a new game
	/// while high scores under other keys stay.
	/// </summary>
	public void GameEnded()
	{
	  autoSaveIsEnabled = false;
	  gameHasEnded = true;
	
	  string key = "scenario_" + scenarioSaveSlot + "_savegameexists";
	  int savegameexists = 0;//unset, game has ended
	  PlayerPrefs.SetInt(key, savegameexists);

    //don't delete all keys: some keys are outside of the scenario-specific slot
	}
	
	public void SaveWhenGoingToQuitScreen()
	{
	  SaveGame();
	}
	
	void Update() 
	{
	  if(!autoSaveIsEnabled)
	  {
	    return;
	  }
	  
	  if(Time.time > nextAutoSaveTime)
	  {
	    // Adding the interval to the last due time keeps saves on a fixed schedule; a long frame
	    // fires only one save and the schedule then catches up.
	    nextAutoSaveTime += secondsBetweenAutoSaves;
	    SaveGame();
	  }
	}
	
	/// <summary>
	/// The flag is written after the broadcast, so listeners have stored their values before the
	/// slot is marked as holding a save. Once the game has ended nothing is saved again.
	/// </summary>
	private void SaveGame()
	{
	  if(gameHasEnded)
	  {
	    return;
	  }

	  string saveExists = "scenario_" + scenarioSaveSlot + "_savegameexists";
	  int value = 1; //game has started
	
	  //just broadcast another event to save everything from remaining variables to disk
	  Messenger<int>.Broadcast("SaveGame", scenarioSaveSlot);
	
	  PlayerPrefs.SetInt(saveExists, value);
	}

	private void LoadGame()
	{
	  //just broadcast another event to load everything from disk into remaining variables
	  Messenger<int>.Broadcast("LoadGame", scenarioSaveSlot);
	}	
}
