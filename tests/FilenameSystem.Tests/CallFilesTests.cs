/*
 * Takes one call's files through both FilenameManager modes in a throw-away folder tree. The
 * file-system manager works under a recordings folder that the test passes in. The network manager
 * reaches a FileServer serving a store folder laid out per call, and it keeps local copies in a
 * cache folder. Each test first creates files under names the manager gives it, then lists, opens
 * and attaches them, and finally removes them all.
 */
using System;
using System.IO;
using System.Linq;
using Dalc;
using FilenameSystem;
using Genname;
using NetworkFileLibWrapper;
using Xunit;

namespace FilenameSystem.Tests
{
    /// <summary>
    /// A call's files as the calls table reaches them: listed, opened, attached and removed,
    /// in the recordings folder (file access) and on the recording file server (HTTP access).
    /// </summary>
    public class CallFilesTests : IDisposable
    {
        /// <summary>
        /// The root is unique per test, because xUnit makes a new instance for each test; Dispose
        /// deletes it with everything below it.
        /// </summary>
        private readonly string m_Root = Path.Combine(Path.GetTempPath(), "callfiles-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Random ids keep this call's folders and names apart from those of any other run.
        /// </summary>
        private readonly Call m_Call = new Call { CallID = Guid.NewGuid(), m_SourceID = Guid.NewGuid() };

        public CallFilesTests()
        {
            // Field and property get one value, so whichever one the manager reads gives the same
            // names.
            m_Call.m_StartTime = m_Call.StartTime = new DateTime(2024, 3, 5, 10, 20, 30);
            Directory.CreateDirectory(m_Root);
        }

        public void Dispose()
        {
            Directory.Delete(m_Root, true);
        }

        [Fact]
        public void FileSystemListsAttachesAndRemovesTheCallsFiles()
        {
            FilenameManager manager = FilenameManagerFactory.CreateInstanceForFileSystem();
            string folder = Path.Combine(m_Root, "rec");
            string wav = manager.GetLocalFileNameByExtension(m_Call, folder, "wav");
            // The returned path may lie in folders that do not exist yet, so they are created
            // before the file is written.
            Directory.CreateDirectory(Path.GetDirectoryName(wav));
            File.WriteAllText(wav, "pcm");

            Assert.True(manager.FileExists(m_Call, folder, "wav"));
            // FileExists matches by extension: the wav is present and no doc exists yet.
            Assert.False(manager.FileExists(m_Call, folder, "doc"));

            // a new document next to the recording is attached as it is
            string doc = manager.GetLocalFileNameByExtension(m_Call, folder, "doc");
            File.WriteAllText(doc, "text");
            // In file mode AttachNewFile takes the full path, and the handle points at that same
            // file.
            using (FilenameHandle handle = manager.AttachNewFile(m_Call, doc))
                Assert.Equal(doc, handle.GetLocalFullPath());

            // The list holds bare file names, compared after sorting.
            Assert.Equal(new[] { Path.GetFileName(doc), Path.GetFileName(wav) }, manager.GetFileNameList(m_Call, folder).OrderBy(n => n));
            Assert.Equal(wav, manager.GetFileNameByName(m_Call, folder, Path.GetFileName(wav)).GetLocalFullPath());

            // removing takes the files, then the emptied source and date folders
            manager.RemoveFile(m_Call, folder);
            Assert.Empty(manager.GetFileNameList(m_Call, folder));
            Assert.Empty(Directory.GetFileSystemEntries(folder));
        }

        [Fact]
        public void ServerListsDownloadsAttachesAndRemovesTheCallsFiles()
        {
            string store = Path.Combine(m_Root, "server");
            string cache = Path.Combine(m_Root, "cache");
            Directory.CreateDirectory(cache);
            // The server keeps a call's files under store/CallID/start time in UTC milliseconds,
            // and the recording is named from the local start time and the id.
            string callDir = Path.Combine(store, m_Call.CallID.ToString(), FileNameGenerator.ConvertToMs(m_Call.StartTime.ToUniversalTime()).ToString());
            Directory.CreateDirectory(callDir);
            string wavName = FileNameGenerator.GetFileName(m_Call.StartTime, m_Call.CallID) + ".wav";
            File.WriteAllText(Path.Combine(callDir, wavName), "pcm");

            using (var server = new FileServer(store))
            {
                // The folder is passed as null from here on, since files come from the server and
                // the cache.
                FilenameManager manager = FilenameManagerFactory.CreateInstanceForNetworkMode(cache, server.Host, false, "Guest", "");

                Assert.Equal(new[] { wavName }, manager.GetFileNameList(m_Call, null));
                Assert.True(manager.FileExists(m_Call, null, "wav"));

                // opening the recording downloads it into the cache
                string local = manager.GetFileNameByExtension(m_Call, null, "wav").GetLocalFullPath();
                // The downloaded copy sits directly in the cache under the server's file name.
                Assert.Equal(Path.Combine(cache, wavName), local);
                Assert.Equal("pcm", File.ReadAllText(local));

                // a document made in the cache goes up to the server, and its edits with Commit
                string doc = manager.GetLocalFileNameByExtension(m_Call, null, "doc");
                File.WriteAllText(doc, "draft");
                // Here AttachNewFile takes only the name of the file in the cache and uploads it
                // at once, as the next assert reads the file from the call's server folder.
                FilenameHandle docHandle = manager.AttachNewFile(m_Call, Path.GetFileName(doc));
                Assert.Equal("draft", File.ReadAllText(Path.Combine(callDir, Path.GetFileName(doc))));
                File.WriteAllText(docHandle.GetLocalFullPath(), "final");
                // Edits stay local until Commit uploads them.
                docHandle.Commit();
                Assert.Equal("final", File.ReadAllText(Path.Combine(callDir, Path.GetFileName(doc))));

                manager.RemoveFile(m_Call, null);
                Assert.Empty(manager.GetFileNameList(m_Call, null));
            }
        }
    }
}
