/*
 * Sets the Animator's MaxVolume flag, leaving the fade itself to the animator's transitions.
 */
using UnityEngine;

public class VolumeToValue : MonoBehaviour {

	Animator animator;

	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
	}

	public void FadeToMaxVolume() {
		animator.SetBool("MaxVolume", true);
	}
}
