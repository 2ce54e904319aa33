/*
 * Adds one to the MultipleRemaining counter on the same GameObject whenever the event named in
 * eventToListen is broadcast.
 */
using UnityEngine;

public class IncreaseOnEvent : MonoBehaviour
{
public string eventToListen = "DidForageAction";
	private MultipleRemaining remaining;

	// Use this for initialization
	void Start () 
	{
	  remaining = gameObject.GetComponent<MultipleRemaining>(); //same gameobject has this component
	}
	
	void OnEnable()
	{
	  // The name is read here and again in OnDisable, so it must not change while enabled or the
	  // removal names another event.
	  Messenger.AddListener(eventToListen, OnSomethingHappened);
	}

	void OnDisable()
	{
	  Messenger.RemoveListener(eventToListen, OnSomethingHappened);	
	}
	
	private void OnSomethingHappened()
	{
    remaining.IncreaseRemainingCountByOne();
	}
}
