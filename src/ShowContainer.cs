/*
 * Every frame, shows one of two objects depending on whether the assigned counter has anything
 * left. Either object may be left unassigned; the null checks skip it.
 */
using UnityEngine;

public class ShowContainer : MonoBehaviour
{
	public MultipleRemaining remaining;
	public GameObject showContainerWhenSomethingRemaining;
	public GameObject showContainerWhenNothingRemaining;
	
	void Start()
	{

	}
	
	void Update()
	{
		if (remaining.HasOneOrMoreRemaining())
		{
			if (showContainerWhenSomethingRemaining != null)
				showContainerWhenSomethingRemaining.SetActive(true);

			if (showContainerWhenNothingRemaining != null)
				showContainerWhenNothingRemaining.SetActive(false);
		}
		else
		{
			if (showContainerWhenSomethingRemaining != null)
			showContainerWhenSomethingRemaining.SetActive(false);
			
			if (showContainerWhenNothingRemaining != null)
			showContainerWhenNothingRemaining.SetActive(true);
		}
	}
}
