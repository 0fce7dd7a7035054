/*
 * Exports calls to a chosen folder and provides the grid helpers used to find, select and step
 * through call rows. A single call's files are copied, with .sl2 audio optionally converted to
 * WAV. A complex call's parts are merged into one WAV named from its start time, owner and remote
 * party. Each export also saves a sidecar from a Slavic object, adds an index record listing the
 * exported files and writes an audit entry. Row helpers walk top-level rows and the first child
 * band, and privilege checks AND together the privileges of every call under the selection.
 */
using ArGui;
using Dalc;
using Dalc.QM;
using EnumDescriptors;
using FilenameSystem;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using MediaUtils;
using MWaveFileLib;
using NetUIResources;
using PlayerGUI;
using QMUI;
using RALMEFEN.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
using WaveFileLibWrap;
using Localization = NetUIResources.Localization;

namespace OperatorUI
{
	public partial class UCCallsTable : UserControl, INotifyPropertyChanged
	{
		/// <summary>
		/// Copies every file listed for the call into _destDir, overwriting existing files. The
		/// first missing file throws, so files already copied in this run stay in the folder. Each
		/// path handle is disposed as soon as its local path has been read.
		/// </summary>
		private void ExportOneCall(Call _call, string _destDir, bool needConvert, IndexFileWriter _index)
		{
			if (_call == null)
			{
				throw new ArgumentNullException("_call");
			}
			if (string.IsNullOrWhiteSpace(_destDir))
			{
				throw new ArgumentNullException("_destDir");
			}
			List<string> fileNames = this.m_FilenameManager.GetFileNameList(_call, CallsTable.GetFolderNameByID(_call.m_FolderID));
			if (!fileNames.Any<string>())
			{
				throw new FileNotFoundException(string.Format("[ExportOneCall] Could not find any file, associated with call, call - {0}, id - {1}", _call, _call.CallID));
			}
			List<string> exportedFiles = new List<string>();
			foreach (string name in fileNames)
			{
				string destPath = Path.Combine(_destDir, name);
				FilenameHandle handle = this.m_FilenameManager.GetFileNameByName(_call, CallsTable.GetFolderNameByID(_call.m_FolderID), name);
				string localFullPath = handle.GetLocalFullPath();
				handle.Dispose();
				if (File.Exists(localFullPath))
				{
					// When conversion is on, an .sl2 source is written as a .wav with the same
					// base name, and that new path is the one recorded for the index.
					if (needConvert && Path.GetExtension(localFullPath) == ".sl2")
					{
						destPath = Path.ChangeExtension(destPath, ".wav");
						this.CopyWithConvert(localFullPath, destPath);
					}
					else
					{
						File.Copy(localFullPath, destPath, true);
					}
					exportedFiles.Add(destPath);
				}
				else
				{
					throw new FileNotFoundException(string.Format("[ExportOneCall] File does not exist ! Call - {0}", _call), localFullPath);
				}
			}
			if (_call.HasVideo)
			{
				string videoFolder = CallsTable.GetFolderNameByID(_call.m_VideoFolderID);
				string videoFileName = Path.GetFileName(_call.m_VideoFileName);
				FilenameHandle videoFileNameByName = this.m_FilenameManager.GetVideoFileNameByName(_call, videoFolder, _call.m_VideoFileName);
				string videoLocalPath = videoFileNameByName.GetLocalFullPath();
				videoFileNameByName.Dispose();
				string videoDestPath = Path.Combine(_destDir, videoFileName);
				if (File.Exists(videoLocalPath))
				{
					File.Copy(videoLocalPath, videoDestPath, true);
					exportedFiles.Add(videoDestPath);
				}
				else
				{
					throw new FileNotFoundException(string.Format("[ExportOneCall] File does not exist ! Call - {0}", _call), videoLocalPath);
				}
			}
			// Failures in building the sidecar, writing the index or writing the audit entry are
			// logged with the call and then rethrown to the caller.
			try
			{
				if (exportedFiles.Count > 0)
				{
					Slavic slavic = new Slavic(_call);
					foreach (string exportedFile in exportedFiles)
					{
						// The file name is assigned by extension. If several audio or several
						// video files were exported, the last one in list order wins.
						try
						{
							string extension = Path.GetExtension(exportedFile);
							switch (extension)
							{
							case ".wmv":
							case ".rvf":
								slavic.VideoFileName = Path.GetFileName(exportedFile);
								break;
							case ".wav":
							case ".sl2":
								slavic.SoundFileName = Path.GetFileName(exportedFile);
								break;
							}
						}
						catch (Exception ex)
						{
							RALMEFEN.Utils.Log.Instance.Exception(ex).Error("UCCallsTable.ExportOneCall(): Exception occured on trying to set Slavic Sound/VideoFileName: " + ex, new object[0]);
						}
					}
					// The sidecar is saved and indexed only when Slavic has produced a file name
					// for it.
					if (!string.IsNullOrWhiteSpace(slavic.AssociatedFileName))
					{
						slavic.SaveToFolder(_destDir);
						exportedFiles.Add(slavic.AssociatedFileName);
					}
				}
				_index.AddRecord(_call, exportedFiles.ToArray());
				DbLoggerAssistant.Write(EventType.UserAction, MessageID.NetUIAuditExportCall, _call.CallID, _call.m_CallLID);
			}
			catch (Exception ex)
			{
				RALMEFEN.Utils.Log.Instance.Exception(ex).Error(NetUIResources.ResStringLoader.LoadString("ErrorUCCallsTableCopyError") + "\n" + _call + "\n", new object[0]);
				throw;
			}
		}

