/*
 * Holds an achievement's icons, title, description, ID and the message name it listens for; Start
 * logs an error if the ID keeps its default.
 */
using UnityEngine;

public class Achievement : MonoBehaviour{

	public Sprite lockedIcon;
	public Sprite unlockedIcon;
	public string unlockEventToListen = "unlockEventName";
	public string achievementId = "unique_achievement_id";
	public string achievementTitle = "Unique Achievement Title eg Bear Master";
	public string achievementDescription = "Survived a bear attack";

	void Start() {
		if (achievementId == "unique_achievement_id") {
			Debug.LogError ("make sure achievement has an unique ID");
		}
	}
}
