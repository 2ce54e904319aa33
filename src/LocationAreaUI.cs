/*
 * Fills a location card from a LocationArea: its title, four bonus icons, the miles gained toward
 * safety and the travel-time range. It keeps the area so that GetLocationArea can hand it back
 * later.
 */
using UnityEngine;
using UnityEngine.UI;
using HutongGames.PlayMaker;

public class LocationAreaUI : MonoBehaviour {

	public LocationArea locationArea;
	public Text title;
	
	public GameObject bonusIconForage;
	public GameObject bonusIconTraps;
	public GameObject bonusIconHunt;
	public GameObject bonusIconFish;

	public Text extraResources;

	public Text closerToSafety;
	public Text travelTime;

	public void PopulateUI(LocationArea area) {
		locationArea = area;
		title.text = area.GetTitle();

		bonusIconForage.SetActive(area.HasForageBonus());
		bonusIconTraps.SetActive(area.HasTrapsBonus());
		bonusIconHunt.SetActive(area.HasHuntBonus());
		bonusIconFish.SetActive(area.HasFishBonus());

		// This shows the stored closerToSafetyCurrent, so GenerateCloserToSafety must run on the
		// area first if a freshly rolled value should appear.
		closerToSafety.text = "距离安全地带：" + area.GetCloserToSafety()+ " 英里";
		// The range is read straight from the min and max fields, while GetTravelTime rolls the
		// actual value later.
		travelTime.text = "消耗时间：" + area.travelTimeMin + "-" + area.travelTimeMax + " 小时";
	}

	public LocationArea GetLocationArea() {
		return locationArea;
	}


}
