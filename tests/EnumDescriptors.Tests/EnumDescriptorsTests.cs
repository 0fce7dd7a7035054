/*
 * Checks the descriptors EnumHelper lists for the public enums, matched by type name and by each
 * member's value as a long. It also checks ResourcePrivilegesWrapper, which turns a
 * ResourcePrivileges flag set and a boolean switch into Can… properties. Wrappers combine with &
 * and | and compare by value.
 */
using System;
using System.Linq;
using EnumDescriptors;
using Xunit;

namespace EnumDescriptors.Tests
{
    public class EnumDescriptorsTests
    {
        // Job: the localized descriptors of every public enum, as the parts list them.
        [Fact]
        public void GetDescriptors_DescribesEveryPublicEnumWithEachMember()
        {
            var descriptors = EnumHelper.GetDescriptors().ToList();

            Assert.Contains(descriptors, d => d.Name == "ReportGroup");
            var privileges = descriptors.Single(d => d.Name == "GlobalPrivileges");
            // There is one descriptor value per member, so the count must equal Enum.GetValues for
            // the same type.
            Assert.Equal(Enum.GetValues(typeof(GlobalPrivileges)).Length, privileges.Values.Count);
            var last = privileges.Values.First(v => v.IntValue == (long)GlobalPrivileges.GP_SecurityAdministrator);
            // Each value is described by a text of its own; the languages without one fall back to it.
            Assert.Equal("Security administrator", last.ValueEn);
            Assert.Equal(last.ValueEn, last.ValueRu);
            Assert.Equal(last.ValueEn, last.ValueIt);
            // Members are looked up by their cast value rather than by position, so the texts must
            // follow the values.
            Assert.Equal("Call started", descriptors.Single(d => d.Name == "MessageID").Values.Single(v => v.IntValue == (long)MessageID.CallStarted).ValueEn);
            Assert.Equal("Score cards", descriptors.Single(d => d.Name == "ReportGroup").Values.Single(v => v.IntValue == (long)ReportGroup.ScoreCards).ValueEn);
        }

        // The 64-bit flag sets keep their high bits and bit 31 stays positive.
        [Fact]
        public void GetDescriptors_KeepsLongFlagValuesAndNegativeMembers()
        {
            var descriptors = EnumHelper.GetDescriptors().ToList();
            var privileges = descriptors.Single(d => d.Name == "GlobalPrivileges").Values;

            // 1L << 40 only fits a 64-bit value, and 1L << 31 must stay 2147483648 rather than
            // becoming int.MinValue through a 32-bit cast.
            Assert.Contains(privileges, v => v.IntValue == 1L << 40);
            Assert.Contains(privileges, v => v.IntValue == 1L << 31);
            Assert.DoesNotContain(privileges, v => v.IntValue < 0);
            // Values keep member order, and a member that is itself negative keeps its sign, here
            // -1.
            Assert.Equal(-1L, descriptors.Single(d => d.Name == "SL2Module").Values.Last().IntValue);
        }

        // Job: one resource's rights, with the switch that gates the record rights.
        [Fact]
        public void ResourcePrivileges_SwitchGatesRecordRights()
        {
            var flags = ResourcePrivileges.RP_SoundPlayback | ResourcePrivileges.RP_ColorLabelChange;

            // With the switch off, the two flags show only through CanPlaybackAnyFile and
            // CanChannelColorLabelChange; the record rights stay false.
            var off = new ResourcePrivilegesWrapper(flags);
            Assert.True(off.CanPlaybackAnyFile);
            Assert.True(off.CanChannelColorLabelChange);
            Assert.False(off.CanSoundPlayback);
            Assert.False(off.CanColorLabelChange);

            // With the switch on, the record rights follow the flags, while RP_RecordsExport,
            // which is not in the set, stays false.
            var on = new ResourcePrivilegesWrapper(flags, true);
            Assert.True(on.CanSoundPlayback);
            Assert.True(on.CanColorLabelChange);
            Assert.False(on.CanRecordsExport);
        }

        [Fact]
        public void ResourcePrivileges_CombineAndBounds()
        {
            var a = new ResourcePrivilegesWrapper(ResourcePrivileges.RP_RecordsExport | ResourcePrivileges.RP_ViewFax, true);
            var b = new ResourcePrivilegesWrapper(ResourcePrivileges.RP_RecordsExport, false);

            // & keeps the common flags and ANDs the switches, so true & false gives false; | joins
            // the flags and ORs the switches. Assert.Equal depends on wrappers comparing by value.
            Assert.Equal(new ResourcePrivilegesWrapper(ResourcePrivileges.RP_RecordsExport, false), a & b);
            Assert.Equal(new ResourcePrivilegesWrapper(ResourcePrivileges.RP_RecordsExport | ResourcePrivileges.RP_ViewFax, true), a | b);

            var max = ResourcePrivilegesWrapper.MaxValue;
            // MaxValue grants each of these rights, and MinValue lacks state monitoring.
            Assert.True(max.CanRecordsExportWithConverting && max.CanStateMonitoring && max.CanViewFax && max.CanLoadInEditor);
            Assert.False(ResourcePrivilegesWrapper.MinValue.CanStateMonitoring);
        }
    }
}
