/*
 * Scrolls this object along X once StartMove runs, with speed driven by a linear iTween from 42 to
 * 0 that lasts as long as the force value. StartMove also starts a 4-second countdown through
 * startTimer on this object; stopTime then pauses the tween and sends cutinStart to the UI camera.
 * rendaMode resumes movement at the frozen speed, and each tap on RendaBtn adds 1.5 to that speed.
 * finishRendaMode resumes the tween, which then sets the speed again.
 */
using UnityEngine;
using System.Collections;

public class MoveController : MonoBehaviour {
	
	//移動するためのスピード
	private Vector3 move;
	//hitterを移動するためのスピード
	private Vector3 hitterVector;
	//動くことが出来たら
	private bool moveFlag;

	//連打遊び
	public Camera uiCamera;			// 連打
	public GameObject rendaBtn;		// 連打

	private GameObject hitterObj;
	private Ray ray;
	private RaycastHit hit;
	private Texture rendaOn;
	private Texture rendaOff;
	
	private bool nextRendaFlg = true;
	
	private float speed = 30f;
	// Use this for initialization
	void Start () {
		move = new Vector3(30,0,0);
		//連打
		hitterObj = gameObject.transform.FindChild("Hitter").gameObject;	
		rendaOn = Resources.Load("Textures/renda_on") as Texture;
		rendaOff = Resources.Load("Textures/renda") as Texture;
		// rendaMode is a static flag that Target reads to choose its hit effect.
		GameLevel.rendaMode = false;
	}
	
	
	// Update is called once per frame
	void Update () {

		if(moveFlag)
		{
			// move is (30,0,0), so the object travels 30 times speed units per second; StartMove
			// sets hitterVector to zero, so the child's own translate adds nothing.
			transform.Translate(move*speed*Time.deltaTime);
			hitterObj.transform.Translate(hitterVector*Time.deltaTime);
		}

		//連打遊び
		if(Input.GetMouseButtonDown(0))
		{		
			ray = uiCamera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit,110)){
				if (hit.collider.gameObject.name == "RendaBtn"){				
					speed += 1.5f;
					//連打ボタンの画像を押された状態にする
					rendaBtn.renderer.material.mainTexture = rendaOn;
				}
			}
		}
		
		if(Input.GetMouseButtonUp(0))
		{			
			//連打ボタンを画像を元に戻す					
			rendaBtn.renderer.material.mainTexture = rendaOff;
		}

	}
	
	public void StartMove(Hashtable table){
		hitterVector = new Vector3(0,0,0);
		moveFlag = true;
		// The tween's time is the force from Hitter, so a harder hit gives a longer slide from 42
		// down to 0.
		iTween.ValueTo(gameObject,iTween.Hash("from",42,"to",0,"time",table["force"],"onupdate","UpdateHandler","easetype",iTween.EaseType.linear));					
		gameObject.SendMessage("startTimer",4.0f);
	}
	
	private void UpdateHandler(float value){
		// Values from 35 to 40 get a 10-unit boost. As the tween falls, speed jumps from 41 to 50
		// at value 40, falls to 45 at value 35, and then drops to 34.x.
		if( 35f <= value && value <= 40f){
			speed = value+10f;		
		}else {
			speed = value;
		}
		// When the reported value reaches 0, the child Hitter is told to fade out and leave the
		// scene.
		if(speed == 0){
			hitterObj.SendMessage("endMove");
		}
	}
	
	///停止した時のメソッド
	public void stopTime(){
		//滑らせ停止
		moveFlag = false;
		// Pausing the tween freezes speed at its current value, and rendaMode moves on at that
		// value once it sets moveFlag again.
		iTween.Pause(gameObject);
		uiCamera.gameObject.SendMessage("cutinStart");
	}

	//連打モードスタート
	public void rendaMode(){
		moveFlag = true;
		GameLevel.rendaMode = true;
		hitterObj.renderer.material.mainTexture = Resources.Load("Textures/player4") as Texture;
	}
	
	//連打モード終了
	public void finishRendaMode(){
		//一端止まっているので連打前に戻す。
		iTween.Resume(gameObject);
		//当たる人の画像戻す
		hitterObj.renderer.material.mainTexture = Resources.Load("Textures/player3") as Texture;
		GameLevel.rendaMode = false;	
		// Only on game level 2, and only once per scene load because nextRendaFlg is cleared here,
		// a second 3-second countdown starts, which leads to another stopTime.
		if(GameLevel.gameLevel == 2 && nextRendaFlg){
			nextRendaFlg = false;
			gameObject.SendMessage("startTimer",3f);
		}	
	}
}
