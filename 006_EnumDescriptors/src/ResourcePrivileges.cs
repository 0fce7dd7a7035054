using System;
using EnumDescriptors;

namespace EnumDescriptors
{
	/// <summary>
	/// This is a 64-bit flag set. Bits 0, 4 and 7 are not assigned.
	/// </summary>
	[Flags]
	public enum ResourcePrivileges : long
	{
		RP_StateMonitoring = 1 << 1,
		RP_RecordEnabling = 1 << 2,
		RP_AudioMonitoring = 1 << 3,
		RP_SettingsChanging = 1 << 5,
		RP_SoundPlayback = 1 << 6,
		RP_LabelChanging = 1 << 8,
		RP_RecordsDestroying = 1 << 9,
		RP_RecordsExport = 1 << 10,
		RP_RecordsPrinting = 1 << 11,
		RP_LoadInEditor = 1 << 12,
		RP_DecodeFax = 1 << 13,
		RP_ViewFax = 1 << 14,
		RP_ColorLabelChange = 1 << 15,
		/// <summary>
		/// The wrapper's MaxValue ORs all of these members, so a new member here is granted by
		/// MaxValue automatically.
		/// </summary>
		RP_RecordsExportWithConverting = 1 << 16
	}
}

/// <summary>
/// The other names the parts use for these values: names only, not members, so that each value stays
/// one member of the enum (Enum.GetValues, the descriptors, the audit). In the global namespace, so
/// that they resolve also where EnumDescriptors is written out rather than imported.
/// </summary>
public static class ResourcePrivilegesNames
{
	extension(ResourcePrivileges)
	{
		/// <summary>
		/// The operator, group and department rights editors hand these pairs to the rights dialog
		/// as the rights it hides there: the two that only a recording channel has.
		/// </summary>
		public static ResourcePrivileges Access => ResourcePrivileges.RP_RecordEnabling;
		public static ResourcePrivileges QM => ResourcePrivileges.RP_SettingsChanging;
		public static ResourcePrivileges fiUse => ResourcePrivileges.RP_RecordEnabling;
		public static ResourcePrivileges fiDelayedSwitch => ResourcePrivileges.RP_SettingsChanging;
		public static ResourcePrivileges Read => ResourcePrivileges.RP_RecordEnabling;
		public static ResourcePrivileges Change => ResourcePrivileges.RP_SettingsChanging;
	}
}
