using UnityEngine;

/// <summary>
/// Players who already have a high score see one panel and first-time players see the other.
/// </summary>
public class ShowTurnOnAudioRecommendation : MonoBehaviour {

	public ScoreHandler scoreHandler;
	public GameObject showIfHasPlayedEarlierGO;
	public GameObject showIfWithoutScoreGO;

	// Use this for initialization
	void Start () {
		if(scoreHandler.HasHighscore()) {
			showIfHasPlayedEarlierGO.SetActive(true);
		} else {
			showIfWithoutScoreGO.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
