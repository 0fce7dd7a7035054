/*
 * Copies or re-encodes the recording files of a call or a group of calls into a destination
 * folder, following the user's export settings. For each call it records the exported file names,
 * relative to the destination's parent folder. Export picks one of three paths: a joined export
 * that cuts the audio of every part into one wave file named from the start time and parties, a
 * single-call export, or a per-part export that runs the single-call path for each enclosed call.
 * Each path may also write an rtf file of finished recognition results and a Slavic companion
 * file. It then stores its name list in the caller's dictionary and writes an audit event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.IO;
using MMiscLib;
using Dalc;
using WaveFileLibWrap;
using FilenameSystem;
using PlayerGUI;
using RALMEFEN.Utils;
using DomainModel;
using MediaUtils;
using NetUIResources;


namespace OperatorUI
{
	/// <summary>
	/// ласс, который отвечает за определение что записи сложные или простые.
	/// ѕодготовка исходных файлов и копирование их в указанную папку.
	/// 
	/// CallsExportSettings - настройки которые укажет пользователь: что экспортировать 
	/// (аудио, видео, информацию), в каком формате и т.д.
	/// </summary>
	internal class FileExporter
	{
		/// <summary>
		/// Length in seconds of each read in CopyWithConvert; it is multiplied by the sample rate
		/// to get samples per read, e.g. 10 × 8000 Hz = 80000 samples.
		/// </summary>
		private const int EXPORT_COLUMN_CONVERT_SOUND_PORTION_SEC = 10;

		/// <summary>
		/// Bundles export settings, the calls to export and calls grouped by Guid key with a
		/// completion event; RaizeExportFinished raises ExportFinished through EventTools with this
		/// instance as sender.
		/// </summary>
		private class ExportArgs
		{
			public CallsExportSettings Settings;
			public List<ComplexCall> ComplexCalls;
			public Dictionary<Guid, List<Call>> CallsByCtiId;

			public event EventHandler ExportFinished;

			public ExportArgs()
			{
			}

			public ExportArgs(CallsExportSettings settings, List<ComplexCall> complexCalls, Dictionary<Guid, List<Call>> callsByCtiId)
			{
				this.Settings = settings;
				this.ComplexCalls = complexCalls;
				this.CallsByCtiId = callsByCtiId;
			}

			public void RaizeExportFinished()
			{
				EventTools.Raize(this.ExportFinished, this, EventArgs.Empty);
			}
		}

		private FilenameManager m_FilenameManager;
		private CallsExportSettings m_Settings;
		private string m_DestinationPath;
		/// <summary>
		/// Characters replaced by '_' in joined-call file names: a space plus every character
		/// Path.GetInvalidFileNameChars reports.
		/// </summary>
		private List<char> m_InvalidFileChars = new List<char>();
		/// <summary>
		/// Start of the last folder name in the destination path, used by GetLocalPath to shorten
		/// full paths.
		/// </summary>
		private int LocalFolderIndex;

		public FileExporter(
			FilenameManager filenameManager,
			CallsExportSettings settings,
			string destPath)
		{
			this.m_FilenameManager = filenameManager;
			this.m_Settings = settings;
			this.m_DestinationPath = destPath;
			// For destPath "D:\Export\Calls" the last backslash is at 9, so the index is 10; with
			// no backslash LastIndexOf gives -1 and the index is 0, which keeps whole paths.
			this.LocalFolderIndex = m_DestinationPath.LastIndexOf('\\') + 1;

			this.m_InvalidFileChars.Add(' ');
			this.m_InvalidFileChars.AddRange(Path.GetInvalidFileNameChars());
		}

		/// <summary>
		/// Chooses how to export one complex call and adds its exported names to
		/// fileNameListByCallId, keyed by call id. childRows are cast to Call only when the complex
		/// call has more than one part, and a row that is not a Call throws InvalidCastException.
		/// The joined path needs both JoinComplexCalls and a CompressionInfo. Otherwise a one-part
		/// call is exported as itself, and a multi-part call is exported part by part, each without
		/// conversion.
		/// </summary>
		public void Export(ComplexCall complexCall, List<CallBase> childRows, Dictionary<Guid, List<string>> fileNameListByCallId)
		{
			List<Call> childCalls = null;

			if (complexCall.m_Calls.Count > 1 && childRows != null)
			{
				childCalls = new List<Call>(childRows.Count);

				foreach (CallBase item in childRows)
				{
					childCalls.Add((Call)item);
				}
			}

			if (m_Settings.JoinComplexCalls && m_Settings.CompressionInfo != null)
			{
				if (complexCall.m_Calls.Count == 1)
				{
					// A one-part call is joined from its own m_Calls list, so childRows is not
					// needed here.
					this.ExportJoinedCall(complexCall, complexCall.m_Calls, fileNameListByCallId);
				}
				else
				{
					this.ExportJoinedCall(complexCall, childCalls, fileNameListByCallId);
				}
			}
			else if (complexCall.m_Calls.Count == 1)
			{
				this.ExportOneCall(complexCall, false, fileNameListByCallId);
			}
			else
			{
				this.ExportComplexCall(complexCall, childCalls, false, fileNameListByCallId);
			}
		}

		/// <summary>
		/// Ёкспорт куска сложного звонка.
		/// </summary>
		/// <param name="_call"> омплексный звонок.</param>
		/// <param name="_enclosedCalls">—оставные части комплексного звонка.</param>
		private void ExportJoinedCall(ComplexCall _call, IEnumerable<CallBase> _enclosedCalls, Dictionary<Guid, List<string>> fileNameListByCallId)
		{
			// Null or fake calls throw before any output is written, because writing starts only
			// after every part has been prepared.
			if (_call == null)
			{
				throw new ArgumentNullException("_call");
			}

			if (_call.m_IsFakeCall)
			{
				throw new ApplicationException("Got a fake complex call!");
			}

			try
			{
				Log.Instance.Debug("FileExporter.ExportJoinedCall: Starting exporting complex call with id: '{0}', uid: '{1}'.", _call.CallLID, _call.CallID);

				// One CutInfo per enclosed call, in enumeration order, each pointing at that
				// call's first wave or sl2 record and its start time.
				List<CutInfo> cutFiles = new List<CutInfo>();

				int callCount = 0;
				foreach (Call call in _enclosedCalls)
				{
					if (call.m_IsFakeCall)
					{
						throw new ApplicationException("Got a fake call!");
					}

					Log.Instance.Debug("FileExporter.ExportJoinedCall: Single call with id: '{0}', uid: '{1}'.", _call.CallLID, _call.CallID);

					this.PreparePartOfJoinedCall(call, cutFiles);
					callCount++;
				}

				// Fourteen digits from the start time: a four-digit year, then two-digit month,
				// day, hour, minute and second.
				const string NEW_FILE_NAME_FORMAT = "{0:d04}{1:d02}{2:d02}{3:d02}{4:d02}{5:d02}";
				string strFileName = string.Format(NEW_FILE_NAME_FORMAT, _call.StartTime.Year, _call.StartTime.Month, _call.StartTime.Day, _call.StartTime.Hour, _call.StartTime.Minute, _call.StartTime.Second);
				var operatorNameOrObjectName = string.IsNullOrEmpty(_call.OperatorName) ? _call.ObjectName : _call.OperatorName;
				var remotePhoneOrLID = string.IsNullOrEmpty(_call.RemotePhoneNumber) ? _call.CallLID : _call.RemotePhoneNumber;
				string newFileName = string.Format("{0}_{1}_{2}.wav", strFileName, string.IsNullOrEmpty(operatorNameOrObjectName) ? _call.CallLID : operatorNameOrObjectName, remotePhoneOrLID);

				// Replaces spaces and invalid file-name characters with '_' so the composed name
				// can be created on disk.
				foreach (char invalidFileChar in this.m_InvalidFileChars)
				{
					if (newFileName.Contains(invalidFileChar))
					{
						newFileName = newFileName.Replace(invalidFileChar, '_');
					}
				}

				newFileName = Path.Combine(m_DestinationPath, newFileName);

				List<string> fileNameList = new List<string>();

				if (m_Settings.ExportAudio)
				{
					Log.Instance.Debug("FileExporter.ExportJoinedCall: Complex call with {0} single calls will be exported to: '{1}', format: '{2}'.", callCount, newFileName, m_Settings.CompressionInfo);
					// Writes all prepared parts into one wave file in the chosen compression
					// format.
					ComplexWaveCutter complexCutter = new ComplexWaveCutter(newFileName, m_Settings.CompressionInfo, cutFiles, 128000);
					complexCutter.WriteComplexWave();
					// Stored names are relative to the destination's parent folder, e.g.
					// "Calls\name.wav".
					fileNameList.Add(this.GetLocalPath(newFileName));
				}

				if (this.m_Settings.ExportSlavic)
				{
					// The Slavic file is built from the first enclosed call only but points at the
					// joined sound file; it receives null if the sequence is empty.
					Slavic slav = new Slavic(_enclosedCalls.FirstOrDefault() as Call);
					slav.SoundFileName = Path.GetFileName(newFileName);
					slav.SaveToFolder(m_DestinationPath);
					fileNameList.Add(this.GetLocalPath(Path.Combine(m_DestinationPath, slav.AssociatedFileName)));
				}

				if (m_Settings.ExportAsrResults)
				{
					List<CallBase> callsWithAsr = null;

					// Collects only parts whose recognition finished. The first such part also
					// switches newFileName to an rtf extension, so one rtf holds the results of
					// all collected parts.
					foreach (Call call in _enclosedCalls)
					{
						if (call.FTRState == CallBase.DBFTRState.Finished)
						{
							if (callsWithAsr == null)
							{
								callsWithAsr = new List<CallBase>();
								newFileName = Path.ChangeExtension(newFileName, "rtf");
							}

							callsWithAsr.Add(call);
						}
					}

					// No rtf is written when no part has finished results.
					if (callsWithAsr != null)
					{
						Log.Instance.Debug("FileExporter.ExportJoinedCall: Complex call with {0} single calls, creating rtf file: '{1}' for as results.", callCount, newFileName);
						FTRUtilities.ExportToRtf(callsWithAsr, true, newFileName);
						fileNameList.Add(this.GetLocalPath(Path.Combine(m_DestinationPath, newFileName)));
					}
				}

				// Overwrites any earlier entry for this call id.
				fileNameListByCallId[_call.CallID] = fileNameList;

				Log.Instance.Debug("FileExporter.ExportJoinedCall: {0} files for recording: '{1}' was written OK.", fileNameList.Count, _call.CallLID);
				DbLoggerAssistant.Write(EnumDescriptors.EventType.Info, EnumDescriptors.MessageID.NetUIAuditExportCall, _call.CallID, _call.CallLID);
			}
			catch (Exception error)
			{
				// Logs a localized message with the call, then rethrows with the original stack,
				// so the caller sees the failure for this call.
				Log.Instance.Exception(error).Error(ResStringLoader.LoadString("ErrorUCCallsTableCopyError") + "\n" + _call + "\n");
				throw;
			}
		}

		/// <summary>
		/// Cuts the path at LocalFolderIndex, keeping the last destination folder name and what
		/// follows; a path shorter than that index throws ArgumentOutOfRangeException.
		/// </summary>
		private string GetLocalPath(string filename)
		{
			return filename.Substring(LocalFolderIndex);
		}

		/// <summary>
		/// ѕодготовка куска записи дл€ последующего экспорта.
		/// </summary>
		/// <param name="_call"> уча звонка.</param>
		/// <param name="cutFiles">—писок готовых к экспорту звонков.</param>
		private void PreparePartOfJoinedCall(Call _call, List<CutInfo> cutFiles)
		{
			// Adds the call's first wave or sl2 record to cutFiles and returns, ignoring later
			// records. Throws when the call has no files, when none of them is wave or sl2, or
			// when the record file is missing. It also throws for an sl2 record when the call's
			// resource privileges do not allow export with converting.
			List<String> fileList = m_FilenameManager.GetFileNameList(_call, CallsTable.GetFolderNameByID(_call.m_FolderID));

			if (!fileList.Any())
			{
				throw new ApplicationException(string.Format(Localization.ExportCallHaveNotRecords, _call.CallLID));
			}

			foreach (string fileName in fileList)
			{
				string extension = Path.GetExtension(fileName);

				if (extension == StorageConsts.WAV_RECORD || extension == StorageConsts.SL2_RECORD)
				{
					#region Record

					if (extension.ToLower() == StorageConsts.SL2_RECORD)
					{
						EnumDescriptors.ResourcePrivilegesWrapper resourceRestrictions = ArGui.ArManager.Instance.GetResourcePrivileges(_call);

						if (!resourceRestrictions.CanRecordsExportWithConverting)
						{
							throw new ApplicationException(ResStringLoader.LoadString("AccessRestrictionNoRights") + string.Format(Localization.ExportCallWithConverting, ResStringLoader.LoadString("RecordsExportWithConverting"), _call.StartTime));
						}
					}

					// The handle only supplies the local path and is released right away; only the
					// path string is used after that.
					FilenameHandle filePath = m_FilenameManager.GetFileNameByName(_call, CallsTable.GetFolderNameByID(_call.m_FolderID), fileName);
					string fullPath = filePath.GetLocalFullPath();
					filePath.Dispose();

					if (!File.Exists(fullPath))
					{
						throw new ApplicationException(string.Format(Localization.ExportFileNotFound, fullPath));
					}
					cutFiles.Add(new CutInfo(fullPath, _call.m_StartTime));
					return;

					#endregion
				}
			}

			// Reached only when the list had files but none with a wave or sl2 extension.
			throw new ApplicationException(string.Format(Localization.ExportCallHaveNotRecords, _call.CallLID));
		}

		/// <summary>
		/// Ёкспорт комплексного, составного звонка.
		/// </summary>
		/// <param name="_complexCall"> омплексный звонок.</param>
		/// <param name="_enclosedCalls">—оставные части комплексного звонка.</param>
		/// <param name="_needConvert">≈сли форматы аудио различаютс€ - перекодируем.</param>
		private void ExportComplexCall(ComplexCall _complexCall, IEnumerable<Call> _enclosedCalls, bool _needConvert, Dictionary<Guid, List<string>> fileNameListByCallId)
		{
			// Each enclosed call is exported on its own, so each gets its own entry in
			// fileNameListByCallId.
			foreach (Call call in _enclosedCalls)
			{
				this.ExportOneCall(call, _needConvert, fileNameListByCallId);
			}
		}

		/// <summary>
		/// Ёкспорт звонка.
		/// </summary>
		/// <param name="_call">«вонок.</param>
		/// <param name="needConvert">≈сли форматы аудио различаютс€ - перекодируем.</param>
		private void ExportOneCall(Call _call, bool needConvert, Dictionary<Guid, List<string>> fileNameListByCallId)
		{
			// Exports each stored file of one call whose type is enabled, then an optional video
			// file, rtf and Slavic file, and records the names. A missing source file throws,
			// leaving files already copied in place.
			if (_call == null)
			{
				throw new ArgumentNullException("_call");
			}

			List<String> fileNameList = m_FilenameManager.GetFileNameList(_call, CallsTable.GetFolderNameByID(_call.m_FolderID));

			if (!fileNameList.Any())
			{
				throw new ApplicationException(string.Format(Localization.ExportCallHaveNotRecords, _call.CallLID));
			}

			List<string> exportedFileNameList = new List<string>();

			foreach (string fileName in fileNameList)
			{
				string extension = Path.GetExtension(fileName.ToLower());

				// Each nested test lets a file through unless its type's setting is off. Wave and
				// sl2 need ExportAudio, wmv and rvf need ExportVideo, bmp needs ExportFax, doc
				// needs ExportTranscription and txt needs ExportAsrResults; any other extension is
				// always exported.
				if (extension != StorageConsts.WAV_RECORD || m_Settings.ExportAudio)
				{
					if (extension != StorageConsts.SL2_RECORD || m_Settings.ExportAudio)
					{
						if (extension != StorageConsts.WMV_RECORD || m_Settings.ExportVideo)
						{
							if (extension != StorageConsts.RVF_RECORD || m_Settings.ExportVideo)
							{
								if (extension != StorageConsts.BMP_RECORD || m_Settings.ExportFax)
								{
									if (extension != StorageConsts.DOC_RECORD || m_Settings.ExportTranscription)
									{
										if (extension != StorageConsts.TXT_RECORD || m_Settings.ExportAsrResults)
										{
											// Files keep their stored name in the destination, and
											// an existing file of that name is overwritten.
											string dstFileName = Path.Combine(m_DestinationPath, fileName);

											FilenameHandle filePath = m_FilenameManager.GetFileNameByName(_call, CallsTable.GetFolderNameByID(_call.m_FolderID), fileName);
											string fullPath = filePath.GetLocalFullPath();
											filePath.Dispose();

											if (File.Exists(fullPath))
											{
												if (extension == StorageConsts.WAV_RECORD || extension == StorageConsts.SL2_RECORD)
												{
													// With a negative FormatTag, files are copied as
													// they are, and an sl2 file is converted to wave
													// only when needConvert is set. Any other tag
													// re-encodes the single file through
													// ComplexWaveCutter under its stored name.
													if (m_Settings.CompressionInfo.FormatTag < 0)
													{
														if (needConvert && extension == StorageConsts.SL2_RECORD)
														{
															// The destination takes the wave extension and keeps
															// its base name.
															dstFileName = Path.ChangeExtension(dstFileName, StorageConsts.WAV_RECORD);
															Log.Instance.Debug("FileExporter.ExportOneCall: Converting file: '{0}' to: '{1}'...", fullPath, dstFileName);
															this.CopyWithConvert(fullPath, dstFileName);
														}
														else
														{
															Log.Instance.Debug("FileExporter.ExportOneCall: Copying file: '{0}' to: '{1}'...", fullPath, dstFileName);
															File.Copy(fullPath, dstFileName, true);
														}
													}
													else
													{
														Log.Instance.Debug("FileExporter.ExportOneCall: Encoding file: '{0}' to: '{1}', format: '{2}'...", fullPath, dstFileName, m_Settings.CompressionInfo);
														List<CutInfo> cutFiles = new List<CutInfo>();
														cutFiles.Add(new CutInfo(fullPath, _call.StartTime));

														ComplexWaveCutter complexCutter = new ComplexWaveCutter(dstFileName, m_Settings.CompressionInfo, cutFiles, 128000);
														complexCutter.WriteComplexWave();
													}
												}
												else
												{
													Log.Instance.Debug("FileExporter.ExportOneCall: Copying file: '{0}' to: '{1}'...", fullPath, dstFileName);
													File.Copy(fullPath, dstFileName, true);
												}

												exportedFileNameList.Add(this.GetLocalPath(dstFileName));
											}
											else
											{
												throw new ApplicationException(string.Format(Localization.ExportFileNotFound, fullPath));
											}
										}
									}
								}
							}
						}
					}
				}
			}

			// The video file is looked up in its own folder through the call's video file name,
			// independent of the per-file filter above.
			if (_call.HasVideo && m_Settings.ExportVideo)
			{
				string folderName = CallsTable.GetFolderNameByID(_call.m_VideoFolderID);
				string localFileName = Path.GetFileName(_call.m_VideoFileName);

				FilenameHandle filePath = m_FilenameManager.GetVideoFileNameByName(_call, folderName, _call.m_VideoFileName);
				string fullPath = filePath.GetLocalFullPath();
				filePath.Dispose();

				if (File.Exists(fullPath))
				{
					string dstFileName = Path.Combine(m_DestinationPath, localFileName);
					Log.Instance.Debug("FileExporter.ExportOneCall: Copying file: '{0}' to: '{1}'...", fullPath, dstFileName);
					File.Copy(fullPath, dstFileName, true);
					exportedFileNameList.Add(dstFileName);
				}
				else
				{
					throw new ApplicationException(string.Format(Localization.ExportFileNotFound, fullPath));
				}
			}

			// An rtf of recognition results is created only for calls whose recognition finished;
			// its name comes from the filename manager for the rtf extension and is placed in the
			// destination folder.
			if (m_Settings.ExportAsrResults && _call.FTRState == CallBase.DBFTRState.Finished)
			{
				List<CallBase> callList = new List<CallBase>();
				string folderName = CallsTable.GetFolderNameByID(_call.m_FolderID);
				string localFileName = Path.GetFileName(m_FilenameManager.GetLocalFileNameByExtension(_call, folderName, "rtf"));
				localFileName = Path.Combine(m_DestinationPath, localFileName);

				callList.Add(_call);
				Log.Instance.Debug("FileExporter.ExportOneCall: Creating asr results rtf file: '{0}'...", localFileName);
				FTRUtilities.ExportToRtf(callList, true, localFileName);
				exportedFileNameList.Add(this.GetLocalPath(Path.Combine(m_DestinationPath, localFileName)));
			}

			try
			{
				// The Slavic file is built only when something was exported; it takes the last
				// video name and the last sound name found among the exported files.
				if (exportedFileNameList.Count > 0 && m_Settings.ExportSlavic)
				{
					Slavic slav = null;
					foreach (string localFileName in exportedFileNameList)
					{
						// Errors while setting a name are logged and skipped, so the remaining
						// files are still examined.
						try
						{
							switch (Path.GetExtension(localFileName))
							{
								case StorageConsts.WMV_RECORD:
								case StorageConsts.RVF_RECORD:
									if (slav == null)
									{
										Log.Instance.Debug("FileExporter.ExportOneCall: Creating slavic file...");
										slav = new Slavic(_call);
									}
									slav.VideoFileName = Path.GetFileName(localFileName);
									break;
								case StorageConsts.WAV_RECORD:
								case StorageConsts.SL2_RECORD:
									{
										if (slav == null)
										{
											slav = new Slavic(_call);
											Log.Instance.Debug("FileExporter.ExportOneCall: Creating slavic file...");
										}
										slav.SoundFileName = Path.GetFileName(localFileName);
									}
									break;
							}
						}
						catch (Exception error)
						{
							Log.Instance.Exception(error).Error("FileExporter.ExportOneCall(): Exception occured on trying to set Slavic Sound/VideoFileName: " + error.ToString());
						}
					}

					// Saved only when Slavic reports an associated file name, which is then added
					// to the list.
					if (slav != null && !string.IsNullOrWhiteSpace(slav.AssociatedFileName))
					{
						slav.SaveToFolder(m_DestinationPath);
						exportedFileNameList.Add(this.GetLocalPath(Path.Combine(m_DestinationPath, slav.AssociatedFileName)));
					}
				}

				// Overwrites any earlier entry for this call id; the audit event is written only
				// after everything above succeeded.
				fileNameListByCallId[_call.m_CallID] = exportedFileNameList;
				Log.Instance.Debug("FileExporter.ExportOneCall: {0} files for recording: '{1}' was written OK.", exportedFileNameList.Count, _call.CallLID);
				DbLoggerAssistant.Write(EnumDescriptors.EventType.Info, EnumDescriptors.MessageID.NetUIAuditExportCall, _call.CallID, _call.m_CallLID);
			}
			catch (Exception error)
			{
				Log.Instance.Exception(error).Error(ResStringLoader.LoadString("ErrorUCCallsTableCopyError") + "\n" + _call + "\n");
				throw;
			}
		}

		/// <summary>
		/// Copies a sound file into a new wave file with the same sample rate and channel count,
		/// reading ten-second portions. It then carries over the two named custom chunks when the
		/// source has them with data.
		/// </summary>
		private void CopyWithConvert(string localFileName, string dstFileName)
		{
			WaveFormatEx wfx = new WaveFormatEx();

			using (InSoundFile srcFile = new InSoundFile(localFileName))
			{
				srcFile.GetWaveFormatEx(ref wfx);

				MWaveFileLib.MWaveFileWriter resFile = new MWaveFileLib.MWaveFileWriter(
					dstFileName,
					(int)wfx.nSamplesPerSec,
					(int)wfx.nChannels);

				int readSamplesCount = 0;
				int readCount = EXPORT_COLUMN_CONVERT_SOUND_PORTION_SEC * (int)wfx.nSamplesPerSec;

				Log.Instance.Debug("Sample for read {0} sample", readCount);

				short[] srcBuf = new short[readCount * wfx.nChannels * wfx.nBlockAlign];
				// Starts empty because readSamplesCount is 0; the loop below reallocates it to the
				// needed size.
				byte[] dstBuf = new byte[readSamplesCount * wfx.nChannels * 2];
				int dstBufLength = 0;

				// copy common wave files.
				while ((readSamplesCount = srcFile.ReadData(srcBuf, readCount)) > 0)
				{
					// Two bytes per sample per channel, so 80000 mono samples give 160000 bytes.
					// The buffer is reallocated only when that size changes, as for a shorter last
					// portion.
					dstBufLength = readSamplesCount * wfx.nChannels * 2;
					if (dstBuf.Length != dstBufLength)
					{
						dstBuf = new byte[dstBufLength];
					}
					// BlockCopy counts bytes, so it copies exactly the 16-bit samples just read
					// from the short buffer.
					Buffer.BlockCopy(srcBuf, 0, dstBuf, 0, dstBufLength);
					resFile.Write(dstBuf);
				}

				// Chunk ids to look up; ReadCustomChunks fills in the values found in the source.
				Dictionary<string, MWaveFileLib.MWaveChunk> fileChunks = new Dictionary<string, MWaveFileLib.MWaveChunk>
				{
					{ "nzbd", null },
					{ "call", null },
				};

				MWaveFileLib.MWaveFileReader.ReadCustomChunks(localFileName, fileChunks);

				List<MWaveFileLib.MWaveChunk> customChunks = new List<MWaveFileLib.MWaveChunk>();

				foreach (var item in fileChunks)
				{
					// Chunks that are absent or empty are not copied.
					if (item.Value != null && item.Value.Data.Length > 0)
					{
						customChunks.Add(item.Value);
					}
				}

				if (customChunks.Count > 0)
				{
					resFile.AddCustomChunks(customChunks);
				}

				// Close runs after the custom chunks are added; the source file is disposed by the
				// using block.
				resFile.Close();
			}
		}
	}
}
