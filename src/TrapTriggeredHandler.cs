/*
 * Shows showGO on each "TrapWasTriggered" event and hides it again on "StartedWalking", so it
 * stays visible only between the two events.
 */
using UnityEngine;

public class TrapTriggeredHandler : MonoBehaviour 
{
public GameObject showGO;

	void OnEnable()
	{
	  Messenger.AddListener("TrapWasTriggered", OnTrapWasTriggered);
	  Messenger.AddListener("StartedWalking", OnStartedWalking);
	}

	void OnDisable()
	{
	  Messenger.RemoveListener("TrapWasTriggered", OnTrapWasTriggered);	
	  Messenger.RemoveListener("StartedWalking", OnStartedWalking);	
	}
	
	private void OnTrapWasTriggered()
	{
	  showGO.SetActive(true);
	}
	
	private void OnStartedWalking()
	{
	  showGO.SetActive(false);//hide again
	}
}
