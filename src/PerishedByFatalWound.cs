/*
 * Rewrites this object's Text every frame with a fatal-wound death message built from the current
 * days-survived and miles-traveled counts.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerishedByFatalWound : MonoBehaviour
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

        text.text = "经过 " + numberOfDays.ToString() + " 天行走" + numberOfMiles.ToString() + "英里，致命伤害导致你的旅程的结束。";
	}
}
