/*
 * Per-resource privilege bits stored in a long, one bit per member. Bits 0, 4 and 7 are left
 * unused, and every shift fits in an int.
 */
using System;

namespace EnumDescriptors
{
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
		RP_RecordsExportWithConverting = 1 << 16
	}
}
