/*
 * A target scores one hit when an object tagged hitter enters its trigger. It raises the static
 * score, has the Generater redraw it, swaps to the hit texture for its character number, plays its
 * sound, and shows a damage effect at the hitter for 0.1 seconds. destroyFlg and the hitTarget tag
 * keep a target from scoring twice; nextPosition clears them after asking the Generater to move
 * the target ahead.
 */
using UnityEngine;
using System.Collections;

public class Target : MonoBehaviour {

	//ダメージエフェクト１
	public Texture damage_effect1; 
	//ダメージエフェクト２
	public Texture damage_effect2;
	//文字の種類
	public int targetNo;

	private GameObject generaterObj;
	private GameObject hitDamageObj;

	//衝突判定をしそこなった時用
	private bool			destroyFlg;

	// Use this for initialization
	void Start () {
		generaterObj = GameObject.Find("Generater").gameObject;
		hitDamageObj = gameObject.transform.FindChild("HitDamage").gameObject;
		// The effect child starts hidden and is only shown during damage.
		hitDamageObj.active = false;
	}

void OnTriggerEnter(Collider collision){
		GameObject collisionObj = collision.gameObject;
		if(collisionObj.tag == "hitter" && !destroyFlg){
			//他のオブジェクトが入らないように衝突判定したらタグを変更
			destroyFlg = true;
			Score.score ++;
			generaterObj.SendMessage("dispScore",Score.score);
			targetDamage(collisionObj);
		}
	}
	
	//パネルに当たった時無条件に始める
	private void targetDamage(GameObject hitterObj){
		gameObject.tag = "hitTarget";
		if (GameLevel.gameLevel == 2){
			// Level 2 uses the CharaB set and any other level uses CharaA; the _b suffix is the
			// hit image, and nextPosition restores the _a image.
			gameObject.renderer.material.mainTexture = Resources.Load("Textures/CharaB/chara"+targetNo+"_b") as Texture;
		}else{
			gameObject.renderer.material.mainTexture = Resources.Load("Textures/CharaA/chara"+targetNo+"_b") as Texture;	
		}
		audio.Play ();
		StartCoroutine(damage(hitterObj));
	}

	//次のポジションに移動するメソッド
	private void nextPosition(){
		// The generator places this target one interval past the last placed target; the normal
		// image, tag and flag are then restored so it can score again.
		generaterObj.SendMessage("nextTargetPosition",gameObject);
		if (GameLevel.gameLevel == 2){
			gameObject.renderer.material.mainTexture = Resources.Load("Textures/CharaB/chara"+targetNo+"_a") as Texture;
		}else{
			gameObject.renderer.material.mainTexture = Resources.Load("Textures/CharaA/chara"+targetNo+"_a") as Texture;
		}
		gameObject.tag = "target";
		destroyFlg = false;
	}
	
	
	private IEnumerator damage(GameObject hitterObj){
		hitDamageObj.active = true;
		if(GameLevel.rendaMode){		
			// In renda mode the second effect texture is used, and otherwise the first.
			hitDamageObj.renderer.material.mainTexture = damage_effect2;
		}else{
			hitDamageObj.renderer.material.mainTexture = damage_effect1;
		}		
		//エフェクトの位置を合わせる
		hitDamageObj.transform.position = hitterObj.transform.position;
		//壊す時のエフェクトを表示する時間
		yield return new WaitForSeconds(0.1f);
		//エフェクト非表示
		hitDamageObj.active = false;
	}

}
