// Stand-in for ads, Google+ and Facebook: nothing is shown or sent; calls are logged and counted.
using System;

public static class Services
{
	public static int ads, gplusHides, shares;

	public static void ShowInterstitial(string placement) { ads++; Console.WriteLine("Ad: " + placement); }
	public static void HideGplusButton() { gplusHides++; Console.WriteLine("Google+ hidden"); }
	public static void FacebookShare() { shares++; Console.WriteLine("Shared on Facebook"); }
}
