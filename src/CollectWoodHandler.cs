/*
 * Runs one wood-gathering search. CollectWood calls FindSomething, which picks how many items to
 * find from the time of day, any light source and a bonus item. It adds each item through
 * FindItem, builds the result text, spends one night light charge and shows the outcome through
 * the GenericActionHandler looked up by tag in Start. Afterwards it broadcasts the configured
 * event and "CompletedHeavyWork". Start must have run before CollectWood, since the handler
 * reference is only set there.
 */
using System;
using UnityEngine;

public class CollectWoodHandler : MonoBehaviour
{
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

    public MultipleRemaining itemThatGivesScavengingBonus;

    public string findsNothingAtNightText = "没有发现任何东西。我应该找到一些光源。";

    public string actionTitleText = "收集木材...";

    public string bonusItemText = "斧头能帮助收集木材。";

    public string eventToBroadCastWhenDoingThis = "CollectWoodActionHappened";

    void Start ()
	{
        genericActionHandler = GameObject.FindWithTag("GenericActionHandler").GetComponent<GenericActionHandler>();
	}

    /// <summary>
    /// True when either the flashlight or the torch count is at least one; either one is enough.
    /// </summary>
    bool HasLightSource()
    {
        if (lightsourcesFlashLight.HasOneOrMoreRemaining())
            return true;

        if (lightsourcesTorch.HasOneOrMoreRemaining())
            return true;

        return false;
    }

    void FindSomething()
    {
        string actionTitle = actionTitleText;
        string actionResultText = "发现 ";
        // Every search reports 60 minutes to the action UI, whatever is found.
        int minutes = 60;

        int amountOfItemsToFind = 0;

        MultipleRemaining foundAItem = null;
        MultipleRemaining foundBItem = null;
        MultipleRemaining foundCItem = null;
        MultipleRemaining foundDItem = null;

        // By day Random.Range(2, 4) yields 2 or 3, because the integer upper bound is exclusive;
        // holding the bonus item adds one, giving 3 or 4.
        if (gametime.IsDay())
        {
            //find something during day
            amountOfItemsToFind = UnityEngine.Random.Range(2, 4);

            if (itemThatGivesScavengingBonus.HasOneOrMoreRemaining())
            {
                //we have the extra find whatever bonus
                amountOfItemsToFind++;
            }
        }
        else
        {
            //night time
            amountOfItemsToFind = 0;

            // Without light the night gives a 50% chance of one item, since values 0..49 of 0..99
            // pass.
            if (UnityEngine.Random.Range(0, 100) < 50)
            {
                amountOfItemsToFind = 1;
            }

            // A light source replaces the coin flip: Range(1, 3) gives 1 or 2, plus one with the
            // bonus item, so at most 3 at night.
            if (HasLightSource())
            {
                amountOfItemsToFind = UnityEngine.Random.Range(1, 3);

                if (itemThatGivesScavengingBonus.HasOneOrMoreRemaining())
                {
                    amountOfItemsToFind++;
                }
            }
        }

        //default
        actionResultText = "什么都没有发现";

        // The night text only appears when nothing was found and there is no light; with a light
        // the count is at least 1.
        if (gametime.IsNight() && amountOfItemsToFind == 0 && !HasLightSource())
        {
            actionResultText = findsNothingAtNightText;
        }

        // Counts 1 to 4 produce text.
        if (amountOfItemsToFind == 1)
        {
            foundAItem = FindItem();
            // Names come from the found object's GameObject name in upper case; FindItem can
            // return wood, so the same name may repeat.
            actionResultText = "发现 " + foundAItem.gameObject.name.ToUpper() + ". ";

            // The extra line is added only when the single item came from the dark-night coin
            // flip.
            if (gametime.IsNight() && !HasLightSource())
            {
                actionResultText += "我确定可以在夜间使用的光源。";
            }
        }
        else if (amountOfItemsToFind == 2)
        {
            foundAItem = FindItem();
            foundBItem = FindItem();

            actionResultText = "发现 " + foundAItem.gameObject.name.ToUpper() + " 和 " + foundBItem.gameObject.name.ToUpper() + ". ";
        }
        else if (amountOfItemsToFind == 3)
        {
            foundAItem = FindItem();
            foundBItem = FindItem();
            foundCItem = FindItem();

            actionResultText = "发现 " + foundAItem.gameObject.name.ToUpper() + ", " + foundBItem.gameObject.name.ToUpper() + " 和 " + foundCItem.gameObject.name.ToUpper() + ". ";
        }
        else if (amountOfItemsToFind == 4)
        {
            foundAItem = FindItem();
            foundBItem = FindItem();
            foundCItem = FindItem();
            foundDItem = FindItem();

            actionResultText = "发现 " + foundAItem.gameObject.name.ToUpper() + ", " + foundBItem.gameObject.name.ToUpper() + ", " + foundCItem.gameObject.name.ToUpper() + " 和 " + foundDItem.gameObject.name.ToUpper() + ". ";
        }

        // The bonus line is put in front only when more than one item was found and the bonus item
        // is still held.
        if (amountOfItemsToFind > 1 && itemThatGivesScavengingBonus.HasOneOrMoreRemaining())
        {
            actionResultText = bonusItemText + actionResultText;
        }

        // Torch is used before flashlight, and one charge is spent on every search at night, even
        // with no find.
        if (gametime.IsNight())
        {
            if (lightsourcesTorch.HasOneOrMoreRemaining())
            {
                lightsourcesTorch.ReduceRemainingCountByOne();

                // The burn-out line is added only on the search that spends the last charge.
                if (lightsourcesTorch.HasNothingRemaining())
                {
                    actionResultText += "把桦树皮火把熄灭。";
                }
            }
            else if (lightsourcesFlashLight.HasOneOrMoreRemaining())
            {
                lightsourcesFlashLight.ReduceRemainingCountByOne();

                if (lightsourcesFlashLight.HasNothingRemaining())
                {
                    actionResultText += "手电筒电池耗尽。";
                }
            }
        }

        genericActionHandler.ShowActionUI(actionTitle, actionResultText, minutes, scavengeAudioClip);
    }

    public void CollectWood()
    {
        FindSomething();

        // Broadcast after the search, so listeners see the counts already raised by FindItem.
        Messenger.Broadcast(eventToBroadCastWhenDoingThis);

        Messenger.Broadcast("CompletedHeavyWork");


    }

    /// <summary>
    /// Picks a random entry of foragingGetsYouItem, since Range(0, Length) never reaches Length; if
    /// that entry is at its maximum, one wood is added and returned instead, so a full stock turns
    /// into wood. The array needs at least one entry.
    /// </summary>
    MultipleRemaining FindItem()
    {
        int totalItemsForagedByAxeInThisLocation = foragingGetsYouItem.Length;
        MultipleRemaining item = foragingGetsYouItem[UnityEngine.Random.Range(0, totalItemsForagedByAxeInThisLocation)];

        if (item.ReachedMaxRemaining())
        {
            wood.IncreaseRemainingCountByOne();
            return wood;
        }

        item.IncreaseRemainingCountByOne();
        return item;
    }
}
