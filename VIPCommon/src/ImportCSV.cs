/*
 * Imports VIP client records from a delimited text file. GetFileForImport lets the user pick a
 * .csv file. ImportProcessRun reads the file with the configured code page and skips a header line
 * when IsHeader detects one. It then splits each line into fields by fixed position, normalizes
 * and checks the phones through VipHelper, and saves each record through VIPDALC. A failing line
 * is logged and counted in ErrorLine without stopping the rest, so ReadLine, ErrorLine and
 * SuccesLine describe the result after a run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Text;
using System.IO;

using RALMEFEN.Utils;
using Dalc.VIP;
using VIPCommon.Properties;

namespace VIPCommon
{
	public class ImportCSV
	{
		private const string IMPORT_OPEN_FILE_FILTER = "CSV files (*.csv)|*.csv";

		/// <summary>
		/// Fixed column positions: a line needs at least five fields, or the indexing throws and
		/// the line counts as an error.
		/// </summary>
		private static readonly Dictionary<string, int> infoIndexs;
		public int ReadLine { get; private set; }
		public int ErrorLine { get; private set; }
		public int SuccesLine { get { return ReadLine - ErrorLine; } }

		static ImportCSV()
		{
			infoIndexs = new Dictionary<string, int>();
			infoIndexs.Add("Name", 0);
			infoIndexs.Add("Company", 1);
			infoIndexs.Add("Position", 2);
			infoIndexs.Add("Comments", 3);
			infoIndexs.Add("Phones", 4);
		}

		public ImportCSV()
		{
			ReadLine = 0;
			ErrorLine = 0;
		}

		/// <summary>
		/// Counters keep adding up across calls on the same instance. ThreadAbortException is
		/// rethrown so that an abort is not logged as a bad line. The logged line number is the
		/// zero-based index in the file, header included.
		/// </summary>
		public void ImportProcessRun(string _filename)
		{
			var lines = File.ReadAllLines(_filename, Encoding.GetEncoding(Settings.Default.ImportCSVEncodingCodePageIndex));
			if (lines.Length > 0)
			{
				int i = 0;
				if (IsHeader(lines[0])) 
					i++;

				for (; i < lines.Length; i++)
				{
					try
					{
						ReadLine++;
						string s = lines[i].Trim(Settings.Default.ImportTrimFromString);
						string[] infoArray = s.Split(Settings.Default.ImportSeparatorChar);
						VIPInfo vip = new VIPInfo();

						vip.Name = infoArray[infoIndexs["Name"]];
						vip.Company = infoArray[infoIndexs["Company"]];
						vip.Position = infoArray[infoIndexs["Position"]];
						vip.Comments = infoArray[infoIndexs["Comments"]];
						vip.Phones = GetPhones(infoArray[infoIndexs["Phones"]]);

						// Phones are normalized and checked against other clients before the name
						// check, so a duplicate phone is reported even on a line with an empty
						// name.
						VipHelper.CheckAndUpdatePhones(vip);	
					
						CheckName(vip.Name);
						VIPDALC.Instance.UpdateVip(vip);
					}
					catch (System.Threading.ThreadAbortException)
					{ throw; }
					catch(Exception ex)
					{
						ErrorLine++;
						Log.Instance.Warning("ImportCSV.ImportProcessRun() Can't import line '{0}' with number '{1}' with error - {2}",
							lines[i], i, ex.ToString() );
					}
				}
			}
		}

		private void CheckName(string _name)
		{
			if (string.IsNullOrWhiteSpace(_name)) throw new ApplicationException("Vip-client name is Empty!");
		}

		/// <summary>
		/// A blank field gives an empty list; each separated piece becomes one VIPPhone,
		/// unnormalized until CheckAndUpdatePhones runs.
		/// </summary>
		private static List<VIPPhone> GetPhones(string _phones)
		{
			List<VIPPhone> list = new List<VIPPhone>();
			if (!string.IsNullOrWhiteSpace(_phones))
			{
				foreach (string num in _phones.Split(Settings.Default.ImportPhoneSeparatorChar))
				{
					list.Add(new VIPPhone(num, String.Empty));
				}
			}

			return list;
		}


		/// <summary>
		/// Treats the line as a header when its fifth field exists, is non-blank and contains no
		/// digit: "Phones" counts as a header, "+7916" does not.
		/// </summary>
		private static bool IsHeader(string _firstline)
		{
			Log.Instance.Debug("UCVIPEditor.IsHeader() First line '{0}'", _firstline);
			var infoArray = _firstline.Split(Settings.Default.ImportSeparatorChar);
			if (infoArray.Length > infoIndexs["Phones"] &&
				!string.IsNullOrWhiteSpace(infoArray[infoIndexs["Phones"]])) 
				return infoArray[infoIndexs["Phones"]].All(c => !char.IsDigit(c));
			return false;
		}

		/// <summary>
		/// Returns null when the user cancels the dialog.
		/// </summary>
		public static string GetFileForImport(IWin32Window owner)
		{
			string fileNameForImport = null;
			OpenFileDialog dlg = new OpenFileDialog
			{
				CheckFileExists = true,
				RestoreDirectory = true,
				Title = Localization.ImportChooseFile,
				Filter = IMPORT_OPEN_FILE_FILTER,
				FilterIndex = 0
			};
			DialogResult dialogResult = dlg.ShowDialog(owner);
			if (dialogResult == DialogResult.OK)
			{
				fileNameForImport = dlg.FileName;
			}
			return fileNameForImport;
		}
	}
}
