/*
 * Runs a cut-in followed by a renda phase. cutinStart plays audio, shows the cut-in and tweens its
 * character. A coroutine then resets and hides the cut-in, shows the renda UI and sends rendaMode
 * to moveObj. After rendaTime it hides the UI and sends finishRendaMode.
 */
using UnityEngine;
using System.Collections;

public class CutIn : MonoBehaviour {
	public GameObject cutin;
	public GameObject renda;
	public GameObject moveObj;

	private GameObject cutinChara;

	//カットインの予定時間
	private float cutinTime = 1f;
	//連打時間
	private float rendaTime = 5f;

	// Use this for initialization
	void Start () {
		// Start must run before cutinStart, and the cut-in needs a child named CutinChara.
		cutinChara = cutin.transform.FindChild("CutinChara").gameObject;
	}

	public void cutinStart(){
		audio.Play ();
		cutin.SetActiveRecursively (true);

		iTween.MoveTo (cutinChara ,iTween.Hash("x" ,15.8f , "time" , cutinTime));

		StartCoroutine (startRendaMode ());
	}

	private IEnumerator startRendaMode(){
		// Waits 1.5 s, the 1 s tween plus half a second, before putting the character back at a
		// fixed position.
		yield return new WaitForSeconds (cutinTime+0.5f);
		cutinChara.transform.position = new Vector3 (-67.3f , 4.42f , 40f);
		cutin.SetActiveRecursively (false);
		renda.SetActiveRecursively (true);
		moveObj.SendMessage ("rendaMode");
		yield return new WaitForSeconds (rendaTime);
		finishRendaMode ();
	}

	private void finishRendaMode(){
		renda.SetActiveRecursively (false);
		moveObj.SendMessage ("finishRendaMode");
	}
}
