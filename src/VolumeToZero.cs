/*
 * Clears the Animator's MaxVolume flag when asked to, or when LoadingNextScene is broadcast. It
 * listens for that message only while enabled.
 */
using UnityEngine;

public class VolumeToZero : MonoBehaviour {

	Animator animator;

	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
	}

	void OnEnable () {
		Messenger.AddListener("LoadingNextScene", OnLoadingNextScene);
	}

	void OnDisable () {
		Messenger.RemoveListener("LoadingNextScene", OnLoadingNextScene);
	}

	public void FadeVolumeToZero() {
		animator.SetBool("MaxVolume", false);
	}

	void OnLoadingNextScene() {
		animator.SetBool("MaxVolume", false);
	}

}
