// Stand-in for the recording file server's address scheme as the engines open it (the audio engine, the waveform
// reader, the video window): sl2://<user>:<md5 of user and password>@<host>/<path>[?ssl=1], where <path> is
// <callId>/<startMs>/<file> (a call's file; "video" its video) or video/<videoId> (an operator's screen recording,
// the video of that folder). The file is fetched from the server through FileManager into a local copy.
using System;
using System.IO;
using System.Linq;

namespace NetworkFileLibWrapper
{
    public static class Sl2Address
    {
        private const string Scheme = "sl2";

        /// <summary>The local copy of the file an sl2:// address names, fetched now; any other name as it is.</summary>
        public static string GetLocalPath(string fileName)
        {
            if (fileName == null || !fileName.StartsWith(Scheme + "://", StringComparison.OrdinalIgnoreCase))
                return fileName;
            var address = new Uri(fileName);
            string[] user = address.UserInfo.Split(new[] { ':' }, 2).Select(Uri.UnescapeDataString).ToArray();
            string[] path = address.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
            string folder = Path.Combine(Path.GetTempPath(), Scheme);
            Directory.CreateDirectory(folder);
            string local = Path.Combine(folder, string.Join("_", path));
            string downloading = local + ".downloading";
            string host = (address.Query.Contains("ssl=1") ? "https://" : "http://") + address.Authority;
            using (var manager = new FileManager(host, user[0], user[1], path[0], path[1]))
            {
                if (path.Length == 3)
                    manager.Download(path[2], downloading);
                else
                    manager.DownloadVideo(downloading);
            }
            File.Delete(local);
            File.Move(downloading, local);
            return local;
        }
    }
}
