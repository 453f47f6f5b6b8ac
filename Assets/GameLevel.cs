/*
 * Each scene wake resets the static level to 1. Random.Range(0,10) returns 0 to 9, so level 2
 * comes one time in ten.
 */
using UnityEngine;

public class GameLevel : MonoBehaviour {
	public static int gameLevel = 1;
	public static bool rendaMode;

	void Awake () {
		gameLevel = 1;

		int probability  = Random.Range(0,10);
 
		if(probability == 2){
			gameLevel = 2;
		}
	}
}
