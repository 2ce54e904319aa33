using UnityEngine;

/// <summary>
/// Both methods are empty, so attaching this component has no effect.
/// </summary>
public class LoadLevelHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
