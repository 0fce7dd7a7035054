using System;
using System.IO;
using Dalc;

namespace FilenameSystem
{
	/// <summary>
	/// A call's file on the recording server: downloaded to the cache on first use
	/// (a file that is not on the server is not in the cache either: the callers check that it exists);
	/// Commit sends the local copy back to the server.
	/// </summary>
	internal sealed class NetworkFilenameHandle : FilenameHandle
	{
		private readonly string m_Filename;
		private readonly Call m_Call;
		private readonly FilenameManagerHttp m_Manager;
		private readonly bool m_IsVideo;

		public NetworkFilenameHandle(string filename, Call call, FilenameManagerHttp manager, bool isVideo)
		{
			m_Filename = filename;
			m_Call = call;
			m_Manager = manager;
			m_IsVideo = isVideo;
		}

		/// <summary>
		/// Sends a new file from the cache to the server and returns its handle.
		/// </summary>
		public static NetworkFilenameHandle CreateFile(string localFilename, Call call, FilenameManagerHttp manager, bool isVideo)
		{
			var handle = new NetworkFilenameHandle(Path.GetFileName(localFilename), call, manager, isVideo);
			handle.Commit();
			return handle;
		}

		public override string GetLocalFullPath()
		{
			string localPath = m_Manager.GetLocalFileNameByName(m_Call, null, m_Filename);
			if (!File.Exists(localPath) && IsOnServer())
			{
				using (var fm = m_Manager.CreateFileManager(m_Call))
				{
					string downloading = localPath + ".downloading";
					if (m_IsVideo)
						fm.DownloadVideo(downloading);
					else
						fm.Download(m_Filename, downloading);
					File.Move(downloading, localPath);
				}
			}
			return localPath;
		}

		private bool IsOnServer()
		{
			foreach (string name in m_Manager.GetFileNameList(m_Call, null))
			{
				if (string.Equals(m_IsVideo ? Path.GetFileNameWithoutExtension(name) : name, m_IsVideo ? "video" : m_Filename, StringComparison.OrdinalIgnoreCase))
					return true;
			}
			return false;
		}

		public override void Commit()
		{
			using (var fm = m_Manager.CreateFileManager(m_Call))
			{
				fm.Upload(m_Manager.GetLocalFileNameByName(m_Call, null, m_Filename), m_Filename);
			}
		}
	}
}
