/*
 * Maps a call to file names and keeps that call's files on a remote HTTP or HTTPS service through
 * FileManager. The constructor fixes the base URL, the user and an MD5 credential.
 * CreateFileManager combines these with the call ID and the UTC start time in milliseconds to
 * build a per-call FileManager, and each listing or removal disposes it when done. Names come from
 * the call's start time and ID plus an extension, so FileExists rebuilds the same name and checks
 * it against the server's JSON file list. Local paths are joined under the configured path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Text;
using Dalc;
using Genname;
using NetworkFileLibWrapper;
using RALMEFEN.Utils;

namespace FilenameSystem
{
	internal sealed class FilenameManagerHttp : FilenameManager
	{
        /// <summary>
        /// Used only to build local paths and for logging; remote names never include it.
        /// </summary>
        private readonly string m_Path;
		private readonly string m_Host;
        private readonly string m_User;
        private readonly string m_HashedPassword;

        private static ILogTool m_Log = Log.GetLogger(typeof(FilenameManagerHttp));

        [DataContract]
        public class Files
        {
            [DataMember(Name = "FileList")]
            public string[] FileList { get; protected set; }
        }

		public FilenameManagerHttp(string path, string host, bool useSsl, string user, string password)
		{
			if (string.IsNullOrWhiteSpace(path))
			{
				throw new ArgumentException("Path cannot be null or empty");
			}

            m_Path = path;

            m_User = user;

            using (var md5 = MD5.Create())
            {
                // Only the MD5 of user name followed by password is kept, as lowercase hex; a null
                // user or password concatenates as empty.
                m_HashedPassword = GetMd5Hash(md5, m_User + password);
            }
            
            m_Log.Information("HTTP mode enabled, path = {0}", m_Path);

			m_Host = string.Format("http{0}://{1}", useSsl ? "s" : "", host);

            FileManager.InitLog("http_log.xml");
		}

        public string GetPath()
        {
            return m_Path;
        }

       /// <summary>
       /// The folder argument is ignored, so the name depends only on the call and the extension.
       /// </summary>
       public FilenameHandle GetFileNameByExtension(Call call, string folder, string extension)
       {
           var filename = GetFilenameByExtension(call, extension);
           return new NetworkFilenameHandle(filename, call, this, false);
       }

		private static string GetFilenameByExtension(Call call, string extension)
        {
            return FileNameGenerator.GetFileName(call.StartTime, call.CallID) + "." + extension;
        }

		public string GetLocalFileNameByExtension(Call call, string folder, string extension)
		{
			var filename = GetFilenameByExtension(call, extension);
			return Path.Combine(m_Path, filename);
		}

        public FilenameHandle GetFileNameByName(Call call, string folder, string filename)
        {
            return new NetworkFilenameHandle(filename, call, this, false);
        }

        public FilenameHandle GetVideoFileNameByName(Call call, string folder, string filename)
        {
            // The directory part is stripped, so "a/b/clip.mp4" becomes "clip.mp4".
            // GetFileNameByName passes the name unchanged.
            return new NetworkFilenameHandle(Path.GetFileName(filename), call, this, true);
        }
        
		public string GetLocalFileNameByName(Call call, string folder, string filename)
		{
			return Path.Combine(m_Path, filename);
		}

        internal FileManager CreateFileManager(Call call)
        {
            // The start time is converted to UTC before the millisecond conversion, so the value
            // does not depend on the machine's time zone.
            return new FileManager(m_Host, m_User, m_HashedPassword, call.CallID.ToString(),
                                   FileNameGenerator.ConvertToMs(call.StartTime.ToUniversalTime()).ToString());
        }

        public List<string> GetFileNameList(Call call, string folder)
        {
            // The using block disposes the FileManager even if listing or parsing throws.
            using (var fm = CreateFileManager(call))
            {
                var json = fm.GetFileList();

                var files = Deserialize<Files>(json);

                // If the JSON has no FileList member, FileList stays null and the List constructor
                // throws ArgumentNullException.
                return new List<string>(files.FileList);
            }
        }

        public FilenameHandle AttachNewFile(Call call, string localFilename)
        {
            return NetworkFilenameHandle.CreateFile(localFilename, call, this, false);
        }

        public bool FileExists(Call call, string folder, string extension)
        {
            // Each check fetches the whole list from the server again.
            var fileNames = GetFileNameList(call, folder);
            var filename = GetFilenameByExtension(call, extension);

            foreach (var file in fileNames)
            {
                // The comparison ignores case, so "X.WAV" matches "x.wav".
                if (string.Compare(file, filename, true) == 0)
                {
                    return true;
                }
            }

            return false;
        }

        public void RemoveFile(Call call, string folder)
        {
            using (var filemanager = CreateFileManager(call))
            {
                filemanager.Remove();
            }
        }

        private static string GetMd5Hash(MD5 md5Hash, string input)
        {
            // Convert the input string to a byte array and compute the hash.
            byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));

            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            var sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                // "x2" pads each byte to two digits, so the 16 MD5 bytes always give 32
                // characters.
                sBuilder.Append(data[i].ToString("x2"));
            }

            // Return the hexadecimal string.
            return sBuilder.ToString();            
        }
        
        /// <summary>
        /// The instance is created only to get its runtime type, so T needs a public parameterless
        /// constructor. The JSON text is turned into UTF-16 bytes for the serializer.
        /// </summary>
        private static T Deserialize<T>(string json)
        {
            var instance = Activator.CreateInstance<T>();
            using (var ms = new MemoryStream(Encoding.Unicode.GetBytes(json)))
            {
                var serializer = new DataContractJsonSerializer(instance.GetType());
                return (T) serializer.ReadObject(ms);
            }
        }
    }
}
