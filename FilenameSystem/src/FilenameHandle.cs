using System;

namespace FilenameSystem
{
	/// <summary>
	/// A call's file: its local path and writing changes back to the storage.
	/// </summary>
	public abstract class FilenameHandle : IDisposable
	{
		/// <summary>
		/// Full local path of the file (with network access the file is first downloaded to the cache).
		/// </summary>
		public abstract string GetLocalFullPath();

		/// <summary>
		/// Saves the changed local file to the call's storage.
		/// </summary>
		public abstract void Commit();

		public virtual void Dispose()
		{
		}
	}
}
