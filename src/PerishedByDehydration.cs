/*
 * Rewrites this object's Text every frame with a dehydration death message built from the current
 * days-survived and miles-traveled counts.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerishedByDehydration : MonoBehaviour
{
    Text text;
    public MultipleRemaining daysSurvived;
    public MultipleRemaining milesTraveled;

	void Start ()
	{
        text = gameObject.GetComponent<Text>();
	}
	
	void Update ()
	{
        int numberOfDays = daysSurvived.GetRemainingCount();
        int numberOfMiles = milesTraveled.GetRemainingCount();

        text.text = "经过 " + numberOfDays.ToString() + " 天行走" + numberOfMiles.ToString() + " 英里之后，极度的干渴结束了你的生命。";
	}
}
