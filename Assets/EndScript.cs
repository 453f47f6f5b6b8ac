/*
 * Reacts to objects entering this trigger: a target-tagged one makes the hitter-tagged object run
 * endMove, and a hitTarget-tagged one is sent nextPosition itself.
 */
using UnityEngine;

public class EndScript : MonoBehaviour {
	private GameObject hitter;

	// Use this for initialization
	void Start () {
		hitter = GameObject.FindGameObjectWithTag("hitter");
	}
	
	void OnTriggerEnter(Collider collision) {
		if (collision.gameObject.tag == "target") {
			hitter.SendMessage("endMove");
		}

		if (collision.gameObject.tag == "hitTarget") {
			collision.gameObject.SendMessage("nextPosition");
		}
	}
}
