/*
 * On start, gets the current Android activity through UnityPlayer and passes it, with an app ID
 * and the score as a string, to the plugin's static sendScore and sendHistoryScore methods.
 */
using UnityEngine;

public class SendScoreRanking : MonoBehaviour {
	// Use this for initialization
	void Start () {
		AndroidJavaClass pluginClass = new AndroidJavaClass("com.gogame.gamefeatscoreboardplugin.ScoreBoardAppPlugin");
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
		pluginClass.CallStatic("sendScore",currentActivity , "YOUR_APP_ID" , Score.score.ToString() );
		pluginClass.CallStatic("sendHistoryScore",currentActivity , "YOUR_APP_ID" , Score.score.ToString() );
	}
}
