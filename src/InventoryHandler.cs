/*
 * Every frame while doStuff is true, lays out the transforms array as a two-column grid of
 * anchored positions.
 */
using UnityEngine;

public class InventoryHandler : MonoBehaviour {

	public RectTransform[] transforms;
	public Transform gearTransform;

	public bool doStuff = true;

	// Use this for initialization
	void Start () {
	
	}

	void Update(){
		if (doStuff) {
			int newX = -300;
			int newY = -300;

			int tempCount = 0;
			foreach (RectTransform item in transforms) {

				// Columns sit at x -300 and 100, and rows start at y -300 and step down by 500.
				// For example, the third item lands at (-300, -800) and the fifth at (-300,
				// -1300).
				if (tempCount == 2) {
					tempCount = 0;

					newY -= 500;
					newX = -300;
				}

				tempCount++;
				item.anchoredPosition = new Vector2(newX, newY);

				newX += 400;
			}
		}
	}
}
