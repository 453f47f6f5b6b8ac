/*
 * On Android, quits the app in any frame where Escape, Menu or Home is held down.
 */
using UnityEngine;

public class AndroidBackBtn : MonoBehaviour {
	void Update () 
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (Input.GetKey(KeyCode.Escape) ||
			    Input.GetKey(KeyCode.Menu) ||
			    Input.GetKey(KeyCode.Home))
			{
				Application.Quit();
			}
		}
	}
}
