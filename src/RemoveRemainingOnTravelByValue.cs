/*
 * Lowers the MultipleRemaining counter on the same GameObject by removeBy each time
 * "TraveledToNextLocation" is broadcast.
 */
using UnityEngine;

public class RemoveRemainingOnTravelByValue : MonoBehaviour
{
/// <summary>
/// Left at the default 0, each travel removes nothing.
/// </summary>
public int removeBy; //client requests specific values

	private MultipleRemaining remaining;

	// Use this for initialization
	void Start () 
	{
	  remaining = gameObject.GetComponent<MultipleRemaining>();
	}

	void OnEnable()
	{
	  Messenger.AddListener("TraveledToNextLocation", OnTraveledToNextLocation);
	}

	void OnDisable()
	{
	  Messenger.RemoveListener("TraveledToNextLocation", OnTraveledToNextLocation);	
	}
	
	private void OnTraveledToNextLocation()
	{
	  remaining.ReduceRemainingCountBy(removeBy);
	}
}
