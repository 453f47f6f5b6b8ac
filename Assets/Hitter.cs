/*
 * Lets the player drag the ball sideways along a fixed Y while the left button is held, after a
 * press on the stage background. It adds up rightward mouse movement and how long that movement
 * lasts, reading deltas from the static tracker in MousePositionController. When the ball's
 * trigger meets a startCube, it stops the drag and signals the player object. It then snaps the
 * ball to the hitter start X and sends a force and a vertical delta to MoveObject's StartMove.
 * MoveController sends endMove when its speed reaches zero; endMove fades the material alpha and
 * then loads the Result scene.
 */
using UnityEngine;
using System.Collections;
using System;

public class Hitter : MonoBehaviour {

	//ボールを動かせるどうか
	private bool moveFlag;
	//画面上のボールの位置
	private Vector3 screenPoint;
	//ボールの位置
	private Vector3 position;
	//当たる初期地点
	private Vector3 hitterPosition;
	//マウスを動かした合計値
	private float powerSum;
	// マウスを左クリック押し続けている時間を取得
	private float chargeTime;
	//次のオブジェクトに移動した時のY放物線
	private float gapY;
	//Y軸の最初の速さ
	private float Attack;

	//クリックした場所を調べる
	private Ray ray;
	private RaycastHit hit;

	//プレイヤー
	private GameObject player;
	//動かすオブジェクト（押し出す力をその時々で変える）
	private GameObject moveObject;

	//画面を動かすデータ
	private Hashtable table = new Hashtable();
	// Use this for initialization
	void Start () {
		moveFlag = true;
		moveObject = GameObject.Find("MoveObject");
		hitterPosition = GameObject.Find("HitterPosition").gameObject.transform.position;
		player = GameObject.Find("Player").gameObject;
	}
	
	
	// Update is called once per frame
	void Update () {

		if(moveFlag)
		{
			//マウスクリック
			if(Input.GetMouseButtonDown(0))
			{
				//マウスクリック開始地点
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				// The raycast reaches 110 units, and only a press on BgStage resets the charge and
				// the delta origin; a press on any other collider keeps the old origin.
				if(Physics.Raycast(ray,out hit,110)){
					if(hit.collider.gameObject.name.Equals("BgStage"))
					{	
						//最新の力をリセット
						powerSum = 0;
						chargeTime = 0;
						//開始地点を登録
						MousePositionController.setInitPosition(Input.mousePosition);
					}
				}
			}
			
			//マウスクリック中
			if(Input.GetMouseButton(0))
			{
				//現在のマウスの位置を取得
				screenPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				//ボール（プレイヤー）を動かす
				position.Set(screenPoint.x, -364.7146f, transform.position.z);
				transform.position = position;
				
				// Each call moves the stored origin to the current mouse position, so diff is the
				// movement since the previous read, not since the press.
				Vector3 diff = MousePositionController.getDeltaPosition(Input.mousePosition);
				
				//動かした合計値を取得
				powerSum += diff.x;
				//何かしら動かしたらタイマーをカウント
				if(diff.x > 0){
					// Only frames that move right keep the charge; a frame with no movement or
					// leftward movement clears both the time and the sum, so the charge must be
					// one unbroken rightward stroke.
					chargeTime +=Time.deltaTime;
				}else{
					chargeTime = 0.0f;
					powerSum = 0;				
				}
			}
			
			//マウスを離した時、初期化
			if(Input.GetMouseButtonUp(0))
			{
				powerSum = 0;
				chargeTime = 0;
			}
		}
	}

	public void endMove()
	{
		// Tweens from 1 to 0 over 0.3 seconds and calls UpdateHandler on each step to set the
		// alpha; the scene change waits 1.5 seconds, well after the fade ends.
		iTween.ValueTo(gameObject,iTween.Hash("from",1,"to",0,"time",0.3f,"onupdate","UpdateHandler"));
		StartCoroutine(nextScene(1.5f));
	}

	private void UpdateHandler(float value) {
		//フェードアウトの処理をしています。img.colorにAlpha値を代入。
		gameObject.renderer.material.color = new Color(gameObject.renderer.material.color.r,gameObject.renderer.material.color.g,gameObject.renderer.material.color.b,value);
	}

	private IEnumerator nextScene(float second){
		yield return new WaitForSeconds(second);
		Application.LoadLevel("Result");
	}
	
	//当たった時に呼ばれる
	void OnTriggerEnter(Collider collision)
	{

		// Reads and uses up the mouse delta at the moment of contact; diff.y is the vertical
		// movement since the last read in Update.
		Vector3 diff = MousePositionController.getDeltaPosition(Input.mousePosition);
		//当たるオブジェクトを作る
		if(transform.localScale.x>0 && collision.gameObject.tag.Equals("startCube"))
		{
			// Clearing moveFlag stops Update from moving the ball or tracking charge after the
			// hit.
			moveFlag = false;
			//衝突判定したオブジェクトを削除
			Destroy(collision.gameObject);
			transform.gameObject.transform.renderer.enabled = true;
			player.SendMessage("hitStart");
			//次のオブジェクトに移動した時のY座標
			transform.position = new Vector3(hitterPosition.x,transform.position.y,transform.position.z);
			gapY = diff.y*0.045f;
			//パワーの強さを値にする
			powerSum = System.Math.Abs(powerSum);
			// マウスを左クリック押し続けていた時間を反比例して初速度を出す
			Attack = (powerSum)*(1-chargeTime);
			// Attack is the stroke length scaled by (1 - chargeTime). For example, powerSum 200
			// with chargeTime 0.25 gives 150, while a charge of one second or more gives zero or
			// less and falls back to 0.1.
			if(Attack <= 0){
				Attack = 0.1f;
			}
			// MoveController uses force as the length of its speed tween in seconds, so an Attack
			// of 150 gives a 7.5-second slide.
			table.Add("force" , Attack/20);
			table.Add("vectorY" , diff.y);
			moveObject.SendMessage("StartMove" ,table);			
		}
	}
}
