/*
 * Shows the start-new-game object after 2.5 seconds. From then on any left mouse click, wherever
 * it lands, loads the intro scene; clicks before the delay are ignored.
 */
using UnityEngine;
using System.Collections;

public class ShowClickToStartNew : MonoBehaviour {

    public GameObject clickToStartNewGameGO;
    float allowMouseClickTime;

    // Use this for initialization
    void Start () {
        allowMouseClickTime = Time.time + 2.5f;
        StartCoroutine("ShowClickToStartNewButton");
    }

    // Update is called once per frame
    void Update () {
        if (Input.GetMouseButtonDown(0) && Time.time > allowMouseClickTime) {
            Application.LoadLevel("intro");
        }
    }

    IEnumerator ShowClickToStartNewButton () {
        yield return new WaitForSeconds (2.5f);
        clickToStartNewGameGO.SetActive(true);
    }
}
