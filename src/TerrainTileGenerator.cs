using UnityEngine;
using UnityEngine.UI;

public class TerrainTileGenerator : MonoBehaviour {

	public Sprite[] image;

	// Use this for initialization
	void Start () {

		// Random.Range with int arguments excludes the maximum, so every sprite can be picked; an
		// empty array throws.
		Sprite s = image[Random.Range(0, image.Length)];

		Image i = gameObject.GetComponent<Image>();
		i.sprite = s;

	}

	// Update is called once per frame
	void Update () {
	
	}
}
