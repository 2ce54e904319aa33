/*
 * Rewrites this object's Text every frame with a hypothermia death message built from the current
 * days-survived and miles-traveled counts; Start logs an error if milesTraveled is not set.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerishedByHypothermia : MonoBehaviour
{
    Text text;
    public MultipleRemaining daysSurvived;
    public MultipleRemaining milesTraveled;

	void Start ()
	{
        text = gameObject.GetComponent<Text>();
	    if (milesTraveled == null)
	    {
            Debug.LogError("auch");
	    }
	}
	
	void Update ()
	{
        int numberOfDays = daysSurvived.GetRemainingCount();
        int numberOfMiles = milesTraveled.GetRemainingCount();

        text.text = "经过 " + numberOfDays.ToString() + " 天行走" + numberOfMiles.ToString() + "英里，严寒让你的身体关机了，按下开机键再来吧。";
	}
}