		/// <summary>
		/// Merges the audio of the enclosed calls into one WAV and indexes it under the complex
		/// call. The audio parts come from PreparePartOfJoinedCall, and ComplexWaveCutter writes
		/// the result. Fake calls are rejected, both the complex call and each part.
		/// </summary>
		private void ExportJoinedCall(ComplexCall _call, IEnumerable<CallBase> _enclosedCalls, string _destDir, CompressionInfo compressionInfo, IndexFileWriter _index)
		{
			if (_call == null)
			{
				throw new ArgumentNullException("_call");
			}
			if (string.IsNullOrWhiteSpace(_destDir))
			{
				throw new ArgumentNullException("_destDir");
			}
			if (_call.m_IsFakeCall)
			{
				throw new ApplicationException("Got a fake complex call!");
			}
			// Space and every character that is invalid in a file name are replaced with '_' in
			// the built name. For example, an owner of "Desk 1" becomes "Desk_1".
			List<char> invalidChars = new List<char>();
			invalidChars.Add(' ');
			invalidChars.AddRange(Path.GetInvalidFileNameChars());
			try
			{
				RALMEFEN.Utils.Log.Instance.Debug("UCCallsTable.ExportJoinedCall: Starting exporting complex call with id: '{0}', uid: '{1}'.", new object[]
				{
					_call.CallLID,
					_call.CallID
				});
				List<CutInfo> cutFiles = new List<CutInfo>();
				Slavic slavic = null;
				// The foreach casts each element to Call, so every enclosed item must be a plain
				// Call. Parts are gathered in enumeration order.
				foreach (Call enclosedCall in _enclosedCalls)
				{
					if (enclosedCall.m_IsFakeCall)
					{
						throw new ApplicationException("Got a fake call!");
					}
					RALMEFEN.Utils.Log.Instance.Debug("UCCallsTable.ExportJoinedCall: Single call with id: '{0}', uid: '{1}'.", new object[]
					{
						enclosedCall.CallLID,
						enclosedCall.CallID
					});
					// The sidecar takes its data from the first enclosed call only.
					if (slavic == null)
					{
						slavic = new Slavic(enclosedCall);
					}
					this.PreparePartOfJoinedCall(enclosedCall, cutFiles);
				}
				// Produces fourteen digits: a four-digit year, followed by month, day, hour,
				// minute and second, each zero-padded to two digits.
				string timeStamp = string.Format("{0:d04}{1:d02}{2:d02}{3:d02}{4:d02}{5:d02}", new object[]
				{
					_call.m_StartTime.Year,
					_call.m_StartTime.Month,
					_call.m_StartTime.Day,
					_call.m_StartTime.Hour,
					_call.m_StartTime.Minute,
					_call.m_StartTime.Second
				});
				// Owner falls back from operator name to object name and then to CallLID. The
				// remote party falls back from phone number to CallLID.
				string ownerName = string.IsNullOrEmpty(_call.OperatorName) ? _call.ObjectName : _call.OperatorName;
				string remoteParty = (!string.IsNullOrEmpty(_call.m_RemotePhoneNumber)) ? _call.m_RemotePhoneNumber : _call.CallLID;
				string destFileName = string.Format("{0}_{1}_{2}.wav", timeStamp, string.IsNullOrEmpty(ownerName) ? _call.CallLID : ownerName, remoteParty);
				foreach (char invalidChar in invalidChars)
				{
					if (destFileName.Contains(invalidChar))
					{
						destFileName = destFileName.Replace(invalidChar, '_');
					}
				}
				destFileName = Path.Combine(_destDir, destFileName);
				RALMEFEN.Utils.Log.Instance.Debug("UCCallsTable.ExportJoinedCall: Complex call will be exported to: '{0}'.", new object[]
				{
					destFileName
				});
				ComplexWaveCutter complexWaveCutter = new ComplexWaveCutter(destFileName, compressionInfo, cutFiles, 128000);
				complexWaveCutter.WriteComplexWave();
				List<string> exportedFiles = new List<string>();
				exportedFiles.Add(destFileName);
				slavic.SoundFileName = Path.GetFileName(destFileName);
				slavic.SaveToFolder(_destDir);
				exportedFiles.Add(slavic.AssociatedFileName);
				_index.AddRecord(_call, exportedFiles.ToArray());
				DbLoggerAssistant.Write(EventType.UserAction, MessageID.NetUIAuditExportCall, _call.CallID, _call.m_CallLID);
			}
			catch (Exception ex)
			{
				RALMEFEN.Utils.Log.Instance.Exception(ex).Error(NetUIResources.ResStringLoader.LoadString("ErrorUCCallsTableCopyError") + "\n" + _call + "\n", new object[0]);
				throw;
			}
		}

