/*
 * Static bridge to an Android icon-ad plugin. Both methods get the current Unity activity through
 * UnityPlayer and call a static Java method with it and their arguments. createAdIcon also passes
 * the two account ids and a trailing false.
 */
using UnityEngine;

public class ImobileIconController : MonoBehaviour {
	// Ad network account ids
	private const int PublisherId = 0;
	private const int MediaId = 0;

	public static void createAdIcon(int adIconViewId, int iconNumber, int adLayoutWidth, int marginTop, int marginLeft, int marginRight, int iconSize, int iconSpace, bool titleEnable){
		AndroidJavaClass pluginClass = new AndroidJavaClass("com.uran.imoblieiconplugin.IconController");
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity= jc.GetStatic<AndroidJavaObject>("currentActivity");
		pluginClass.CallStatic("createAdIcon",currentActivity,PublisherId,MediaId,adIconViewId,iconNumber,adLayoutWidth,marginTop,marginLeft,marginRight,iconSize,iconSpace,titleEnable,false);
	}

	/// <summary>
	/// AndroidJavaClass needs the Java runtime, so callers check for Android first, as BgChanger
	/// does.
	/// </summary>
	public static void setIconViewEnabled(int viewId,bool enable){
		AndroidJavaClass pluginClass = new AndroidJavaClass("com.uran.imoblieiconplugin.IconController");
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity= jc.GetStatic<AndroidJavaObject>("currentActivity");
		pluginClass.CallStatic("enableAdIcon",currentActivity,viewId,enable);
		// Releases the activity and both class references once the call returns; createAdIcon
		// keeps no such step.
		currentActivity.Dispose();
		jc.Dispose();
		pluginClass.Dispose();
	}
}
