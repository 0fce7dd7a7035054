namespace FilenameSystem
{
	/// <summary>
	/// Creates the call files manager for the chosen way of access to the recordings.
	/// </summary>
	public static class FilenameManagerFactory
	{
		/// <summary>
		/// Access through the recording server; the files are downloaded to the local cache cacheDir.
		/// </summary>
		public static FilenameManager CreateInstanceForNetworkMode(string cacheDir, string host, bool useSsl, string user, string password)
		{
			return new FilenameManagerHttp(cacheDir, host, useSsl, user, password);
		}

		/// <summary>
		/// Direct access to the recordings folders.
		/// </summary>
		public static FilenameManager CreateInstanceForFileSystem()
		{
			return new FilenameManagerFileSystem();
		}
	}
}