		/// <summary>
		/// Adds at most one CutInfo per call. It uses the first .wav or .sl2 name in the list and
		/// returns at once with the call's start time. If that first audio file is missing, it
		/// throws and later candidates are not tried. It also throws when no name has an audio
		/// extension.
		/// </summary>
		private void PreparePartOfJoinedCall(Call _call, List<CutInfo> cutFiles)
		{
			List<string> fileNames = this.m_FilenameManager.GetFileNameList(_call, CallsTable.GetFolderNameByID(_call.m_FolderID));
			if (!fileNames.Any<string>())
			{
				throw new ApplicationException(string.Format(Localization.ExportCallHaveNotRecords, _call.CallLID));
			}
			foreach (string name in fileNames)
			{
				string extension = Path.GetExtension(name);
				if (extension == ".wav" || extension == ".sl2")
				{
					FilenameHandle handle = this.m_FilenameManager.GetFileNameByName(_call, CallsTable.GetFolderNameByID(_call.m_FolderID), name);
					string localFullPath = handle.GetLocalFullPath();
					handle.Dispose();
					if (File.Exists(localFullPath))
					{
						cutFiles.Add(new CutInfo(localFullPath, _call.m_StartTime));
						return;
					}
					throw new ApplicationException(string.Format(Localization.ExportFileNotFound, localFullPath));
				}
			}
			throw new ApplicationException(string.Format(Localization.ExportCallHaveNotRecords, _call.CallLID));
		}

