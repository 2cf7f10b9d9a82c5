/*
 * Static device and app information, mostly passed straight through from Cross.Android.UserData,
 * plus two persisted identifiers. GenerateId is kept as a text file under SaveStorageDirectory.
 * DeviceId prefers the platform device id, then the MacAddress value, then a copy kept in
 * PlayerPrefs. Japanese compares CountryCode with "jp" after lowercasing. All members here are
 * static, even though the class derives from a singleton base.
 */
using UnityEngine;

public class Utility : Cross.Singleton<Utility> {
		
		//--------------------------------------------------------------/
		#region 定数(使用する文字列など)
		
		//PlayerPrefsの保存キー
		private const string DeviceIdKey = "Utility.DeviceIdKey";
		
		//InstallIDテキストファイル名
		private const string GenerateIdFile = "GenerateId.txt";
		
		#endregion
		
		//-------------------------------------------------------------/
		#region
		private static string generateId = string.Empty;
		#endregion
		
		/// <summary>
		/// 日本かどうか
		/// </summary>
		public static bool Japanese { get { return CountryCode.ToLower() == "jp"; } }
		
		/// <summary>
		/// 広告に使用するID
		/// </summary>
		public static string AdvertisingId { get { return Cross.Android.UserData.AdvertisingId; } }
		
		/// <summary>
		/// GenerateID読み込み
		/// </summary>
		public static string GenerateId {
			
			// Returns null, not an empty string, when the file is absent; otherwise it returns the
			// whole file, which is also kept in generateId.
			get {
				// The path is built by plain concatenation, so SaveStorageDirectory must end with
				// a separator.
				string generateIdFilePath = SaveStorageDirectory + GenerateIdFile;
				Debug.Log("GenerateId Read : " + generateIdFilePath);
				
				if(System.IO.File.Exists(generateIdFilePath)){
					
					using(System.IO.StreamReader sr = new System.IO.StreamReader(generateIdFilePath))
					{
						generateId = sr.ReadToEnd();
						sr.Close();
					}
					
					return generateId;
				}
				return null;
			}
			
			// A null value is written as an empty file, so a later read returns an empty string
			// instead of null.
			set{
				if(value == null)
				{	value = string.Empty;	}
				
				string generateIdFilePath = SaveStorageDirectory + GenerateIdFile;
				Debug.Log("GenerateId Write : " + generateIdFilePath);
				
				//ファイル生成
				using(System.IO.FileStream fs = Cross.FileCustom.Create(generateIdFilePath))
				{	fs.Close();	}
				
				//ファイル書き込み
				using (System.IO.StreamWriter sw = new System.IO.StreamWriter(generateIdFilePath, false))
				{
					for (int i = 0, max = value.Length; i < max; ++i){
						sw.Write(value[i]);
					}
					
					sw.Close();
				}
			}
		}
		
		/// <summary>
		/// デバイスユニーク文字列（Universal unique identifier）
		/// </summary>
		public static string DeviceId {
			
			// Falls through when a source returns null or empty, ending with the PlayerPrefs copy,
			// which defaults to empty.
			get{
				string id = Cross.Android.UserData.DeviceId;
				if(!string.IsNullOrEmpty(id)){
					return id;
				}
				id = Cross.Android.UserData.MacAddress;
				if(!string.IsNullOrEmpty(id)){
					return id;
				}
				id = UnityEngine.PlayerPrefs.GetString(DeviceIdKey, string.Empty);
				return id;
			}
			// Only PlayerPrefs is written, so the getter returns this value only when both
			// platform values are null or empty. Save writes it out immediately.
			set {
				UnityEngine.PlayerPrefs.SetString(DeviceIdKey, value);
				UnityEngine.PlayerPrefs.Save();
			}
		}
		
		/// <summary>
		/// デバイスモデル（iphone4,2.6.2など）
		/// </summary>
		public static string DeviceModel { get { return Cross.Android.UserData.DeviceModel; } }
		
		/// <summary>
		/// デバイスの国コード（"jp", "en"など）
		/// </summary>
		public static string CountryCode { get { return Cross.Android.UserData.CountryCode; } }
		
		/// <summary>
		/// デバイスのSIMの国コード（"jp", "en"など）
		/// </summary>
		public static string CountryCodeSim { get { return Cross.Android.UserData.CountryCodeSim; } }
		
		/// <summary>
		/// デバイスのSIMの国コードの判定
		/// </summary>
		public static string CountryCodeSimOrLanguage { get { return Cross.Android.UserData.CountryCodeSimOrLanguage; } }
		
		/// <summary>
		/// アプリのバージョンコード（整数値。例：100など）
		/// </summary>
		public static int VersionCode { get { return Cross.Android.UserData.VersionCode; } }
		
		/// <summary>
		/// アプリのバージョン名（文字列。例："1.0.0"など）
		/// </summary>
		public static string VersionName { get { return Cross.Android.UserData.VersionName; } }
		
		/// <summary>
		/// 保存ディレクトリのパスを Application.persistentDataPath をもとに生成して返す
		/// </summary>
		public static string SaveStorageDirectory { get { return Cross.Android.UserData.SaveStorageDirectory;} }
	}
