/*
 * On Start, replaces the Text on the same GameObject with a translation looked up in hashtables
 * that InitTranslations builds and indexes by language constant.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TranslateText : MonoBehaviour {

	Hashtable[] translations;

	const int ru_RU = 1;
	const int en_EN = 0;

	void Start() {
		InitTranslations();
		Text text = GetComponent<Text>();
		string textAsString = text.text;

		text.text = GetTranslation(textAsString);
	}

	string GetTranslation(string keyToTranslate) {
		// The language is fixed to en_EN, so the other table is built but not read here. For
		// example, "scavenge" becomes "Scavenge".
		int key = en_EN;
		if (translations[key].ContainsKey(keyToTranslate)) {
			return translations[key][keyToTranslate].ToString();
		}

		// Text with no entry is returned unchanged. This includes keys that differ only in letter
		// case, because the Hashtable compares keys case-sensitively by default.
		return keyToTranslate;
	}

	void InitTranslations() {
		// A size of 2 covers indices 0 and 1, which are the values of the two language constants.
		translations = new Hashtable[2];

		// English
		int key = en_EN;
		translations[key] = new Hashtable();
		translations[key].Add("scavenge", "Scavenge");

		// Russian
		key = ru_RU;
		translations[key] = new Hashtable();
		translations[key].Add("scavenge", "ваших тестеров");
	}
}
