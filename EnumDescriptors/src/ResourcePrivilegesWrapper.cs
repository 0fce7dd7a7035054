/*
 * Wraps a ResourcePrivileges bit set together with a separate flag that gates most record-handling
 * permissions. Each Can* property tests one bit with &. Sound playback, labels, destroying,
 * export, printing, editor, fax and colour labels also require the flag. State monitoring, record
 * enabling, audio monitoring, settings, channel colour label and CanPlaybackAnyFile test the bit
 * alone. Wrappers combine with & and | on both parts, and MinValue and MaxValue give the empty and
 * full sets.
 */
using System;

namespace EnumDescriptors
{
	public class ResourcePrivilegesWrapper
	{
		private readonly ResourcePrivileges m_Privileges;
		/// <summary>
		/// Stays false when the single-argument constructor is used, so every gated property then
		/// returns false, whatever bits are set.
		/// </summary>
		private readonly bool m_CanWorkWithBwUnprocessed;

		public ResourcePrivilegesWrapper(ResourcePrivileges privileges)
		{
			m_Privileges = privileges;
		}

		public ResourcePrivilegesWrapper(ResourcePrivileges privileges, bool canWorkWithBwUnprocessed)
		{
			m_Privileges = privileges;
			m_CanWorkWithBwUnprocessed = canWorkWithBwUnprocessed;
		}

		public bool CanStateMonitoring
		{
			get { return (m_Privileges & ResourcePrivileges.RP_StateMonitoring) != 0; }
		}

		public bool CanRecordEnabling
		{
			get { return (m_Privileges & ResourcePrivileges.RP_RecordEnabling) != 0; }
		}

		public bool CanAudioMonitoring
		{
			get { return (m_Privileges & ResourcePrivileges.RP_AudioMonitoring) != 0; }
		}

		public bool CanSettingsChanging
		{
			get { return (m_Privileges & ResourcePrivileges.RP_SettingsChanging) != 0; }
		}

		public bool CanChannelColorLabelChange
		{
			get { return (m_Privileges & ResourcePrivileges.RP_ColorLabelChange) != 0; }
		}

		public bool CanSoundPlayback
		{
			get { return m_CanWorkWithBwUnprocessed && (m_Privileges & ResourcePrivileges.RP_SoundPlayback) != 0; }
		}

		public bool CanPlaybackAnyFile
		{
			// Tests the same RP_SoundPlayback bit as CanSoundPlayback but ignores the flag: with
			// the bit set and the flag false, this is true while CanSoundPlayback is false.
			get { return (m_Privileges & ResourcePrivileges.RP_SoundPlayback) != 0; }
		}

		public bool CanLabelChanging
		{
			get { return m_CanWorkWithBwUnprocessed && (m_Privileges & ResourcePrivileges.RP_LabelChanging) != 0; }
		}

		public bool CanRecordsDestroying
		{
			get { return m_CanWorkWithBwUnprocessed && (m_Privileges & ResourcePrivileges.RP_RecordsDestroying) != 0; }
		}

		public bool CanRecordsExport
		{
			get { return m_CanWorkWithBwUnprocessed && (m_Privileges & ResourcePrivileges.RP_RecordsExport) != 0; }
		}

		public bool CanRecordsExportWithConverting
		{
			get { return m_CanWorkWithBwUnprocessed && (m_Privileges & ResourcePrivileges.RP_RecordsExportWithConverting) != 0; }
		}

		public bool CanRecordsPrinting
		{
			get { return m_CanWorkWithBwUnprocessed && (m_Privileges & ResourcePrivileges.RP_RecordsPrinting) != 0; }
		}

		public bool CanLoadInEditor
		{
			get { return m_CanWorkWithBwUnprocessed && (m_Privileges & ResourcePrivileges.RP_LoadInEditor) != 0; }
		}

		public bool CanDecodeFax
		{
			get { return m_CanWorkWithBwUnprocessed && (m_Privileges & ResourcePrivileges.RP_DecodeFax) != 0; }
		}

		public bool CanViewFax
		{
			get { return m_CanWorkWithBwUnprocessed && (m_Privileges & ResourcePrivileges.RP_ViewFax) != 0; }
		}

		/// <summary>
		/// Uses the same bit as CanChannelColorLabelChange, but also requires the flag.
		/// </summary>
		public bool CanColorLabelChange
		{
			get { return m_CanWorkWithBwUnprocessed && (m_Privileges & ResourcePrivileges.RP_ColorLabelChange) != 0; }
		}

		public static ResourcePrivilegesWrapper operator &(ResourcePrivilegesWrapper p1, ResourcePrivilegesWrapper p2)
		{
			// Intersects both parts, and both operands must be non-null because their fields are
			// read directly. For example, ({SoundPlayback, ViewFax}, true) & ({SoundPlayback},
			// false) gives ({SoundPlayback}, false).
			return new ResourcePrivilegesWrapper(p1.m_Privileges & p2.m_Privileges, p1.m_CanWorkWithBwUnprocessed & p2.m_CanWorkWithBwUnprocessed);
		}

		public static ResourcePrivilegesWrapper operator |(ResourcePrivilegesWrapper p1, ResourcePrivilegesWrapper p2)
		{
			// Unions both parts, so the result's gated properties are enabled if either operand's
			// flag is true.
			return new ResourcePrivilegesWrapper(p1.m_Privileges | p2.m_Privileges, p1.m_CanWorkWithBwUnprocessed | p2.m_CanWorkWithBwUnprocessed);
		}

		private static readonly ResourcePrivilegesWrapper m_MinValue;

		public static ResourcePrivilegesWrapper MinValue
		{
			get { return m_MinValue; }
		}

		private static readonly ResourcePrivilegesWrapper m_MaxValue;

		public static ResourcePrivilegesWrapper MaxValue
		{
			get { return m_MaxValue; }
		}

		static ResourcePrivilegesWrapper()
		{
			// Has no bits and a false flag, so every Can* property of MinValue is false.
			m_MinValue = new ResourcePrivilegesWrapper((ResourcePrivileges)0);
			ResourcePrivileges allPrivileges = (ResourcePrivileges)0;
			// ORs every defined member, giving bits 1 to 3, 5, 6 and 8 to 16 (0x1FF6E); a member
			// added to ResourcePrivileges joins MaxValue automatically.
			foreach (ResourcePrivileges privilege in Enum.GetValues(typeof(ResourcePrivileges)))
			{
				allPrivileges |= privilege;
			}

			// The true flag makes every gated property of MaxValue true as well.
			m_MaxValue = new ResourcePrivilegesWrapper(allPrivileges, true);
		}

		public override bool Equals(object obj)
		{
			// Equality needs both the bit set and the flag to match; null or any other type
			// compares unequal.
			if (obj is ResourcePrivilegesWrapper)
			{
				ResourcePrivilegesWrapper resourcePrivilegesWrapper = obj as ResourcePrivilegesWrapper;
				return m_Privileges == resourcePrivilegesWrapper.m_Privileges && m_CanWorkWithBwUnprocessed == resourcePrivilegesWrapper.m_CanWorkWithBwUnprocessed;
			}
			else
			{
				return false;
			}
		}
	}
}
