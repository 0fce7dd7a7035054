namespace FilenameSystem
{
	/// <summary>
	/// Создаёт менеджер файлов звонков для выбранного способа доступа к записям.
	/// </summary>
	public static class FilenameManagerFactory
	{
		/// <summary>
		/// Доступ через сервер записей; файлы скачиваются в локальный кэш cacheDir.
		/// </summary>
		public static FilenameManager CreateInstanceForNetworkMode(string cacheDir, string host, bool useSsl, string user, string password)
		{
			return new FilenameManagerHttp(cacheDir, host, useSsl, user, password);
		}

		/// <summary>
		/// Прямой доступ к папкам записей.
		/// </summary>
		public static FilenameManager CreateInstanceForFileSystem()
		{
			return new FilenameManagerFileSystem();
		}
	}
}
