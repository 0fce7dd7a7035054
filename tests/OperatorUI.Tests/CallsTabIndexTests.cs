using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Xsl;
using CallsFilterLib;
using Dalc;
using OperatorUI;
using UserProfile;
using Xunit;

namespace OperatorUI.Tests
{
    /// <summary>
    /// The index file a recordings export writes beside the files (IndexFileWriter, as UCCallsTable's export fills it:
    /// labels, then each call with its files, a call of parts with its parts inside), and the page that shows it; the
    /// names of new calls tabs.
    /// </summary>
    public class CallsTabIndexTests
    {
        // Job: the recordings export's index lists every exported call with its files, the parts of a joined call under it.
        [Fact]
        public void IndexFile_ListsTheExportedCallsAndTheirFiles()
        {
            if (ArGui.ArManager.Instance.User == null)
                Assert.True(ArGui.ArManager.Instance.Login("admin", "admin"));
            var table = new CallsTable();
            var parameters = new CallsRefreshParams(new FilterCommandData(new DateTime(2026, 1, 1), new DateTime(2026, 2, 1), CallsFilterState.CreateDefaultFilter()), 1000);
            table.Create(parameters, null, false, "CallsTabIndexTests");
            var calls = ((IEnumerable<ComplexCall>)table.DataSource).Where(x => x.m_CallLID == 1001 || x.m_CallLID == 1005).ToList();
            string dir = Path.Combine(Path.GetTempPath(), "CallsTabIndexTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string index = Path.Combine(dir, "index.xml");

            var writer = new IndexFileWriter(index);
            var labels = CallLabelDALC.Instance.GetLabels();
            foreach (var label in labels)
                writer.AddLabel(label);
            foreach (var call in calls)
            {
                if (call.Count == 1)
                {
                    writer.AddRecord(call, new object[] { call.m_CallLID + ".wav" });
                    continue;
                }
                writer.BeginComplexRecord(call);
                foreach (var part in call.Calls)
                    writer.AddRecord(part, new object[] { part.CallID + ".wav" });
                writer.EndComplexRecord();
            }
            writer.Close();

            var root = XDocument.Load(index).Root;
            Assert.Equal(labels.Select(x => x.ID.ToString()), root.Elements("label").Select(x => (string)x.Attribute("id")));
            var single = root.Elements("call").Single(x => (string)x.Attribute("abonent2") == "5551234");
            Assert.Equal("1001.wav", (string)single.Element("file").Attribute("href"));
            var joined = root.Elements("call").Single(x => x.Element("calls") != null);
            Assert.Equal(2, joined.Element("calls").Elements("call").Count());
            Assert.All(joined.Element("calls").Elements("call"), x => Assert.Equal("wav", (string)x.Element("file").Attribute("ext")));

            // The page the program ships shows the index as a table with a row per call and its files.
            var xslt = new XslCompiledTransform();
            xslt.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "page", "export.xsl"));
            string html = Path.Combine(dir, "index.html");
            xslt.Transform(index, html);
            string page = File.ReadAllText(html);
            Assert.Contains("1001.wav", page);
            Assert.Contains("5551111", page);
        }

        // Rule: a new calls tab ("+") is named by the lowest number that no tab of the user's profile holds.
        [Fact]
        public void NewCallsTab_TakesTheLowestFreeNumber()
        {
            var generate = typeof(NetUIForm).Assembly.GetType("OperatorUI.TabNameGenerator").GetMethod("GenerateTabName");
            var tabs = UserProfileConfig.Instance.OperatorTabs;
            var kept = tabs.ToList();
            try
            {
                tabs.Clear();
                var names = new List<string>();
                for (int i = 0; i < 3; i++)
                {
                    names.Add((string)generate.Invoke(null, null));
                    tabs.Add(new OperatorTabOptions { TabName = names[i] });
                }
                tabs.RemoveAt(1);
                names.Add((string)generate.Invoke(null, null));
                Assert.Equal(new[] { "Связи. 1", "Связи. 2", "Связи. 3", "Связи. 2" }, names);
            }
            finally
            {
                tabs.Clear();
                tabs.AddRange(kept);
            }
        }
    }
}
