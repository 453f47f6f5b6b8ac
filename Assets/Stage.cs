/*
 * Hides the ad icon view and sets this stage's background texture from the game level. When the
 * object named EndLine leaves its trigger, it asks the Generater to move this stage ahead.
 */
using UnityEngine;

public class Stage : MonoBehaviour {

	private GameObject generaterObj;

	void Awake () {
		ImobileIconController.setIconViewEnabled(1234567899, false);
	}

	// Use this for initialization
	void Start () {
		//UI取得
		generaterObj = GameObject.Find("Generater").gameObject;
		Texture tex = Resources.Load("Textures/Stage/bg_stage"+GameLevel.gameLevel) as Texture;		
		gameObject.renderer.material.mainTexture = tex;	
	}
	
	void OnTriggerExit(Collider collision){
		GameObject collisionObj = collision.gameObject;
		if(collisionObj.name == "EndLine"){
			// StageGenerater moves this stage one interval past the furthest placed position, so
			// the same stages are reused.
			generaterObj.SendMessage("nextStagePosition",gameObject);
		}
	}
}
