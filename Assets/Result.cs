/*
 * Hides the ad icon view, shows the last score and the best score, saves a new best to
 * PlayerPrefs, and picks a rank texture by score band.
 */
using UnityEngine;

public class Result : MonoBehaviour {

	public GameObject rankPlane;

	void Awake () {
		ImobileIconController.setIconViewEnabled(1234567899, false);
	}	
	
	// Use this for initialization
	void Start () {
	
		//スコア
		DynamicNumber num = new DynamicNumber(new Vector3(197f,64.5f,-1f),new Vector3(4.68f,0.1f,5.36f),"dynamicNumber");
		num.dispDynamicNumber(Score.score);
		
		//ハイスコア
		int bestScore = PlayerPrefs.GetInt("BestScore",0);
		// The comparison is strictly greater, so a tie leaves the stored value untouched.
		if(bestScore < Score.score){
			bestScore = Score.score;
			//保存
			PlayerPrefs.SetInt("BestScore",Score.score);
		}
		
		DynamicNumber dyBestnum = new DynamicNumber(new Vector3(197f,-21.88f,-1f),new Vector3(2.86f,0.1f,3.28f),"dynamicNumber");
		dyBestnum.dispDynamicNumber(bestScore);
		
		//スコアに応じた順位
		string rankNum = "11";
		// Bands are checked from the top with strict comparisons, so 401 gives rank 1, 400 gives
		// rank 2, and 50 or less gives rank 11.
		if(Score.score > 400){
			rankNum = "1";
		}else if(Score.score > 370){
			rankNum = "2";
		}else if(Score.score > 340){
			rankNum = "3";
		}else if(Score.score > 310){
			rankNum = "4";
		}else if(Score.score > 280){
			rankNum = "5";
		}else if(Score.score > 250){
			rankNum = "6";
		}else if(Score.score > 200){
			rankNum = "7";
		}else if(Score.score > 150){
			rankNum = "8";
		}else if(Score.score > 100){
			rankNum = "9";
		}else if(Score.score > 50){
			rankNum = "10";
		}else{
			rankNum = "11";
		}
		
		Texture rankTex = Resources.Load("Textures/Rank/" + rankNum) as Texture;
		
		rankPlane.renderer.material.mainTexture = rankTex;	
	}
}
