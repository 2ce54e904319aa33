/*
 * Row view for one gear item: SetGameObject stores the source object, and the setters fill the
 * name and carry-space Text fields, so SetTakesSpace(3) shows "3 x".
 */
using UnityEngine;
using UnityEngine.UI;

public class GearUI : MonoBehaviour {

	public GameObject sourceGO;

	public Text gearName;
	public Text gearCarrySpaceNeeded;

	public void SetGameObject (GameObject go) {
		sourceGO = go;
	}

	public void SetTakesSpace (int units) {
		gearCarrySpaceNeeded.text = units + " x";
	}

	public void SetGearName (string tex) {
		gearName.text = tex;
	}

	public void ActionOne () {
		
		
	}

	public void ActionTwo () {
		
	}

	public void ActionThree () {

	}
}
