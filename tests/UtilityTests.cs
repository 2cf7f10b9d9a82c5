/*
 * Checks Utility's stored values against a fresh temporary folder for each test. The constructor
 * points both the persistent data path and UserData's storage there, so files written by one test
 * are not seen by another.
 */
using System.IO;
using UnityEngine;
using Xunit;
using UserData = Cross.Android.UserData;

public class UtilityTests : SceneTest {

	private readonly string folder = Path.Combine(Path.GetTempPath(), "utility-tests", Path.GetRandomFileName());

	public UtilityTests () {
		Application.persistentDataPath = folder;
		UserData.SaveStorageDirectory = folder + "/";
	}

	[Fact]
	public void GenerateIdIsWrittenAndReadBack () {
		Assert.Null(Utility.GenerateId);
		Utility.GenerateId = "install-1";
		Assert.Equal("install-1", Utility.GenerateId);
		Assert.Equal("install-1", File.ReadAllText(Path.Combine(folder, "GenerateId.txt")));
		Utility.GenerateId = null;
		// Setting null leaves the getter returning an empty string rather than null.
		Assert.Equal("", Utility.GenerateId);
	}

	[Fact]
	public void DeviceIdFallsBackAndJapaneseFollowsTheCountry () {
		UserData.DeviceId = "";
		UserData.MacAddress = "";
		// The device id is taken from UserData's device id, then its MAC address, then the value
		// Utility stored, whichever comes first and is not empty.
		Assert.Equal("", Utility.DeviceId);
		Utility.DeviceId = "stored";
		Assert.Equal("stored", Utility.DeviceId);
		Assert.Contains("stored", File.ReadAllText(Path.Combine(folder, "PlayerPrefs.json")));
		UserData.MacAddress = "0A1B2C3D4E5F";
		Assert.Equal("0A1B2C3D4E5F", Utility.DeviceId);
		UserData.DeviceId = "android-id";
		Assert.Equal("android-id", Utility.DeviceId);
		UserData.AdvertisingId = "ad-id";
		Assert.Equal("ad-id", Utility.AdvertisingId);

		UserData.CountryCode = "JP";
		Assert.True(Utility.Japanese);
		UserData.CountryCode = "us";
		Assert.False(Utility.Japanese);
	}
}
