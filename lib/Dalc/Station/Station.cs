/*
 * Holds one row of [dbo].[Station] and derives the per-module flags from the bit mask in
 * InstalledModules.
 */
using System;
using DomainModel;

namespace Dalc
{
    /// <summary>
    /// Станция записи ([dbo].[Station]) и установленные на ней модули
    /// </summary>
    public class Station
    {
        public Guid StationID { get; set; }
        public string StationName { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// Bit mask of installed modules; each ...Module property tests one StationModules bit of
        /// it.
        /// </summary>
        public uint InstalledModules { get; set; }
        public bool RaidInstalled { get; set; }

        public bool SoundblockModule { get { return IsInstalled(StationModules.SoundBlock); } }
        public bool ArchiverModule { get { return IsInstalled(StationModules.Archiver); } }
        public bool FaxModule { get { return IsInstalled(StationModules.Fax); } }
        public bool GatewayModule { get { return IsInstalled(StationModules.Gateway); } }
        public bool VideoRecorderModule { get { return IsInstalled(StationModules.VideoRecorder); } }

        private bool IsInstalled(StationModules _module)
        {
            // A module counts as installed when any bit of its value is set in the mask, so
            // InstalledModules = 0 makes every module property false.
            return (InstalledModules & (uint)_module) != 0;
        }

        public override string ToString()
        {
            return StationName;
        }
    }
}
