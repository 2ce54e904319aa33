/*
 * On Start, a first launch is detected by the absence of the audio_recommendation_shown
 * PlayerPrefs key. If it is absent, the key is written and the audio recommendation shows. If it
 * is present, the loading object shows and nextLevelName loads at once.
 */
using UnityEngine;

public class ShowOnlyOnFirstTimePlaying : MonoBehaviour {

    public GameObject showAudioRecommendationGO;
    public GameObject loadingGO;

    public string nextLevelName = "survival";
	// Use this for initialization
	void Start () {

        if (PlayerPrefs.HasKey("audio_recommendation_shown")) {
            loadingGO.SetActive(true);
            Application.LoadLevel(nextLevelName);
        }
        else {
            PlayerPrefs.SetString("audio_recommendation_shown", "hmmmm_curious_are_we");
            showAudioRecommendationGO.SetActive(true);
        }
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
