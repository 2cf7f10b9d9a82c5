// Stand-in for the ad service, which isn't rebuilt here: nothing is shown; each interstitial is
// logged and counted.
namespace Ads {

	public static class Interstitial {
		public static int ShownCount;

		public static void Show () {
			ShownCount++;
			System.Console.WriteLine("Interstitial ad shown (" + ShownCount + ")");
		}
	}
}
