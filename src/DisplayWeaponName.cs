/*
 * On the "EnterHuntingScreen" message, labels the hunt with the best weapon held. The default
 * text, wooden spear and rifle are checked in that order, each overwriting the last. A rifle
 * therefore wins over a spear, and the default text stays only when neither count is above zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayWeaponName : MonoBehaviour {

	public MultipleRemaining woodenSpear;
	public MultipleRemaining rifle;

	public Text weaponText;
	
	void OnEnable() {
		Messenger.AddListener("EnterHuntingScreen", OnEnteredHuntingScreen);
	}
	
	void OnDisable() {
		Messenger.RemoveListener("EnterHuntingScreen", OnEnteredHuntingScreen);
	}

	void OnEnteredHuntingScreen() {
		weaponText.text = "缺少武器打猎";
		if (woodenSpear.HasOneOrMoreRemaining()) {
			weaponText.text = "拿着木矛打猎";
		}

		if (rifle.HasOneOrMoreRemaining()) {
			weaponText.text = "拿着步枪打猎";
		}
	}
}
