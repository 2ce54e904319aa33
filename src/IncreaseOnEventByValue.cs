using UnityEngine;

/// <summary>
/// Adds the value that the named event carries to the MultipleRemaining on this GameObject.
/// </summary>
public class IncreaseOnEventByValue : MonoBehaviour
{
/// <summary>
/// Read in OnEnable, like IncreaseOnEvent's event name.
/// </summary>
public string eventToListen = "AteSomething";
	private MultipleRemaining remaining;

	void Start () 
	{
	  remaining = gameObject.GetComponent<MultipleRemaining>(); //same gameobject has this component
	}
	
	void OnEnable()
	{
	  Messenger<int>.AddListener(eventToListen, OnSomethingHappened);
	}

	void OnDisable()
	{
	  Messenger<int>.RemoveListener(eventToListen, OnSomethingHappened);	
	}
	
	private void OnSomethingHappened(int value)
	{
    remaining.IncreaseRemainingCount(value);
	}
}
