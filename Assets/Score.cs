/*
 * Holds the score as a static field that Target increments and Result and SendScoreRanking read;
 * Start resets it to 0 and dispScore redraws it.
 */
using UnityEngine;

public class Score : MonoBehaviour {

	//スコア
	public static int score = 0;
		
	//ナンバー
	private DynamicNumber dynamicNum;

	// Use this for initialization
	void Start () {
		score = 0;
		dynamicNum = new DynamicNumber(new Vector3(34f,19.5f,45f),new Vector3(0.367f,0.1f,0.42f),"dynamicNumber");
		dynamicNum.dispDynamicNumber(0);
	}

	public void dispScore(int num){
		dynamicNum.dispDynamicNumber(num);
	}

}
