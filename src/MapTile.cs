/*
 * Lists the terrains that may follow this tile and picks one at random. Types flagged for removal
 * are skipped, and defaultNextTerrain is used when picking fails.
 */
using UnityEngine;

public class MapTile : MonoBehaviour {

	public string terrainType;

	public GameObject[] possibleNextTerrain;
	public GameObject defaultNextTerrain;

	public bool removeMountains;
	public bool removeLakes;

	// Use this for initialization
	void Start () {
		
	}

	public void RemoveMountains() {
		removeMountains = true;
	}

	public void RemoveLakes() {
		removeLakes = true;
	}

	public GameObject getNextTerrain() {
		// Three random attempts: with removeLakes set, if all three picks are lakes, the default
		// is returned, whatever its own type.
		int maxRounds = 3;
		while(maxRounds > 0) {
			GameObject nextTerrain = possibleNextTerrain[Random.Range(0, possibleNextTerrain.Length)];
			MapTile mapTile = nextTerrain.GetComponent<MapTile>();
			if(removeMountains && mapTile.terrainType == "Mountains") {
				nextTerrain = null;
			}
			if(removeLakes && mapTile.terrainType == "Lake") {
				nextTerrain = null;
			}
			maxRounds--;
			if(nextTerrain != null) {
				return nextTerrain;
			}
		}
		return defaultNextTerrain;
	}
}
