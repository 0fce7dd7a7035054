using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Dalc.VIP;
using VIPCommon;
using Xunit;

namespace VIPCommon.Tests
{
    /// <summary>
    /// The VIP cache over db/'s [VIP] tables, as the console uses it: VIPs saved through VIPDALC, found by
    /// VIPList by the tail of a caller's number and by id. One class: the cache and the pattern length are shared.
    /// </summary>
    [Collection("VIP")]
    public class VIPListTests
    {
        private static readonly Random s_random = new Random();

        private static string NewNumber()
        {
            lock (s_random)
                return "9" + string.Concat(Enumerable.Range(0, 9).Select(x => s_random.Next(10)));
        }

        private static VIPInfo SaveVip(string _name, params string[] _numbers)
        {
            var vip = new VIPInfo { Name = _name, Company = "Company", Position = "Position" };
            vip.Phones = _numbers.Select(x => new VIPPhone(x, string.Empty)).ToList();
            VIPDALC.Instance.UpdateVip(vip);
            return vip;
        }

        // Job: an incoming call's number finds its VIP (by the last PatternLength digits), and the id finds it too.
        [Fact]
        public void UpdateVIPs_FindsSavedVipByPhoneTailAndById()
        {
            var number = NewNumber();
            var vip = SaveVip("Lookup", "+7" + number);

            VIPList.Instance.UpdateVIPs();

            Assert.Equal(vip.Id, VIPList.Instance["8" + number].Id);
            Assert.Equal("Lookup", VIPList.Instance[vip.Id].Name);
            Assert.Contains(VIPList.Instance.VIPsInfo, x => x.Id == vip.Id);
            Assert.Null(VIPList.Instance[NewNumber()]);
        }

        // Job: the console's auto-update picks up a VIP saved elsewhere without a manual refresh.
        [Fact]
        public void StartAutoUpdate_PicksUpVipSavedLater()
        {
            VIPList.Instance.UpdateVIPs();
            var number = NewNumber();
            VIPList.Instance.StartAutoUpdate(100);
            try
            {
                var vip = SaveVip("Auto", number);
                for (int i = 0; i < 100 && VIPList.Instance[number] == null; i++)
                    Thread.Sleep(100);
                Assert.Equal(vip.Id, VIPList.Instance[number]?.Id);
            }
            finally
            {
                VIPList.Instance.StopAutoUpdate();
            }
        }

        // Two numbers with the same tail: the tail finds one VIP, the full number only its own.
        [Fact]
        public void GetVIPByFullPhoneNumber_MatchesOnlyTheWholeNumber()
        {
            var number = NewNumber();
            var vip = SaveVip("Full", "+7" + number);
            VIPList.Instance.UpdateVIPs();

            Assert.Equal(vip.Id, VIPList.Instance.GetVIPByFullPhoneNumber("+7" + number).Id);
            Assert.Null(VIPList.Instance.GetVIPByFullPhoneNumber("8" + number));
        }

        // A soft-deleted VIP leaves the list shown but is still known by id; its phones are freed.
        [Fact]
        public void UpdateVip_SoftDeleteKeepsIdButLeavesList()
        {
            var number = NewNumber();
            var vip = SaveVip("Deleted", number);
            vip.Phones.Clear();
            vip.IsActual = false;
            VIPDALC.Instance.UpdateVip(vip);

            VIPList.Instance.UpdateVIPs();

            Assert.DoesNotContain(VIPList.Instance.VIPsInfo, x => x.Id == vip.Id);
            Assert.False(VIPList.Instance[vip.Id].IsActual);
            Assert.Null(VIPList.Instance[number]);
        }

        // The phones are cleaned and made unique; a number another VIP owns is refused with its name.
        [Fact]
        public void CheckAndUpdatePhones_CleansNumbersAndRefusesAnotherVipsNumber()
        {
            var number = NewNumber();
            SaveVip("Owner", number);
            VIPList.Instance.UpdateVIPs();

            var vip = new VIPInfo { Name = "New" };
            var own = NewNumber();
            vip.Phones = new List<VIPPhone> { new VIPPhone("+7 (" + own.Substring(0, 3) + ") " + own.Substring(3), ""), new VIPPhone("+7" + own, "") };
            VipHelper.CheckAndUpdatePhones(vip);
            Assert.Equal(new[] { "+7" + own }, vip.Phones.Select(x => x.Number));

            vip.Phones.Add(new VIPPhone(number, ""));
            var error = Assert.Throws<DuplicatePhoneException>(() => VipHelper.CheckAndUpdatePhones(vip));
            Assert.Equal(string.Format("Duplicate phone '{0}' for - 'Owner'", number), VipHelper.GetUserError(error));
        }

        // A new pattern length cuts the numbers anew: a shorter tail then finds the VIP.
        [Fact]
        public void UpdateVIPPatternLength_RecutsTheLookupKeys()
        {
            var number = NewNumber();
            var vip = SaveVip("Pattern", number);
            try
            {
                VIPDALC.Instance.UpdateVIPPatternLength(6);
                VIPList.Instance.UpdateVIPs();

                Assert.Equal(6, VIPList.Instance.PatternLength);
                Assert.Equal(vip.Id, VIPList.Instance["00" + number.Substring(4)].Id);
            }
            finally
            {
                VIPDALC.Instance.UpdateVIPPatternLength(10);
                VIPList.Instance.UpdateVIPs();
            }
        }

        // Job: CSV import: the header is skipped, a line without a name is counted as an error, the rest is saved.
        [Fact]
        public void ImportProcessRun_SkipsHeaderAndCountsBadLine()
        {
            var first = NewNumber();
            var second = NewNumber();
            var file = Path.GetTempFileName();
            try
            {
                File.WriteAllLines(file, new[]
                    {
                        "Name;Company;Position;Comments;Phones",
                        "Imported;Firm;Boss;Note;" + first + "," + second,
                        ";Firm;Boss;Note;" + NewNumber(),
                    });
                VIPList.Instance.UpdateVIPs();
                var import = new ImportCSV();
                import.ImportProcessRun(file);

                Assert.Equal(2, import.ReadLine);
                Assert.Equal(1, import.ErrorLine);
                VIPList.Instance.UpdateVIPs();
                var vip = VIPList.Instance[second];
                Assert.Equal("Imported", vip.Name);
                Assert.Equal("Note", vip.Comments);
                Assert.Equal(new[] { first, second }, vip.Phones.Select(x => x.Number).OrderBy(x => x == second));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
