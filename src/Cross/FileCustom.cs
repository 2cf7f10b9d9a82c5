using System.IO;

namespace Cross {

	public static class FileCustom {

		/// <summary>
		/// Creates the file's folder when it is absent, and returns the new file's stream.
		/// </summary>
		public static FileStream Create(string path) {
			Directory.CreateDirectory (Path.GetDirectoryName (path));
			return File.Create (path);
		}
	}
}
