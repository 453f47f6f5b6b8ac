/*
 * Reads the saved best score, which is 0 when none is stored, and shows it as a DynamicNumber on
 * start.
 */
using UnityEngine;

public class BestScore : MonoBehaviour {
	// Use this for initialization
	void Start () {
		int bestScore = PlayerPrefs.GetInt("BestScore",0);
		DynamicNumber dyBestnum = new DynamicNumber(new Vector3(209.5f,-8.5f,-2f),new Vector3(1.67f,0.1f,1.91f),"dynamicNumber");
		dyBestnum.dispDynamicNumber(bestScore);
	}
}
