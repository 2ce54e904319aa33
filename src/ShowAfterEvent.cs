/*
 * Activates gameObjectToShow when the event named in eventName is broadcast; nothing here hides it
 * again.
 */
using UnityEngine;

public class ShowAfterEvent : MonoBehaviour 
{
public GameObject gameObjectToShow;
public string eventName = "writeEventNameHere";

	// Use this for initialization
	void Start () 
	{
	  // This placeholder default means no event name was set in the Inspector.
	  if(eventName == "writeEventNameHere")
	  {
	    Debug.LogError("bad event name in gameobject: " + gameObject.name);
	  }
	}
	
	void OnEnable()
	{
	  Messenger.AddListener(eventName, OnEventOccurs);
	
	}

	void OnDisable()
	{
	  Messenger.RemoveListener(eventName, OnEventOccurs);
	}
		
	private void OnEventOccurs()
	{
	  gameObjectToShow.SetActive(true);
	}
}
