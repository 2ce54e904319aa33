/*
 * Performs one forage action at a location. Forage stops with a notification when the location has
 * nothing left. Otherwise, FindSomething decides how many items to find from the time of day,
 * light sources and a bonus item, and adds them through FindItem. It then builds a description,
 * spends one light charge at night and shows the result for 60 minutes of game time. Afterwards
 * the location's forage count drops by one and a configurable message is broadcast. The action
 * handler is found by tag in Start.
 */
using UnityEngine;
using HutongGames.PlayMaker;

public class ScavengeHandler : MonoBehaviour {

	GenericActionHandler genericActionHandler;
	public AudioClip scavengeAudioClip;

	public MultipleRemaining foragingAvailableInThisLocation;
	public MultipleRemaining[] foragingGetsYouItem;
	public MultipleRemaining wood;
	public MultipleRemaining energy;
	public MultipleRemaining stamina;

	public MultipleRemaining lightsourcesFlashLight;
	public MultipleRemaining lightsourcesTorch;
	public GameTimeTicks gametime;

	public string findsNothingAtNightText = "没有发现任何东西。在夜晚如果有光源会对搜寻工作有很大的帮助。";

	public string actionTitleText = "搜寻...";
	public string textWhenCannotScavengeAnyMore = "这个区域没有其他东西了。";


	public MultipleRemaining itemThatGivesScavengingBonus;

	public string bonusItemText = "拥有斧头对伐木有帮助。";

	public string eventToBroadCastWhenDoingThis = "DidForageAction";

	// Use this for initialization
	void Start () {
		genericActionHandler = GameObject.FindWithTag("GenericActionHandler").GetComponent<GenericActionHandler>();
	}
	
	bool HasLightSource() {
		if (lightsourcesFlashLight.HasOneOrMoreRemaining()) {
			return true;
		}

		if (lightsourcesTorch.HasOneOrMoreRemaining()) {
			return true;
		}

		return false;
	}

	void FindSomething() {
		string actionTitle = actionTitleText;
		string actionDescription = "发现 ";

		// Game time the action takes
		int gametimeInMinutes = 60;

		// 0 = nothing
		// 1 = 1 item
		// 2 = 2 items
		int amountOfItemsToFind = 0;

		// item 1
		MultipleRemaining item1 = null;

		// item 2
		MultipleRemaining item2 = null;

		// item 3
		MultipleRemaining item3 = null;

		// item 4
		MultipleRemaining item4 = null;

		// If its dawn or up
		if (gametime.IsDay()) {
			// With ints, Random.Range excludes the maximum, so this is always 1. Holding the bonus
			// item makes it 2.
			amountOfItemsToFind = Random.Range(1, 2);
			if (itemThatGivesScavengingBonus.HasOneOrMoreRemaining()) {
				amountOfItemsToFind++;
			}

		} else {
			amountOfItemsToFind = 0;
			// At night without light, the roll over 0 to 99 gives 0 or 1 item with even odds.
			if (Random.Range(0,100) < 50) {
				amountOfItemsToFind = 1;
			}

			// Light source? Increase scavenge ability
			if (HasLightSource()) {
				// A light source replaces that roll with 1 or 2 items, and the bonus item raises
				// it to 2 or 3.
				amountOfItemsToFind = Random.Range(1, 3);
				if (itemThatGivesScavengingBonus.HasOneOrMoreRemaining()) {
					amountOfItemsToFind++;
				}
			}
		}

		actionDescription = "没有发现任何东西";
		
		// The light-source hint replaces the default only when nothing was found at night and no
		// light is held.
		if (gametime.IsNight()) {
			if (amountOfItemsToFind == 0) {
				if (!HasLightSource()) {
					actionDescription = findsNothingAtNightText;
				}
			}
		}

		if (amountOfItemsToFind == 1) {
			item1 = FindItem();
			// Each count has its own sentence. FindItem is called once per item, so the same item
			// can be named more than once.
			actionDescription =  "发现 " + item1.gameObject.name.ToUpper() + ". ";

			// The reminder about light appears only in the one-item case.
			if (gametime.IsNight() && !HasLightSource()) {
				actionDescription += " 我应该在晚上找到一些光源。";
			}

		} else if (amountOfItemsToFind == 2) {
			
			item1 = FindItem();
			item2 = FindItem();

			actionDescription =  "发现 " + item1.gameObject.name.ToUpper() + " 和 " + item2.gameObject.name.ToUpper() + ". ";

		} else if (amountOfItemsToFind == 3) {

			item1 = FindItem();
			item2 = FindItem();
			item3 = FindItem();

			actionDescription =  "发现 " + item1.gameObject.name.ToUpper() + ", " + item2.gameObject.name.ToUpper() + " 和 " + item3.gameObject.name.ToUpper() + ". ";

		} else if (amountOfItemsToFind == 4) {
			
			item1 = FindItem();
			item2 = FindItem();
			item3 = FindItem();
			item4 = FindItem();
			
			actionDescription =  "发现 " + item1.gameObject.name.ToUpper() + ", " + item2.gameObject.name.ToUpper() + ", " + item3.gameObject.name.ToUpper() + " 和 " + item4.gameObject.name.ToUpper() + ". ";
			
		}

		// Did we find the bonus item?
		if (amountOfItemsToFind > 1 && itemThatGivesScavengingBonus.HasOneOrMoreRemaining()) {
			actionDescription = bonusItemText + actionDescription;
		}

		// Should we decrease the light source?
		if (gametime.IsNight()) {
			// The torch is spent first, and the flashlight only when no torch remains. At most one
			// charge is used per forage, and the text reports whether that source just ran out.
			if (lightsourcesTorch.HasOneOrMoreRemaining()) {
				lightsourcesTorch.ReduceRemainingCountByOne();
				
				if (lightsourcesTorch.HasNothingRemaining()) {
					actionDescription += "把桦树皮火把熄灭。";
				} else {
					actionDescription += "桦树皮做的火把在夜间很有用";
				}
			} else if (lightsourcesFlashLight.HasOneOrMoreRemaining()) {
				lightsourcesFlashLight.ReduceRemainingCountByOne();
				
				if (lightsourcesFlashLight.HasNothingRemaining()) {
					actionDescription += "手电筒电池耗尽。";
				} else {
					actionDescription += " 手电筒对夜间搜寻很有帮助。";
				}
			}
		}

		genericActionHandler.ShowActionUI(actionTitle, actionDescription, gametimeInMinutes, scavengeAudioClip);
	}

	public void Forage() {
		// Check if we can do the action
		if (foragingAvailableInThisLocation.HasNothingRemaining()) {
			genericActionHandler.ShowNotification(textWhenCannotScavengeAnyMore);
			return;
		}

		// Ok let us do the action
		FindSomething();

		// The decrement and broadcast happen only after a forage has actually run.
		foragingAvailableInThisLocation.ReduceRemainingCountByOne();
		Messenger.Broadcast(eventToBroadCastWhenDoingThis);
	}


	MultipleRemaining FindItem() {
		int itemLength = foragingGetsYouItem.Length;
		// Each entry has equal odds, since the index is drawn from 0 to Length - 1.
		MultipleRemaining itemToFind = foragingGetsYouItem[Random.Range(0, itemLength)];

		// If we got all of this item then give us wood
		if (itemToFind.ReachedMaxRemaining()) {
			wood.IncreaseRemainingCountByOne();
			return wood;
		}

		itemToFind.IncreaseRemainingCountByOne();

		return itemToFind;
	}


}
