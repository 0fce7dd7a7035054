// Stand-in for NetworkFileLibWrapper.FileManager, the client of the recording file server.
// The host is "http(s)://" followed either by a folder path (the files of a call lie in
// <folder>/<callId>/<startMs>/, the video is the file named video.*) or by the host:port of a
// server that serves the same layout over HTTP (FileServer below does so on loopback).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace NetworkFileLibWrapper
{
    /// <summary>
    /// The host decides the mode. If the text after :// is a rooted folder that exists, the call's
    /// files live in a local folder; otherwise they sit under an HTTP base URL, with user and hash
    /// sent as query parameters. Each operation then works on that folder or sends GET, PUT or
    /// DELETE to the URL. Once InitLog has named a file in the temp folder, every open, download,
    /// upload and remove is logged there. Copy streams 32 KB blocks and stops early when the
    /// progress callback returns nonzero.
    /// </summary>
    public class FileManager : IDisposable
    {
        private static string m_LogPath;

        private readonly string m_Folder;   // folder mode
        private readonly string m_BaseUrl;  // http mode
        private readonly string m_Query;
        private readonly Func<double, double, int> m_Progress;

        public FileManager(string host, string user, string hashedPassword, string callId, string startMs)
            : this(host, user, hashedPassword, callId, startMs, null)
        {
        }

        public FileManager(string host, string user, string hashedPassword, string callId, string startMs, Func<double, double, int> progress)
        {
            m_Progress = progress;
            string rest = host.Substring(host.IndexOf("://", StringComparison.Ordinal) + 3);
            if (Path.IsPathRooted(rest) && Directory.Exists(rest))
                m_Folder = Path.Combine(rest, callId, startMs);
            else
                m_BaseUrl = host.TrimEnd('/') + "/" + callId + "/" + startMs + "/";
            m_Query = "?user=" + Uri.EscapeDataString(user ?? "") + "&hash=" + Uri.EscapeDataString(hashedPassword ?? "");
            WriteLog("open " + callId + " " + startMs + " as " + user);
        }

        public static void InitLog(string fileName)
        {
            m_LogPath = Path.Combine(Path.GetTempPath(), fileName);
        }

        private static void WriteLog(string line)
        {
            if (m_LogPath != null)
                lock (typeof(FileManager))
                    File.AppendAllText(m_LogPath, DateTime.Now.ToString("s") + " " + line + Environment.NewLine);
        }

        /// <summary>JSON {"FileList":[names]} of the call's files.</summary>
        public string GetFileList()
        {
            if (m_BaseUrl != null)
                using (var client = new WebClient())
                    return client.DownloadString(m_BaseUrl + m_Query);
            var names = Directory.Exists(m_Folder) ? Directory.GetFiles(m_Folder).Select(Path.GetFileName) : new string[0];
            return "{\"FileList\":[" + string.Join(",", names.Select(n => "\"" + n.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"")) + "]}";
        }

        public void Download(string fileName, string localPath)
        {
            WriteLog("download " + fileName);
            Copy(fileName, localPath);
        }

        public void DownloadVideo(string localPath)
        {
            WriteLog("download video");
            Copy("video", localPath);
        }

        /// <summary>Stores a local file among the call's files under the given name.</summary>
        public void Upload(string localPath, string fileName)
        {
            WriteLog("upload " + fileName);
            if (m_BaseUrl != null)
            {
                using (var client = new WebClient())
                    client.UploadData(m_BaseUrl + Uri.EscapeDataString(fileName) + m_Query, "PUT", File.ReadAllBytes(localPath));
                return;
            }
            Directory.CreateDirectory(m_Folder);
            File.Copy(localPath, Path.Combine(m_Folder, fileName), true);
        }

        /// <summary>Removes all the call's files.</summary>
        public void Remove()
        {
            WriteLog("remove");
            if (m_BaseUrl != null)
            {
                var request = WebRequest.Create(m_BaseUrl + m_Query);
                request.Method = "DELETE";
                request.GetResponse().Close();
                return;
            }
            if (Directory.Exists(m_Folder))
                Directory.Delete(m_Folder, true);
        }

        private void Copy(string fileName, string localPath)
        {
            Stream source;
            long total;
            if (m_BaseUrl != null)
            {
                var response = WebRequest.Create(m_BaseUrl + Uri.EscapeDataString(fileName) + m_Query).GetResponse();
                source = response.GetResponseStream();
                total = response.ContentLength;
            }
            else
            {
                string path = Path.Combine(m_Folder, fileName);
                if (fileName == "video")
                    path = Directory.GetFiles(m_Folder, "video.*").FirstOrDefault() ?? path;
                source = File.OpenRead(path);
                total = source.Length;
            }
            using (source)
            using (var target = File.Create(localPath))
            {
                var buffer = new byte[32768];
                long done = 0;
                int read;
                while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
                {
                    target.Write(buffer, 0, read);
                    done += read;
                    if (m_Progress != null && m_Progress(done, Math.Max(total, done)) != 0)
                        break;
                }
            }
        }

        public void Dispose()
        {
        }
    }
}
