/*
 * Every frame, writes the assigned counter into the Text on this object as prefix, count and
 * postfix. A count of exactly 1 uses the singular postfix; 0 and 2 use postfixText.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowMultipleRemaining : MonoBehaviour
{

	public MultipleRemaining remaining;

	Text counter;

	public string prefixText = string.Empty;
	public string postfixText = string.Empty;
	public string postfixTextSingular = string.Empty;

	// Use this for initialization
	void Start()
	{
		counter = GetComponent<Text>();
		

	}

	// Update is called once per frame
	void Update()
	{
		string postfix = postfixText;

		if (remaining.GetRemainingCount() == 1)
		{
			postfix = postfixTextSingular;
		}

		counter.text = prefixText + remaining.GetRemainingCount().ToString() + postfix;
	}
}
