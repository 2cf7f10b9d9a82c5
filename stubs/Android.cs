// Stand-in for the Android device (Cross.Android.UserData), which isn't here: each value is read from
// this machine, and each is settable so that a test can give another device. There is no Android ID,
// no SIM and no advertising ID here, so those read empty.
using System.Globalization;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;

namespace Cross.Android {

	public static class UserData {
		private static readonly System.Version version = Assembly.GetEntryAssembly()?.GetName().Version ?? new System.Version(0, 0, 0);

		public static string DeviceModel = System.Runtime.InteropServices.RuntimeInformation.OSDescription;
		public static string DeviceId = "";
		public static string AdvertisingId = "";
		public static string MacAddress = NetworkInterface.GetAllNetworkInterfaces()
			.Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
			.Select(n => n.GetPhysicalAddress().ToString()).FirstOrDefault() ?? "";
		public static string CountryCode = RegionInfo.CurrentRegion.TwoLetterISORegionName.ToLower();
		public static string CountryCodeSim = "";
		public static string CountryCodeSimOrLanguage = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
		public static int VersionCode = version.Major * 100 + version.Minor * 10 + System.Math.Max(version.Build, 0);
		public static string VersionName = version.Major + "." + version.Minor + "." + System.Math.Max(version.Build, 0);
		public static string SaveStorageDirectory = UnityEngine.Application.persistentDataPath + "/";
	}
}
