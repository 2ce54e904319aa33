/*
 * Logs an error with its GameObject's name when Start runs.
 */
using UnityEngine;

public class CheckIfTrapMakingIsPossible : MonoBehaviour {

    void Start () {
        Debug.LogError("not needed no more: " + gameObject.name);
    }
}
