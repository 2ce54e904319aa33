/*
 * Holds a textToShow string and subscribes to LoadingNextScene only while enabled; the handler
 * does nothing when called.
 */
using UnityEngine;

public class ShowOnLoading : MonoBehaviour {
    public string textToShow = "Loading...";
    
    // Use this for initialization
    void Start () {
    
    }

    void OnEnable () {
        Messenger.AddListener("LoadingNextScene", OnLoadingNextScene);
    }

    void OnDisable () {
        Messenger.RemoveListener("LoadingNextScene", OnLoadingNextScene);
    }

    void OnLoadingNextScene () {
    }
}
