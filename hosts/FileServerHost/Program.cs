// Stand-in for the recording file server host: a small program that serves the recordings folder db/
// names (constant RecordingFolder; a call's files lie in <callId>/<start in ms>/) over HTTP with the
// file server stand-in of NetworkFileLibWrapper, at the address of the database's recording access
// setting (constant RecordingAccess: host:port of this machine), as the player downloads them. It runs
// until its input ends.
using System;
using System.IO;
using Dalc;
using NetworkFileLibWrapper;

namespace FileServerHost
{
    internal static class Program
    {
        private static void Main()
        {
            string folder = ConstantsDalc.GetConstant("RecordingFolder");
            Directory.CreateDirectory(folder);
            var server = new FileServer(folder, ConstantsDalc.GetConstant("RecordingAccess"));
            Console.WriteLine("File server: {0} at http://{1}", folder, server.Host);
            Console.In.ReadToEnd();
            Environment.Exit(0);
        }
    }
}
