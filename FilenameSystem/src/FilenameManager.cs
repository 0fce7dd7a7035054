using System.Collections.Generic;
using Dalc;

namespace FilenameSystem
{
	/// <summary>
	/// Access to a call's files: by name, by extension, the list, attaching and removing.
	/// The files are in the recordings folder (file system access) or on the recording server (HTTP).
	/// </summary>
	public interface FilenameManager
	{
		FilenameHandle GetFileNameByExtension(Call call, string folder, string extension);

		string GetLocalFileNameByExtension(Call call, string folder, string extension);

		FilenameHandle GetFileNameByName(Call call, string folder, string filename);

		FilenameHandle GetVideoFileNameByName(Call call, string folder, string filename);

		string GetLocalFileNameByName(Call call, string folder, string filename);

		List<string> GetFileNameList(Call call, string folder);

		FilenameHandle AttachNewFile(Call call, string localFilename);

		bool FileExists(Call call, string folder, string extension);

		void RemoveFile(Call call, string folder);
	}
}
