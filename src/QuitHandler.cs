using UnityEngine;

/// <summary>
/// Only QuitGame does anything; the Escape check is empty.
/// </summary>
public class QuitHandler : MonoBehaviour {
    
    // Use this for initialization
    void Start () {
    }
    
    // Update is called once per frame
    void Update () {
        if (Input.GetKeyDown(KeyCode.Escape)) {
        }
    }
    
    public void QuitGame () {
        Application.Quit();
    }
}
