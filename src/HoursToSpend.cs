/*
 * Keeps an hour count between hoursMin and hoursMax and writes it to the Text on the same object.
 * Start sets the count to 1, whatever hoursMin is.
 */
using UnityEngine;
using UnityEngine.UI;

public class HoursToSpend : MonoBehaviour {

	public int hoursMin = 1;
	public int hoursMax = 12;
	public int hoursToSpend;

	private Text hourstext;

	// Use this for initialization
	void Start () {
		hourstext = gameObject.GetComponent<Text>();
		hoursToSpend = 1;
		updateHoursText();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void updateHoursText() {
		// One hour gets its own singular wording.
		if(hoursToSpend == 1) {
			hourstext.text = "Spend 1 hour";
		} else {
			hourstext.text = "Spend " + hoursToSpend.ToString() + " 小时";
		}
	}

	public void increaseHoursToSpend(int value) {
		// 10 plus 5 gives 15, which is clamped to 12 with the default maximum.
		hoursToSpend += value;
		if(hoursToSpend>hoursMax){
			hoursToSpend = hoursMax;
		}
		updateHoursText();
	}

	public void decreaseHoursToSpend(int value) {
		hoursToSpend -= value;
		if(hoursToSpend<hoursMin){
			hoursToSpend = hoursMin;
		}
		updateHoursText();

	}
}
