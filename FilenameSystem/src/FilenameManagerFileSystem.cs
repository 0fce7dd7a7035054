/*
 * Maps a call's files to local paths built from the call's start time, source ID and call ID, and
 * works on those files directly in the file system. Every path starts from the base name given by
 * FileNameGenerator.CreateFileName. A call's files share that base name and differ only in
 * extension, so listing and deleting match the pattern base name plus ".*". Handles are plain
 * local paths whose Commit does nothing, because files are written straight to their final place.
 */
using System.Collections.Generic;
using System.IO;
using Dalc;
using Genname;

namespace FilenameSystem
{
	/// <summary>
	/// File system access: a call's files lie side by side in the recordings folder
	/// (folder \ date \ source \ name.extension).
	/// </summary>
	internal sealed class FilenameManagerFileSystem : FilenameManager
	{
		private sealed class LocalFilenameHandle : FilenameHandle
		{
			private readonly string m_FullPath;

			public LocalFilenameHandle(string fullPath)
			{
				m_FullPath = fullPath;
			}

			public override string GetLocalFullPath()
			{
				return m_FullPath;
			}

			// the file is already in its place
			public override void Commit()
			{
			}
		}

		/// <summary>
		/// Returns a full path without extension; its directory is the call's folder, which the
		/// name, list and delete methods use.
		/// </summary>
		private static string GetBaseName(Call call, string folder)
		{
			return FileNameGenerator.CreateFileName(folder, call.m_StartTime, call.m_SourceID, call.CallID);
		}

		public FilenameHandle GetFileNameByExtension(Call call, string folder, string extension)
		{
			return new LocalFilenameHandle(GetLocalFileNameByExtension(call, folder, extension));
		}

		public string GetLocalFileNameByExtension(Call call, string folder, string extension)
		{
			// The extension is given without a dot: "wav" yields the base name + ".wav".
			return GetBaseName(call, folder) + "." + extension;
		}

		public FilenameHandle GetFileNameByName(Call call, string folder, string filename)
		{
			return new LocalFilenameHandle(GetLocalFileNameByName(call, folder, filename));
		}

		public FilenameHandle GetVideoFileNameByName(Call call, string folder, string filename)
		{
			// Unlike GetFileNameByName, this puts the file directly under folder rather than in
			// the call's folder, and the call is not used.
			return new LocalFilenameHandle(Path.Combine(folder, filename));
		}

		public string GetLocalFileNameByName(Call call, string folder, string filename)
		{
			// Places the given name in the call's folder. The name need not share the call's base
			// name, and if it does not, GetFileNameList will not find the file.
			return Path.Combine(Path.GetDirectoryName(GetBaseName(call, folder)), filename);
		}

		public List<string> GetFileNameList(Call call, string folder)
		{
			string baseName = GetBaseName(call, folder);
			string dir = Path.GetDirectoryName(baseName);
			var list = new List<string>();
			// A missing folder gives an empty list instead of an exception; the names are returned
			// without their folder.
			if (Directory.Exists(dir))
			{
				foreach (string file in Directory.GetFiles(dir, Path.GetFileName(baseName) + ".*"))
				{
					list.Add(Path.GetFileName(file));
				}
			}
			return list;
		}

		// the file is already in the call's folder
		public FilenameHandle AttachNewFile(Call call, string localFilename)
		{
			return new LocalFilenameHandle(localFilename);
		}

		public bool FileExists(Call call, string folder, string extension)
		{
			return File.Exists(GetLocalFileNameByExtension(call, folder, extension));
		}

		/// <summary>
		/// Deletes all files of the call, then the source and date folders left empty.
		/// </summary>
		public void RemoveFile(Call call, string folder)
		{
			string dir = Path.GetDirectoryName(GetBaseName(call, folder));
			// Files are deleted first, because a folder is removed only once it is empty.
			foreach (string name in GetFileNameList(call, folder))
			{
				File.Delete(Path.Combine(dir, name));
			}
			// Climbs at most two levels above the files, stopping at the first folder that is
			// missing or not empty, so folder itself is not reached by this loop.
			for (int i = 0; i < 2 && Directory.Exists(dir) && Directory.GetFileSystemEntries(dir).Length == 0; i++)
			{
				Directory.Delete(dir);
				dir = Path.GetDirectoryName(dir);
			}
		}
	}
}