		/// <summary>
		/// Rewrites the source as a WAV with the same sample rate and channel count, reading it in
		/// portions of EXPORT_COLUMN_CONVERT_SOUND_PORTION_SEC seconds. The "nzbd" and "call"
		/// custom chunks are copied when they are present and non-empty.
		/// </summary>
		private void CopyWithConvert(string localFileName, string dstFileName)
		{
			WaveFormatEx waveFormatEx = default(WaveFormatEx);
			using (InSoundFile inSoundFile = new InSoundFile(localFileName))
			{
				inSoundFile.GetWaveFormatEx(ref waveFormatEx);
				int sampleRate = (int)waveFormatEx.nSamplesPerSec;
				int nChannels = (int)waveFormatEx.nChannels;
				MWaveFileWriter mWaveFileWriter = new MWaveFileWriter(dstFileName, sampleRate, nChannels);
				int samplesRead = 0;
				// Samples per portion are seconds times rate. For example, a 10-second portion at
				// 8000 Hz is 80000 samples.
				int samplesPerPortion = EXPORT_COLUMN_CONVERT_SOUND_PORTION_SEC * (int)waveFormatEx.nSamplesPerSec;
				RALMEFEN.Utils.Log.Instance.Debug("Sample for read {0} sample", new object[]
				{
					samplesPerPortion
				});
				short[] samples = new short[samplesPerPortion * waveFormatEx.nChannels * waveFormatEx.nBlockAlign];
				// samplesRead is still 0 here, so this buffer starts empty and is resized inside
				// the loop.
				byte[] bytes = new byte[samplesRead * (int)waveFormatEx.nChannels * 2];
				while (true)
				{
					samplesRead = inSoundFile.ReadData(samples, samplesPerPortion);
					if (samplesRead <= 0)
					{
						break;
					}
					// Two bytes per sample per channel, so the data is treated as 16-bit. For
					// example, 80000 mono samples give 160000 bytes. A shorter final portion
					// reallocates the buffer to its exact size, so only the bytes actually read
					// are written.
					int byteCount = samplesRead * (int)waveFormatEx.nChannels * 2;
					if (bytes.Length != byteCount)
					{
						bytes = new byte[byteCount];
					}
					Buffer.BlockCopy(samples, 0, bytes, 0, byteCount);
					mWaveFileWriter.Write(bytes);
				}
				Dictionary<string, MWaveChunk> chunks = new Dictionary<string, MWaveChunk>
				{
					{
						"nzbd",
						null
					},
					{
						"call",
						null
					}
				};
				MWaveFileReader.ReadCustomChunks(localFileName, chunks);
				List<MWaveChunk> customChunks = new List<MWaveChunk>();
				foreach (KeyValuePair<string, MWaveChunk> chunk in chunks)
				{
					if (chunk.Value != null && chunk.Value.Data.Length > 0)
					{
						customChunks.Add(chunk.Value);
					}
				}
				if (customChunks.Count > 0)
				{
					mWaveFileWriter.AddCustomChunks(customChunks);
				}
				mWaveFileWriter.Close();
			}
		}

		/// <summary>
		/// Returns null for a null row. Otherwise the row object is used directly when it is a
		/// Call, or converted from ComplexCall through the explicit cast.
		/// </summary>
		private Call ExtractCall(UltraGridRow _row)
		{
			Call result = null;
			if (_row != null)
			{
				if (_row.ListObject is Call)
				{
					result = (_row.ListObject as Call);
				}
				else
				{
					result = (Call)(_row.ListObject as ComplexCall);
				}
			}
			return result;
		}

