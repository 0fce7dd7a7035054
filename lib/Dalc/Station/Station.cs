using System;

namespace Dalc
{
    /// <summary>
    /// Станция записи ([dbo].[Station]) и установленные на ней модули
    /// </summary>
    public class Station
    {
        /// <summary>
        /// Биты модулей в InstalledModules
        /// </summary>
        [Flags]
        public enum Modules : uint
        {
            None = 0,
            SoundBlock = 1,
            Archiver = 2,
            Fax = 4,
            Gateway = 16,
            VideoRecorder = 32,
        }

        public Guid StationID { get; set; }
        public string StationName { get; set; }
        public string Address { get; set; }
        public uint InstalledModules { get; set; }
        public bool RaidInstalled { get; set; }

        public bool SoundblockModule { get { return IsInstalled(Modules.SoundBlock); } }
        public bool ArchiverModule { get { return IsInstalled(Modules.Archiver); } }
        public bool FaxModule { get { return IsInstalled(Modules.Fax); } }
        public bool GatewayModule { get { return IsInstalled(Modules.Gateway); } }
        public bool VideoRecorderModule { get { return IsInstalled(Modules.VideoRecorder); } }

        private bool IsInstalled(Modules _module)
        {
            return (InstalledModules & (uint)_module) != 0;
        }

        public override string ToString()
        {
            return StationName;
        }
    }
}
