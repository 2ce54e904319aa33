/*
 * Empty component whose Start and Update do nothing.
 */
using UnityEngine;

public class AchievementHandler : MonoBehaviour {
	void Start () {
	}
	
	void Update () {
	
	}
}
