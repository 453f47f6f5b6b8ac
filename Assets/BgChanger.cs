/*
 * Picks the background at wake: on Android it first disables an icon ad view, then an exact 3:2
 * screen switches to the alternate plane and sets the static flag.
 */
using UnityEngine;

public class BgChanger : MonoBehaviour {
	public GameObject bgPlane;
	public GameObject bgPlane4s;
	public static bool tyoe4sFlg = false;
	void Awake () {
		if (Application.platform == RuntimePlatform.Android)
			ImobileIconController.setIconViewEnabled(1234567899,false);

		float height = Screen.height;
		float width  = Screen.width;
		float width3to2 = 3*height / 2;
		// A 960x640 screen gives 3*640/2 = 960 and matches, while 640x960 gives 1440 and keeps the
		// default plane.
		if (width3to2 == width) {
			bgPlane.active = false;
			bgPlane4s.active = true;
			tyoe4sFlg = true;
		}
	}
}
