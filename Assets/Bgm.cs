/*
 * At start, plays the special clip on game level 2 and the normal clip otherwise.
 */
using UnityEngine;

public class Bgm : MonoBehaviour {
	public AudioClip nomalBgm;
	public AudioClip specialBgm;

	// Use this for initialization
	void Start () {
		if (GameLevel.gameLevel == 2) {
			audio.clip = specialBgm;
		} else {
			audio.clip = nomalBgm;
		}
		audio.Play ();
	}
}