		/// <summary>
		/// Selects every row whose CallLID is in the list and activates the first one found.
		/// Top-level rows and their first child band are searched, one level deep. Rows not
		/// requested are deselected, rows without a call (LID -1) are ignored, and a repeat match
		/// of an already found LID is left untouched.
		/// </summary>
		private bool FindSelectCalls(List<long> calllids)
		{
			Dictionary<long, UltraGridRow> foundRows = new Dictionary<long, UltraGridRow>();
			bool isFirst = true;
			foreach (UltraGridRow row in this.gCalls.Rows)
			{
				CallBase callBase = (CallBase)row.ListObject;
				long callLid = (callBase != null) ? callBase.m_CallLID : -1L;
				bool isRequested = calllids.Contains(callLid);
				if (callLid != -1L && isRequested && !foundRows.ContainsKey(callLid))
				{
					foundRows.Add(callLid, row);
					row.Selected = true;
					if (isFirst)
					{
						isFirst = false;
						row.Activated = true;
					}
				}
				if (!isRequested)
				{
					row.Selected = false;
					row.Activated = false;
				}
				if (row.HasChild() && row.ChildBands != null)
				{
					foreach (UltraGridRow childRow in row.ChildBands[0].Rows)
					{
						callBase = (CallBase)childRow.ListObject;
						callLid = ((callBase != null) ? callBase.m_CallLID : -1L);
						isRequested = calllids.Contains(callLid);
						if (callLid != -1L && isRequested && !foundRows.ContainsKey(callLid))
						{
							foundRows.Add(callLid, childRow);
							childRow.Selected = true;
							if (isFirst)
							{
								isFirst = false;
								childRow.Activated = true;
							}
						}
						if (!isRequested)
						{
							childRow.Selected = false;
							childRow.Activated = false;
						}
					}
				}
			}
			// True only when each requested entry matched a distinct row. A list holding the same
			// LID twice, such as [5, 5], finds one row, so 1 != 2 and the result is false.
			return calllids.Count == foundRows.Count;
		}

		/// <summary>
		/// Same selection pass as the CallLID overload, keyed by CallID. Guid.Empty plays the role
		/// of -1 for rows with no call.
		/// </summary>
		private bool FindSelectCalls(List<Guid> callids)
		{
			Dictionary<Guid, UltraGridRow> foundRows = new Dictionary<Guid, UltraGridRow>();
			bool isFirst = true;
			foreach (UltraGridRow row in this.gCalls.Rows)
			{
				CallBase callBase = (CallBase)row.ListObject;
				Guid callId = (callBase != null) ? callBase.CallID : Guid.Empty;
				bool isRequested = callids.Contains(callId);
				if (!callId.Equals(Guid.Empty) && isRequested && !foundRows.ContainsKey(callId))
				{
					foundRows.Add(callId, row);
					row.Selected = true;
					if (isFirst)
					{
						isFirst = false;
						row.Activated = true;
					}
				}
				if (!isRequested)
				{
					row.Selected = false;
					row.Activated = false;
				}
				if (row.HasChild() && row.ChildBands != null)
				{
					foreach (UltraGridRow childRow in row.ChildBands[0].Rows)
					{
						callBase = (CallBase)childRow.ListObject;
						callId = ((callBase != null) ? callBase.CallID : Guid.Empty);
						isRequested = callids.Contains(callId);
						if (!callId.Equals(Guid.Empty) && isRequested && !foundRows.ContainsKey(callId))
						{
							foundRows.Add(callId, childRow);
							childRow.Selected = true;
							if (isFirst)
							{
								isFirst = false;
								childRow.Activated = true;
							}
						}
						if (!isRequested)
						{
							childRow.Selected = false;
							childRow.Activated = false;
						}
					}
				}
			}
			return callids.Count == foundRows.Count;
		}

		/// <summary>
		/// Steps forward through top-level rows and the first child band. From a child, it moves to
		/// the next sibling, and after the last sibling it continues from the parent. From a
		/// top-level row, it moves to the next top-level row, or to that row's first child when
		/// children are included. Returns null after the last top-level row.
		/// </summary>
		private UltraGridRow GetNextRow(UltraGridRow currentRow, bool onlyParent)
		{
			if (currentRow == null)
			{
				return null;
			}
			int index = currentRow.Index;
			bool hasParent = currentRow.ParentRow != null;
			if (!onlyParent && hasParent)
			{
				int count = currentRow.ParentRow.ChildBands[0].Rows.Count;
				if (index < count - 1)
				{
					return currentRow.ParentRow.ChildBands[0].Rows[index + 1];
				}
				return this.GetNextRow(currentRow.ParentRow, onlyParent);
			}
			else
			{
				int rowCount = this.gCalls.Rows.Count;
				if (index >= rowCount - 1)
				{
					return null;
				}
				UltraGridRow nextRow = this.gCalls.Rows[index + 1];
				if (!onlyParent && nextRow.ChildBands != null && nextRow.ChildBands[0].Rows.Count > 0)
				{
					return nextRow.ChildBands[0].Rows[0];
				}
				return nextRow;
			}
		}

