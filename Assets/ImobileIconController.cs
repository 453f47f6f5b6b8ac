using UnityEngine;

public class ImobileIconController : MonoBehaviour {
	// Ad network account ids
	private const int PublisherId = 0;
	private const int MediaId = 0;

	/// <summary>
	/// Creates an icon ad view through the Android plugin; the account ids go first and the last
	/// argument is always false.
	/// </summary>
	public static void createAdIcon(int adIconViewId, int iconNumber, int adLayoutWidth, int marginTop, int marginLeft, int marginRight, int iconSize, int iconSpace, bool titleEnable){
		AndroidJavaClass c3  = new AndroidJavaClass("com.uran.imoblieiconplugin.IconController");
		AndroidJavaClass jc3 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo3= jc3.GetStatic<AndroidJavaObject>("currentActivity");
		c3.CallStatic("createAdIcon",jo3,PublisherId,MediaId,adIconViewId,iconNumber,adLayoutWidth,marginTop,marginLeft,marginRight,iconSize,iconSpace,titleEnable,false);
	}

	/// <summary>
	/// Shows or hides an icon view by id; the plugin classes are looked up again on every call.
	/// </summary>
	public static void setIconViewEnabled(int viewId,bool enable){
		AndroidJavaClass c3  = new AndroidJavaClass("com.uran.imoblieiconplugin.IconController");
		AndroidJavaClass jc3 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo3= jc3.GetStatic<AndroidJavaObject>("currentActivity");
		c3.CallStatic("enableAdIcon",jo3,viewId,enable);
		jo3.Dispose();
		jc3.Dispose();
		c3.Dispose();
	}
}
