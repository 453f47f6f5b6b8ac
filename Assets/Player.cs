using UnityEngine;

/// <summary>
/// Swaps the character sprite between texture player1 (idle) and player2 (firing) and runs the
/// three-step charge animation.
/// </summary>
public class Player : MonoBehaviour {

	//プレイヤー
	private GameObject chara;
	//効果音
	public AudioClip chargeClip;
	public AudioClip shotClip; 

	//誘導矢印
	private int  		fireState;
	private GameObject 	guidance;

	//マウスを押した時に変化する
 	private bool shotFlg;
	private Ray 		ray;
	private RaycastHit  hit;

	private float renderingTime = 0.5f;

	// Use this for initialization
	void Start () {
		chara = gameObject.transform.FindChild("Chara").gameObject;
		//誘導矢印
		guidance = gameObject.transform.FindChild("PlayGuidance").gameObject;
		initState();
	}
	
	// Update is called once per frame
	void Update () {
		//マウスの画面上のRay
		if(Input.GetMouseButtonDown(0))
		{		
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit,110)){
				// Any ray hit within 110 units counts, not only the stage.
				transformPlayer(2);
			}
		}
		//マウスの左クリックが離れたら
		if(Input.GetMouseButtonUp(0))
		{
			transformPlayer(1);
		}	
	}
	//ボールに当たった時
	void hitStart(){
		//ボールにヒットしたらplayerの画像が変わるメソッド
		transformPlayer(2);
		//ヒットしたら音を鳴らす
		audio.PlayOneShot (shotClip);
		//一度動かしたらチャージ音が聞こえないようにする
		shotFlg = true;
	}
	
	//プレイヤーの絵を変更するメソッド
	private void transformPlayer(int changeType){
		// changeType picks the texture by name, so only values with a matching Textures/player
		// asset work.
		Texture tex = Resources.Load("Textures/player"+changeType) as Texture;
		chara.renderer.material.mainTexture = tex;
		//２の場合発射している状態なので変更をする
		if(changeType == 2){
			//１度も動かしていない状態ならチャージ音を再生
			if(!shotFlg){
				audio.PlayOneShot (chargeClip);
			}
			fireTransformation();
		}else{
			initState();
		}		
	}
	//子の関数fire用の変換を呼ぶ
	private void fireTransformation(){
		iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",1,"time",0.3f,"onupdate","UpdateHandler","oncomplete","CompleteHandler"));
	}
	
	/// <summary>
	/// Empty on purpose; the tween needs an update target, and only its completion is used.
	/// </summary>
	private void UpdateHandler(float value) {
	}
	
	//チャージが完了
	private void CompleteHandler(){
		// Chains tweens: fireState goes 1 to 2, and the second completion shows the guidance
		// arrow.
		if(fireState < 2){
			fireState ++;
			fireTransformation();
		}else if(fireState == 2){
			guidance.renderer.enabled = true;
		}
	}
	
	///発射の状態をイニシャルに戻す
	private void initState(){
		// Stops the running charge tween, so the arrow chain restarts from 1 on the next press.
		iTween.Stop(gameObject);
		fireState = 1;
		guidance.renderer.enabled = false;
	}

}