		/// <summary>
		/// Follows the order of the grid's Selected.Rows collection. Returns null for the last
		/// selected row or for a row that is not selected.
		/// </summary>
		private UltraGridRow GetNextSelectedRow(UltraGridRow currentRow)
		{
			if (currentRow == null)
			{
				return null;
			}
			int count = this.gCalls.Selected.Rows.Count;
			int position = this.gCalls.Selected.Rows.IndexOf(currentRow);
			if (position < 0 || position == count - 1)
			{
				return null;
			}
			return this.gCalls.Selected.Rows[position + 1];
		}

		/// <summary>
		/// Mirror of GetNextRow. From a child, it moves to the previous sibling, or continues from
		/// the parent at index 0. From a top-level row, it moves to the previous top-level row, or
		/// to that row's last child when children are included.
		/// </summary>
		private UltraGridRow GetPrevRow(UltraGridRow currentRow, bool onlyParent)
		{
			if (currentRow == null)
			{
				return null;
			}
			int index = currentRow.Index;
			bool hasParent = currentRow.ParentRow != null;
			if (!onlyParent && hasParent)
			{
				if (index > 0)
				{
					return currentRow.ParentRow.ChildBands[0].Rows[index - 1];
				}
				return this.GetPrevRow(currentRow.ParentRow, onlyParent);
			}
			else
			{
				if (index <= 0)
				{
					return null;
				}
				UltraGridRow prevRow = this.gCalls.Rows[index - 1];
				if (!onlyParent && prevRow.ChildBands != null && prevRow.ChildBands[0].Rows.Count > 0)
				{
					int count = prevRow.ChildBands[0].Rows.Count;
					return prevRow.ChildBands[0].Rows[count - 1];
				}
				return prevRow;
			}
		}

		private UltraGridRow GetPrevSelectedRow(UltraGridRow currentRow)
		{
			if (currentRow == null)
			{
				return null;
			}
			// position < 1 covers both a row that is not selected (-1) and the first selected row
			// (0).
			int position = this.gCalls.Selected.Rows.IndexOf(currentRow);
			if (position < 0 || position < 1)
			{
				return null;
			}
			return this.gCalls.Selected.Rows[position - 1];
		}

		/// <summary>
		/// Intersects privileges by starting from MaxValue and ANDing in each call's privileges. A
		/// row without a call recurses into its first child band. If one call allows export and
		/// another does not, the result does not allow export, and an empty list returns MaxValue
		/// unchanged.
		/// </summary>
		private ResourcePrivilegesWrapper GetResourcePriveleges(List<UltraGridRow> rows, ref bool isDelivered)
		{
			ResourcePrivilegesWrapper privileges = ResourcePrivilegesWrapper.MaxValue;
			foreach (UltraGridRow row in rows)
			{
				if (this.IsRowContainsCall(row))
				{
					Call rowCall = this.GetRowCall(row);
					privileges &= ArManager.Instance.GetResourcePrivileges(rowCall);
					// isDelivered is only ever cleared, so the caller must set it to true first.
					// Fake calls never clear it.
					if (rowCall.CallState != CallBase.CallStateValues.Delivered && !rowCall.m_IsFakeCall)
					{
						isDelivered = false;
					}
				}
				else
				{
					List<UltraGridRow> childRows = new List<UltraGridRow>();
					foreach (UltraGridRow childRow in row.ChildBands[0].Rows)
					{
						childRows.Add(childRow);
					}
					privileges &= this.GetResourcePriveleges(childRows, ref isDelivered);
				}
			}
			return privileges;
		}

