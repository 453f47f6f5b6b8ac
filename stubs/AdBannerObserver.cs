// Stand-in for the banner ad SDK's AdBannerObserver: prints the call and shows no ad.
public class AdBannerObserver {
	public static void Initialize (string mediaId, int spotId, float rotationTime) {
		System.Console.WriteLine("ad AdBannerObserver.Initialize(" + mediaId + ", " + spotId + ", " + rotationTime + ")");
	}
}
