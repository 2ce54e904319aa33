using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows remaining fire time: "(无)" at zero or below, plain minutes under 60, else hours and
/// minutes.
/// </summary>
public class ShowCampfireHours : MonoBehaviour
{

    MultipleRemaining value;
    public Text currentValueText;


    // Use this for initialization
    void Start()
    {
        value = GetComponent<MultipleRemaining>();
    }

    // Update is called once per frame
    void Update()
    {
        int hours = 0;
        if (value.GetRemainingCount() <= 0)
        {
            currentValueText.text = "火：(无)";
        }
        else if (value.GetRemainingCount() < 60)
        {
            currentValueText.text = "火：" + (value.GetRemainingCount()) + " 分钟";
        }
        else
        {
            float remainingMinutes = value.GetRemainingCount();
            // Example: 135 minutes floor to 2 hours, and 135 % 60 leaves 15 minutes.
            float remainingHours = remainingMinutes / 60f; //60 mins per hour irl  - so remainingHours is in hours
                                        // mins always needed
            int mins = value.GetRemainingCount() % 60;

            hours = Mathf.FloorToInt(remainingHours);
            currentValueText.text = "Fire: " + hours.ToString() + " h " + mins + " 分钟";
        }
    }
}
