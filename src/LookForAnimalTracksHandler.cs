/*
 * Runs one animal-tracking search. FindTracks shows a notice once this location's attempts are
 * used up; otherwise it calls Try and spends one attempt. Try refuses at night. If not, it rolls
 * for an animal track, which turns on the hunting object, and if that roll fails it rolls for a
 * game trail. GenerateRandomTrack chooses which animal's track is produced.
 */
using System;
using UnityEngine;

public class LookForAnimalTracksHandler : MonoBehaviour
{
    GenericActionHandler genericActionHandler;
    public AudioClip trackingAudioClip;
    public MultipleRemaining trackingAttemptsAvailableInThisLocation;

    public GameObject huntingIsOnGO;
    public MultipleRemaining gameTrail;

    public int chancesOfFindingGameTrail = 10;
    public int chancesOfFindingAnimalTrack = 20;

    public ProduceAnimalTrack defaultTrackToGenerateIfNoOtherMatch;
    public MultipleRemaining[] animalsInTheArea;

    public GameTimeTicks gametime;

	void Start ()
	{
	    genericActionHandler = GameObject.FindWithTag("GenericActionHandler").GetComponent<GenericActionHandler>();
	}

	void Try ()
	{
	    if (gametime.IsNight())
	    {
	        genericActionHandler.ShowActionUI("光线太暗无法发现任何踪迹", "在夜晚无法进行搜寻工作。", 0, trackingAudioClip);
	        return;
	    }
        // The track roll comes first; the trail gets a fresh roll only after it fails, so with 20
        // and 10 the trail chance is 0.8 × 0.1 = 8%, and only while no trail exists yet.
        if (UnityEngine.Random.Range(0, 100) < chancesOfFindingAnimalTrack)
        {
            //found animal track
            genericActionHandler.ShowActionUI("寻找动物的踪迹...", "那里好像有什么东西...", 60, trackingAudioClip);
            GenerateRandomTrack();
            Messenger.Broadcast("FoundAnimalTracksBySearchingForThem");
            huntingIsOnGO.SetActive(true);
        }
        else if (UnityEngine.Random.Range(0, 100) < chancesOfFindingGameTrail && gameTrail.HasNothingRemaining())
        {
            //found game trail
            gameTrail.IncreaseRemainingCountByOne();
            genericActionHandler.ShowActionUI("寻找动物的踪迹...", "发现绳套。我可以在这里设置一个陷阱。", 60, trackingAudioClip);
        }
        else
        {
            genericActionHandler.ShowActionUI("寻找动物的踪迹...", "没有发现任何东西。", 60, trackingAudioClip);
        }
	}

    void GenerateRandomTrack()
    {
        // Walks the animals in order and gives each one present a 50% chance, so earlier entries
        // are picked more often; if none is picked, the default track is produced.
        foreach (MultipleRemaining animal in animalsInTheArea)
        {
            //variety
            if (animal.HasOneOrMoreRemaining() && UnityEngine.Random.Range(0, 100) < 50)
            {
                ProduceAnimalTrack produceAnimalTrack = animal.gameObject.GetComponent<ProduceAnimalTrack>();
                produceAnimalTrack.GenerateAnimalTrack();

                return;
            }
        }

        defaultTrackToGenerateIfNoOtherMatch.GenerateAnimalTrack();
    }

	public void FindTracks ()
	{
	    if (trackingAttemptsAvailableInThisLocation.HasNothingRemaining())
	    {
            genericActionHandler.ShowNotification("没有发现任何东西。我想这里没有动物出没。");

            return;
	    }

	    // An attempt is spent even when Try stops at night.
	    Try();

        trackingAttemptsAvailableInThisLocation.ReduceRemainingCountByOne();
	}
}
