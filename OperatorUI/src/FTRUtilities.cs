/*
 * Exports recognized calls, meaning those whose FTR state is done, either as an RTF chat
 * transcript or as an XML document. Both exports fetch each call's FTR result through
 * SRDalc.Instance.GetFTRResult. The RTF path names the two chat participants with
 * RetrieveUserName, and builds one heading and one table per call. The XML path writes the call's
 * simple properties as attributes and wraps the FTR result's own XML. Each public overload builds
 * the whole text in memory before creating the output file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using Dalc;
using ESCommon;
using ESCommon.Rtf;
using MMiscLib;
using SRSvcShared;
using SRSvcShared.SRChat;
using RALMEFEN.Utils;

namespace OperatorUI
{
    internal static class FTRUtilities
    {
        /// <summary>
        /// Builds the RTF text in memory and returns it. The output starts with a header paragraph
        /// holding the call count. Each call then gets a heading paragraph, a chat table and an
        /// empty spacer paragraph. A null argument throws. Any failure while fetching one call's
        /// FTR result aborts the whole export.
        /// </summary>
        private static string ExportToRtf(IEnumerable<CallBase> _callsToExport, bool _switchUsers)
        {
            _callsToExport.ThrowIfNull("_callsToExport");
            // The filter is made into an array so the count and the loop both see the same calls.
            var callsToExport = _callsToExport.Where(x => x.FTRState == CallBase.DBFTRState.done).ToArray();

            var sb = new StringBuilder();

            // Font 0 is Calibri and is the default. Font 1 is Constantia.
            var doc = new RtfDocument(RtfCodePage.CP1251);
            doc.FontTable.Add(new RtfFont("Calibri"));
            doc.FontTable.Add(new RtfFont("Constantia"));
            doc.ColorTable.AddRange(new[]
                                    {
                                        new RtfColor(Color.DodgerBlue),
                                        new RtfColor(Color.DarkOrange),
                                    });
            doc.DefaultFont = 0;

            var psection = new RtfFormattedParagraph(new RtfParagraphFormatting(width: 2*13, align: RtfTextAlign.left));
            psection.AppendText(string.Format("Rtf export, {0} call(s)", callsToExport.Count()));
            psection.AppendParagraph();
            doc.Contents.Add(psection);

            foreach (var call in callsToExport)
            {
                psection = new RtfFormattedParagraph(new RtfParagraphFormatting(width: 2*8, align: RtfTextAlign.left));
                psection.AppendText(string.Format("{0} ({1})", call.CallLID, call.StartTime));
                // The line reads object name, arrow, remote number. A CallDirection of 1 shows
                // "<-", and any other value shows "->".
                psection.AppendParagraph(string.Format("{0} {2} {1}", call.ObjectName, call.RemotePhoneNumber, call.CallDirection == 1 ? "<-" : "->"));
                doc.Contents.Add(psection);

                var ftrResult = SRDalc.Instance.GetFTRResult(call.CallID, call.StartTime);

                var chatData = new SRChatBuilder();
                var info = RetrieveUserName(call);
                // When _switchUsers is true, key 0 gets the operator or object name and key 1 gets
                // the remote number. When it is false, the two are reversed.
                chatData.Participants.Clear();
                if (_switchUsers)
                {
                    chatData.Participants.Add(0, info.User1);
                    chatData.Participants.Add(1, info.User2);
                }
                else
                {
                    chatData.Participants.Add(0, info.User2);
                    chatData.Participants.Add(1, info.User1);
                }
                chatData.Initialize(ftrResult);

                // The table has one row per chat entry. Its columns are name (5 cm, centred), text
                // (9 cm, justified, with 0.25 cm side indents) and time (2 cm, centred).
                var table = new RtfTable(3, chatData.DataSource.Count) { 
                    Width = TwipConverter.ToTwip(2*13, MetricUnit.Centimeter), 
                    Align      = RtfTableAlign.left 
                }; 

                var col0 = table.Columns[0];
                col0.Width = TwipConverter.ToTwip(5, MetricUnit.Centimeter);
                col0.DefaultCellStyle = new RtfTableCellStyle(RtfBorderSetting.None, new RtfParagraphFormatting(align: RtfTextAlign.center));

                var col1 = table.Columns[1];
                col1.Width = TwipConverter.ToTwip(9, MetricUnit.Centimeter);
                col1.DefaultCellStyle = new RtfTableCellStyle(RtfBorderSetting.None, new RtfParagraphFormatting(align: RtfTextAlign.justify) { IndentLeft = TwipConverter.ToTwip(0.25f, MetricUnit.Centimeter), IndentRight = TwipConverter.ToTwip(0.25f, MetricUnit.Centimeter) });

                var col2 = table.Columns[2];
                col2.Width = TwipConverter.ToTwip(2, MetricUnit.Centimeter);
                col2.DefaultCellStyle = new RtfTableCellStyle(RtfBorderSetting.None, new RtfParagraphFormatting(align: RtfTextAlign.center));

                for (var rowNum = 0; rowNum < chatData.DataSource.Count; rowNum++)
                {
                    var row = table.Rows[rowNum];
                    row.Height = TwipConverter.ToTwip(0.6f, MetricUnit.Centimeter);

                    var dataItem = chatData.DataSource[rowNum];
                    
                    var cell0 = row[0];
                    cell0.AppendText(dataItem.UserName);

                    // Entries whose channel has no colour in the table keep the column's default
                    // centred formatting without a text colour.
                    if (doc.ColorTable.Count >= dataItem.ChannelIndex + 1)
                    {
                        cell0.Formatting = new RtfParagraphFormatting(align: RtfTextAlign.center)
                                           {
                                               TextColorIndex = dataItem.ChannelIndex + 1
                                           };
                    }

                    var cell1 = row[1];
                    cell1.AppendText(dataItem.Text);

                    var cell2 = row[2];
                    // The time is formatted with the current culture's long time pattern.
                    cell2.AppendText(dataItem.Timestamp.ToLongTimeString());
                }

                doc.Contents.Add(table);

                doc.Contents.Add(new RtfFormattedParagraph(string.Empty));
            }

            var writer = new RtfWriter();
            // The writer fills sb, which is read before the StringWriter is disposed.
            using (var sw = new StringWriter(sb))
            {
                writer.Write(sw, doc);
                return sb.ToString();
            }
        }

        /// <summary>
        /// The RTF is built, including all database reads, before the file name is checked.
        /// File.Create overwrites an existing file. StreamWriter writes UTF-8 without a byte-order
        /// mark.
        /// </summary>
        public static void ExportToRtf(IEnumerable<CallBase> _results, bool _switchUsers, string _outputFileName)
        {
            var outputData = ExportToRtf(_results, _switchUsers);
            _outputFileName.ThrowIfNullOrWhiteSpace("_outputFileName");

            using (var outputFile = File.Create(_outputFileName))
            using (var sw = new StreamWriter(outputFile))
                sw.Write(outputData);
        }

        /// <summary>
        /// Display names for the two chat sides of a call.
        /// </summary>
        public struct CallUsersInfo
        {
            public string User1;
            public string User2;
        }

        /// <summary>
        /// User1 is the operator name, or else the object name. If both are blank, it becomes the
        /// localized default name followed by " 1". User2 is the remote phone number, or else the
        /// default name followed by " 2". For example, OperatorName "" and ObjectName null give
        /// "&lt;default&gt; 1".
        /// </summary>
        public static CallUsersInfo RetrieveUserName(CallBase _call)
        {
            _call.ThrowIfNull("_call");

            var result = new CallUsersInfo();

            if (!string.IsNullOrWhiteSpace(_call.OperatorName))
                result.User1 = _call.OperatorName;
            else
                result.User1 = _call.ObjectName;

            if (string.IsNullOrWhiteSpace(result.User1))
                result.User1 = string.Format("{0} {1}", Localization.FormSRChat_defaultUserName, 1);

            result.User2 = _call.RemotePhoneNumber;
            if (string.IsNullOrWhiteSpace(result.User2))
                result.User2 = string.Format("{0} {1}", Localization.FormSRChat_defaultUserName, 2);
            return result;
        }

        /// <summary>
        /// Returns an XML document with a RecognitionResults root. It holds one Call element per
        /// done call whose FTR XML is not blank. Calls whose processing throws are logged and
        /// skipped, so one bad call does not stop the export.
        /// </summary>
        private static string ExportInternal(IEnumerable<CallBase> _calls)
        {
            _calls.ThrowIfNull("_calls");

            // Written as UTF-8 without a byte-order mark, as the file is saved, so the declaration
            // says utf-8.
            var ms = new MemoryStream();
            using (var xw = XmlWriter.Create(ms, new XmlWriterSettings {Indent = true, OmitXmlDeclaration = false, Encoding = new UTF8Encoding(false)}))
            {
                xw.WriteStartElement("RecognitionResults");

                var callProperties = typeof(CallBase).GetProperties()
                    .Where(x => x.PropertyType == typeof (string) || x.PropertyType.IsValueType).ToArray();


                foreach (var call in _calls.Where(x => x.FTRState == CallBase.DBFTRState.done))
                {
                    try
                    {
                        var ftr = SRDalc.Instance.GetFTRResult(call.CallID, call.StartTime);
                        var ftrxml = ftr.ToXml();
                        // The check runs before WriteStartElement, so a call without FTR data
                        // leaves no empty Call element.
                        if (string.IsNullOrWhiteSpace(ftrxml))
                            continue;


                        xw.WriteStartElement("Call");
                        foreach (var prop in callProperties)
                        {
                            var val = prop.GetValue(call, null);
                            if (val != null)
                                xw.WriteAttributeString(prop.Name, val.ToString());
                        }

                        // WriteRaw inserts the text unescaped, so the FTR XML must be a
                        // well-formed fragment.
                        xw.WriteRaw(ftrxml);
                        xw.WriteEndElement();
                    }
                    catch (Exception e)
                    {
                        Log.Instance.Exception(e).Error("Could not process FTR of call {0}@{1}", call.CallID, call.StartTime);
                    }
                }

                xw.WriteEndElement();
            }
            // The stream is read only after the XmlWriter is disposed, which flushes all
            // pending output.
            return Encoding.UTF8.GetString(ms.ToArray());
        }

        /// <summary>
        /// Both arguments are checked before any database work. File.Create overwrites an existing
        /// file.
        /// </summary>
        public static void ExportInternal(IEnumerable<CallBase> _calls, string _outputFileName)
        {
            _calls.ThrowIfNull("_calls");
            _outputFileName.ThrowIfNullOrWhiteSpace("_outputFileName");

            var output = ExportInternal(_calls);
            using (var outputFile = File.Create(_outputFileName))
            using (var sw = new StreamWriter(outputFile))
                sw.Write(output);
        }
    }
}