		/// <summary>
		/// Same intersection over call objects, recursing into the Calls of each ComplexCall.
		/// </summary>
		private ResourcePrivilegesWrapper GetResourcePriveleges(IEnumerable<CallBase> calls, ref bool isDelivered)
		{
			ResourcePrivilegesWrapper privileges = ResourcePrivilegesWrapper.MaxValue;
			foreach (CallBase callBase in calls)
			{
				if (callBase is Call)
				{
					Call call = (Call)callBase;
					privileges &= ArManager.Instance.GetResourcePrivileges(call);
					if (call.CallState != CallBase.CallStateValues.Delivered && !call.m_IsFakeCall)
					{
						isDelivered = false;
					}
				}
				else
				{
					ComplexCall complexCall = (ComplexCall)callBase;
					List<CallBase> enclosedCalls = new List<CallBase>(complexCall.Calls);
					privileges &= this.GetResourcePriveleges(enclosedCalls, ref isDelivered);
				}
			}
			return privileges;
		}

		private Call GetRowCall(UltraGridRow Row)
		{
			if (Row == null)
			{
				return null;
			}
			if (Row.ListObject is Call)
			{
				return (Call)Row.ListObject;
			}
			ComplexCall complexCall = (ComplexCall)Row.ListObject;
			return (Call)complexCall;
		}

		/// <summary>
		/// Finds the row showing a call with the same CallID. The active row is checked first, then
		/// top-level rows and the first child band of each. Returns null when no row matches.
		/// </summary>
		private UltraGridRow GetRowCall(CallBase call)
		{
			if (call == null)
			{
				return null;
			}
			UltraGridRow activeRow = this.gCalls.ActiveRow;
			if (activeRow != null)
			{
				CallBase activeCall = activeRow.ListObject as CallBase;
				if (activeCall != null && activeCall.CallID == call.CallID)
				{
					return activeRow;
				}
			}
			foreach (UltraGridRow row in this.gCalls.Rows)
			{
				CallBase rowCall = row.ListObject as CallBase;
				if (rowCall != null)
				{
					if (rowCall.CallID == call.CallID)
					{
						return row;
					}
					foreach (UltraGridRow childRow in row.ChildBands[0].Rows)
					{
						CallBase childCall = childRow.ListObject as CallBase;
						if (childCall != null && childCall.CallID == call.CallID)
						{
							return childRow;
						}
					}
				}
			}
			return null;
		}

		private ComplexCall GetRowComplexCall(UltraGridRow Row)
		{
			if (Row == null)
			{
				return null;
			}
			if (Row.ListObject is ComplexCall)
			{
				return (ComplexCall)Row.ListObject;
			}
			return null;
		}

		/// <summary>
		/// Sets the flag on the object bound to the matching row, which is found by CallID and so
		/// may not be the instance passed in. For a complex call, the flag is also set on its first
		/// call. Returns false when no row or call object is found.
		/// </summary>
		public bool SetRowCallHasTextFile(CallBase call, bool value)
		{
			UltraGridRow rowCall = this.GetRowCall(call);
			if (rowCall == null)
			{
				return false;
			}
			CallBase callBase = rowCall.ListObject as CallBase;
			if (callBase == null)
			{
				return false;
			}
			callBase.m_HasTextFile = value;
			ComplexCall complexCall = callBase as ComplexCall;
			if (complexCall != null && complexCall.FirstCall != null)
			{
				complexCall.FirstCall.m_HasTextFile = value;
			}
			// Redraws the row so the new flag is shown without reloading the grid.
			rowCall.Refresh(Infragistics.Win.UltraWinGrid.RefreshRow.RefreshDisplay);
			return true;
		}

