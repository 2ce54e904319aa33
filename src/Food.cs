/*
 * Holds a food item's calorie value, its heating warmth and its raw/heated flags, and takes its
 * name from the game object's name; Consume and Heat have empty bodies.
 */
using UnityEngine;

public class Food : MonoBehaviour {

	public AudioClip consumeClip;
	public GameObject consumeActionButton;
	public GameObject heatActionButton;

	public int receiveCalories;
	
	public int increaseBodyTempWhenHeated;
	
	/// <summary>
	/// Both flags start true, so an item reports raw and heated at once unless the inspector
	/// changes them.
	/// </summary>
	public bool _isRaw = true;
	public bool _isHeated = true;
	
	public string GetName() {
		return gameObject.name;
	}
	
	public int GetCaloriesValue() {
		return receiveCalories;
	}
	
	public bool IsRaw() {
		return _isRaw;
	}
	
	public bool IsHeated() {
		return _isHeated;
	}
	
	public void Consume() {
		
	}
	
	public void Heat() {
		
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
