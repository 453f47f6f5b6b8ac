using UnityEngine;

public class AdStir : MonoBehaviour {
	public GameObject AdPrefab;

	// Use this for initialization
	void Start () {
		// Spawns the ad prefab only while no object tagged Ad exists.
		if(GameObject.FindWithTag("Ad") == null){
			Instantiate(AdPrefab);
		}
	}
}