		/// <summary>
		/// Works only in QM task mode. Collects the first call of each selected complex row that
		/// has enclosed calls and marks their results Correct for the selected task. It writes one
		/// audit entry per call and then refreshes. Nothing is changed when no task is selected or
		/// no row qualifies.
		/// </summary>
		private void IncludeTaskResultForSelectedCalls()
		{
			if (!CallBase.QmTaskMode)
			{
				return;
			}
			Task selectedTask = this.ucQMTaskSelector.SelectedTask;
			List<Call> firstCalls = new List<Call>();
			foreach (UltraGridRow row in this.SelectedComplexCallRows)
			{
				ComplexCall rowComplexCall = this.GetRowComplexCall(row);
				if (rowComplexCall != null && rowComplexCall.m_Calls != null && rowComplexCall.m_Calls.Count > 0)
				{
					firstCalls.Add(rowComplexCall.FirstCall);
				}
			}
			if (firstCalls.Count != 0 && selectedTask != null)
			{
				BasicDalc<QMDalc>.Instance.ToogleTaskResults(selectedTask.ID, TaskResultState.Correct, firstCalls);
				foreach (Call call in firstCalls)
				{
					DbLoggerAssistant.Write(EventType.UserAction, MessageID.NetUIUserIncludedTaskResults, call.CallID, Convert.ToInt64(call.m_CallLID), new string[]
					{
						selectedTask.Name,
						"{" + selectedTask.ID.ToString() + "}"
					});
				}
				this.OnRefresh();
			}
		}

		/// <summary>
		/// Subscribes the five label events. Calling this again on the same label adds the handlers
		/// a second time, so each event would run its handler twice.
		/// </summary>
		private void InitializeRecordLabel(UCRecordLabel ucRecordLabel1)
		{
			ucRecordLabel1.OnSave += new UCRecordLabel.OnSaveHandler(this.ucRecordLabel1_OnSave);
			ucRecordLabel1.OnNextRecordLabel += new UCRecordLabel.OnNextRecordLabelHandler(this.ucRecordLabel1_OnNextRecordLabel);
			ucRecordLabel1.OnPrevRecordLabel += new UCRecordLabel.OnPrevRecordLabelHandler(this.ucRecordLabel1_OnPrevRecordLabel);
			ucRecordLabel1.OnPlayRecordLabel += new UCRecordLabel.OnPlayRecordLabelHandler(this.ucRecordLabel1_OnPlayRecordLabel);
			ucRecordLabel1.OnUndoRecordLabel += new UCRecordLabel.OnUndoRecordLabelHandler(this.ucRecordLabel1_OnUndoRecordLabel);
		}
		/// <summary>
		/// The four permission checks share the intersected privileges of the current selection and
		/// ignore the delivered flag. With nothing selected, the answer comes from MaxValue alone.
		/// </summary>
		private bool IsDeletingAllowed()
		{
			bool isDelivered = true;
			ResourcePrivilegesWrapper resourcePriveleges = this.GetResourcePriveleges(this.SelectedCalls, ref isDelivered);
			return resourcePriveleges.CanRecordsDestroying;
		}
		private bool IsExportingAllowed()
		{
			bool isDelivered = true;
			ResourcePrivilegesWrapper resourcePriveleges = this.GetResourcePriveleges(this.SelectedCalls, ref isDelivered);
			return resourcePriveleges.CanRecordsExport;
		}
		private bool IsColorLabelChangingAllowed()
		{
			bool isDelivered = true;
			ResourcePrivilegesWrapper resourcePriveleges = this.GetResourcePriveleges(this.SelectedCalls, ref isDelivered);
			return resourcePriveleges.CanColorLabelChange;
		}
		private bool IsPrintingAllowed()
		{
			bool isDelivered = true;
			ResourcePrivilegesWrapper resourcePriveleges = this.GetResourcePriveleges(this.SelectedCalls, ref isDelivered);
			return resourcePriveleges.CanRecordsPrinting;
		}
		/// <summary>
		/// Key state values 0 and 1 count as not pressed, and any other value counts as pressed.
		/// </summary>
		private bool IsKeyPressed(int _key)
		{
			short keyState = UCCallsTable.GetKeyState(_key);
			return keyState != 0 && keyState != 1;
		}
	}
}
