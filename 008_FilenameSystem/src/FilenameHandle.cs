using System;

namespace FilenameSystem
{
	/// <summary>
	/// Файл звонка: локальный путь к нему и запись изменений обратно в хранилище.
	/// </summary>
	public abstract class FilenameHandle : IDisposable
	{
		/// <summary>
		/// Полный локальный путь к файлу (при сетевом доступе файл сначала скачивается в кэш).
		/// </summary>
		public abstract string GetLocalFullPath();

		/// <summary>
		/// Сохраняет изменённый локальный файл в хранилище звонка.
		/// </summary>
		public abstract void Commit();

		public virtual void Dispose()
		{
		}
	}
}
