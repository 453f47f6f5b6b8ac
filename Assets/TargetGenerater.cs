/*
 * Spawns 100 targets 120 units apart along X. Each gets a random character number and the normal
 * texture for the game level, and reused targets are placed one interval past the last placed one.
 */
using UnityEngine;

public class TargetGenerater : MonoBehaviour {
	//タッチパネルのプレハブ
	public GameObject targetPref;
	//キャラクターの順番
	private int charaIndex;
	//タッチパネルの初期位置
	private Vector3 currentPosition = new Vector3(342f,-220.8793f,-1f); 
	//X軸の感覚
	private float intervalX = 120f;
	//初期ターゲット
	private int initTarget = 100;

	// Use this for initialization
	void Start () {
		//タッチパネルのインスタンス数
		for(int i=0;i < initTarget;i++){
			createTarget();
		}
	}
	
	//ターゲットを作る
	private void createTarget(){
		currentPosition.x = currentPosition.x + intervalX;
		//プレハブを作る
		GameObject targetObj = Instantiate(targetPref,currentPosition,Quaternion.identity) as GameObject;
		//テクスチャ
		targetObj.renderer.material.mainTexture = getTexture();
		targetObj.GetComponent<Target>().targetNo = charaIndex;
	}
	//ランダムにTextureを取ってくる
	private Texture getTexture (){
		// Random.Range with int arguments leaves out the upper bound, so charaIndex is 1 to 32; it
		// is kept in a field so createTarget can copy it into the new Target.
		charaIndex = Random.Range(1,33);
		
		Texture tex = null;
		if (GameLevel.gameLevel == 2){
			tex = Resources.Load("Textures/CharaB/chara"+charaIndex+"_a") as Texture;
		}else{
			tex = Resources.Load("Textures/CharaA/chara"+charaIndex+"_a") as Texture;
		}
		return tex;	
	}

	//次のターゲット位置を設定
	private void nextTargetPosition(GameObject obj){
		currentPosition.x = currentPosition.x + intervalX;
		obj.transform.position = currentPosition;
		// Clears any rotation the target has when it is reused.
		obj.transform.localRotation = Quaternion.Euler(new Vector3(0,0,0));
	}

}
