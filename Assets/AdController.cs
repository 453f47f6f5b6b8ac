/*
 * Hands the inspector-set media id, spot id and rotation time to AdBannerObserver once at start.
 */
using UnityEngine;

public class AdController : MonoBehaviour {
	public string mediaId;
	public int spotId;
	public float rotationTime;
	// Use this for initialization
	void Start () {
		AdBannerObserver.Initialize(mediaId,spotId,rotationTime);
	}
}
