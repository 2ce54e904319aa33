/*
 * Adds one to a configured track counter when asked and exposes that counter to callers.
 */
using UnityEngine;

public class ProduceAnimalTrack : MonoBehaviour
{
    public MultipleRemaining trackToProduce;

    public void GenerateAnimalTrack()
    {
        trackToProduce.IncreaseRemainingCountByOne();
    }

    public MultipleRemaining GetAnimalTrack()
    {
        return trackToProduce;
    }
}
