/*
 * Builds a strip of map tiles under maptilesParent: first a mountain tile, then
 * totalAmountOfMaptiles more tiles. Each new tile is picked by the previous tile's MapTile. Once 2
 * mountain tiles or 1 lake tile have been picked, the previous tile is told to exclude that type
 * before it picks.
 */
using UnityEngine;

public class MapGenerator : MonoBehaviour {

	public GameObject[] terrainTypes;
	public GameObject mountainTerrain;
	public Transform maptilesParent;
	public int totalAmountOfMaptiles = 40;
	public GameObject currentLocation;
	public GameObject previousMapTile;
	public int currentAmountOfMountains;

	public int currentAmountOfFrozenLakes;

	// Use this for initialization
	void Start () {
		GenerateMapTiles();
	}

	void GenerateMapTiles() {
		GameObject mountains = Instantiate(mountainTerrain) as GameObject;
		mountains.transform.parent = maptilesParent;
		// previousMapTile holds the placed instance, not the prefab, so the exclusion flags are
		// set on the placed tile and never on a prefab.
		previousMapTile = mountains;

		for(int i=0;i<totalAmountOfMaptiles;i++) {
			GameObject tile = Instantiate(GenerateNextTile()) as GameObject;
			tile.transform.parent = maptilesParent;
			previousMapTile = tile;
		}
	}

	GameObject GenerateNextTile() {

		int maxMountains = 2;
		int maxFrozenLakes = 1;

		// The starting mountain tile is not counted; only tiles returned by getNextTerrain are.
		MapTile mapTile = previousMapTile.GetComponent<MapTile>();
		if(currentAmountOfMountains >= maxMountains) {
			mapTile.RemoveMountains();
		}

		if(currentAmountOfFrozenLakes >= maxFrozenLakes) {
			mapTile.RemoveLakes();
		}


		GameObject terrain = mapTile.getNextTerrain();
		// Counting goes by the terrainType string of the returned prefab, including the fallback
		// default when that is what came back.
		if(terrain.GetComponent<MapTile>().terrainType == "Mountains") {
			currentAmountOfMountains++;
		}

		if(terrain.GetComponent<MapTile>().terrainType == "Lake") {
			currentAmountOfFrozenLakes++;
		}


		return terrain;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
