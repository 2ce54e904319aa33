using UnityEngine;
using UnityEngine.UI;

public class ShowPlayTime : MonoBehaviour
{
public string prefix = "PLAYTIME: ";
public Text playtimeText;

private MultipleRemaining remaining;

	// Use this for initialization
	void Start () 
	{
	  remaining = gameObject.GetComponent<MultipleRemaining>(); //same gameobject has this component
	}

	// Update is called once per frame
	void Update () 
	{
	  int seconds = remaining.GetRemainingCount();
	  // Rounds to the nearest minute. Example: 89 seconds gives 1 minute, 90 gives 2.
	  int minutes = Mathf.RoundToInt(seconds/60f);
	  
	  playtimeText.text = prefix + " " + minutes + " 分钟";
	}
}
