/*
 * Creates three stage copies 1545 units apart and then reuses them: each nextStagePosition call
 * puts the given stage one interval past the last placed position.
 */
using UnityEngine;

public class StageGenerater : MonoBehaviour {
	//ステージのプレハブ
	public GameObject stagePref;
	//ステージの初期位置
	private Vector3 currentPosition = new Vector3(-28f,-94f,0f); 
	//X軸の感覚
	private float intervalX = 1545f;
	//初期ステージ
	private int initStage = 3;

	// Use this for initialization
	void Start () {
		//ステージのインスタンス数
		for(int i=0;i < initStage;i++){
			createStage();
		}
	}
	
	//ステージを作る
	private void createStage(){
		// The position advances before placing, so the first stage lands at x = 1517 rather than
		// at the starting -28.
		currentPosition.x = currentPosition.x + intervalX;
		Instantiate(stagePref,currentPosition,Quaternion.identity);
	}
	
	//次のステージを前の位置に移動させる
	private void nextStagePosition(GameObject obj){
		currentPosition.x = currentPosition.x + intervalX;
		obj.transform.position = currentPosition;
	}

}
