/*
 * Reacts to the "AnimalIsApproaching" message by passing it to the AnimalCombat component on a
 * child of FoundAnimalTracks. The listener is registered only while this component is enabled.
 */
using UnityEngine;

public class AnimalApproaches : MonoBehaviour {


	public Transform FoundAnimalTracks;

	void OnEnable() {
		Messenger.AddListener("AnimalIsApproaching", OnAnimalIsApproaching);
	}

	void OnDisable() {
		Messenger.RemoveListener("AnimalIsApproaching", OnAnimalIsApproaching);
	}

	// Use this for initialization
	void Start () {
	
	}

	void OnAnimalIsApproaching() {
		// The return inside the loop means only the first child is logged and handled. With no
		// children, nothing happens.
		foreach (Transform thing in FoundAnimalTracks) {
			Debug.Log("ANIMAL APPROEACHESS:" + thing.gameObject.name);
				AnimalCombat animalc = thing.GetComponent<AnimalCombat>();
				animalc.HandleAnimalApproaches();
			return;
		 }
	}
}
