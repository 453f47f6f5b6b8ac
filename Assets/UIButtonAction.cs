/*
 * Handles the Title and Retry buttons by raycasting from the UI camera every frame. Pressing a
 * button shows its pressed texture and sets its flag, and releasing over the same button loads the
 * Title or Play scene. Any release clears both flags and restores all textures, so a press that
 * drags off and is released elsewhere does nothing.
 */
using UnityEngine;

public class UIButtonAction : MonoBehaviour {
	//カメラ
	public Camera uiCamera;
	//テキスチャ
	public Texture onTextureTitle;
	public Texture offTextureTitle;	
	public Texture onTextureRetry;
	public Texture offTextureRetry;
	//影のテキスチャ
	public Texture windowTexture;
	
	//titleButton
	private GameObject titleBtn;
	private GameObject retryBtn;

	//影
	private GameObject Window;
	
	//ボタンのフラグ
	private bool btn_f;
	private bool retryBtn_f;
	//クリックした場所を調べる
	private RaycastHit hit = new RaycastHit();
	private Ray ray = new Ray();
	
	// Use this for initialization
	void Start () {
		titleBtn = gameObject.transform.FindChild("TitleButton").gameObject;
		titleBtn.renderer.material.mainTexture = offTextureTitle;
		
		retryBtn = gameObject.transform.FindChild("RetryButton").gameObject;
		retryBtn.renderer.material.mainTexture = offTextureRetry;
		
		//影の取得
		Window = gameObject.transform.FindChild("Window").gameObject;
		Window.renderer.material.mainTexture = windowTexture;
	}	
	
	// Update is called once per frame
	void Update () {	
 		
		// The ray is cast every frame, not only on clicks, because the release check also needs to
		// know which button is under the pointer.
		ray = uiCamera.ScreenPointToRay(Input.mousePosition);
		//クリックした場所
		if(Physics.Raycast(ray,out hit,100)){
			//タイトルの場合
			if(hit.transform.gameObject.name == "TitleButton"){
				//クリック開始
				if(Input.GetMouseButtonDown(0)){
					//タッチで色の変化
					titleBtn.renderer.material.mainTexture = onTextureTitle;
					// The flag records that the press began on this button; the release branch
					// below navigates only when it is set.
					btn_f = true;
				}
				//クリック終了
				if(Input.GetMouseButtonUp(0) && btn_f){
					//タイトルへ
					Application.LoadLevel("Title");
				}
			}
			
			//リプレイを押したら
			if(hit.transform.gameObject.name == "RetryButton"){
				//クリック開始
				if(Input.GetMouseButtonDown(0)){
					//タッチで色の変化
					retryBtn.renderer.material.mainTexture = onTextureRetry;
					// Same as the title flag: a release over Retry reloads Play only if the press
					// began on Retry.
					retryBtn_f = true;
				}
				//クリック終了
				if(Input.GetMouseButtonUp(0) && retryBtn_f){
					//ステージのリセット
					Application.LoadLevel("Play");
				}
			}
		}

		//クリックやタッチが終わった時始める
		if(Input.GetMouseButtonUp(0)){
			// This runs after the button checks in the same frame, so a release over a button
			// still triggers its scene load before the flags are cleared.
			btn_f = retryBtn_f = false;
			//ボタンの背景を再度黒に戻す
			titleBtn.renderer.material.mainTexture = offTextureTitle;
			//ボタンの背景を再度黒に戻す
			retryBtn.renderer.material.mainTexture = offTextureRetry;
			//影、マウスクリックで変更した
			Window.renderer.material.mainTexture = windowTexture;
		}		
	}
}
