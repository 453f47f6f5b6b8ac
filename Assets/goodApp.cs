/*
 * A press-and-release button for the object named OsusumeButton. Pressing shows the on texture.
 * Releasing calls a Java SDK controller's show with the current activity and restores the off
 * state, because no scene change follows. A raycast hit on anything else also resets the texture
 * and flag.
 */
using UnityEngine;

public class goodApp : MonoBehaviour {

	public Texture onTexture;
	public Texture offTexture;
	private bool btn_f;
	RaycastHit hit = new RaycastHit ();
	Ray ray = new Ray();

	// Use this for initialization
	void Start () {
		gameObject.renderer.material.mainTexture = offTexture;
	}
	
	// Update is called once per frame
	void Update () {
		ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		
		// Missing everything within 100 units leaves the texture and flag unchanged.
		if(Physics.Raycast(ray,out hit,100)){
			if (hit.transform.gameObject.name == "OsusumeButton"){
				if(Input.GetMouseButtonDown(0)){
					gameObject.renderer.material.mainTexture = onTexture;
					btn_f = true;
				}
				// btn_f requires the press to have started on the button.
				if(Input.GetMouseButtonUp(0) && btn_f){
					AndroidJavaClass pluginClass = new AndroidJavaClass("jp.basicinc.gamefeat.android.sdk.controller.GameFeatAppController");
					AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
					AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
					pluginClass.CallStatic("show", currentActivity);

					// The scene stays loaded after the Java call, so the button is reset here for
					// the next press.
					gameObject.renderer.material.mainTexture = offTexture;
					btn_f = false;
				}
			}else{
				gameObject.renderer.material.mainTexture = offTexture;
				btn_f = false;
			}
		}
	}
}
