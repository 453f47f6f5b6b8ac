/*
 * A press-and-release button for the object named TitleButton. A pointer raycast each frame shows
 * the on texture on press and loads the Title scene on release. A hit on any other object resets
 * the texture and flag.
 */
using UnityEngine;

public class top : MonoBehaviour {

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
		
		// A ray that hits nothing within 100 units leaves the texture and flag unchanged.
		if(Physics.Raycast(ray,out hit,100)){
			if (hit.transform.gameObject.name == "TitleButton"){
				if(Input.GetMouseButtonDown(0)){
					gameObject.renderer.material.mainTexture = onTexture;
					btn_f = true;
				}
				// btn_f ensures the press also started on this button.
				if(Input.GetMouseButtonUp(0) && btn_f){
					Application.LoadLevel("Title");
				}
			}else{
				gameObject.renderer.material.mainTexture = offTexture;
				btn_f = false;
			}
		}
	}
}
