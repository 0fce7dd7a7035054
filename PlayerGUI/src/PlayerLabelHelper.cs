using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;

namespace PlayerGUI
{
  /// <summary>
  /// This class builds timeline labels from speech-info data (embedded or in a .mks file) and from
  /// recognition results in .asr files.
  /// </summary>
  public class PlayerLabelHelper
  {
    /// <summary>
    /// Коллекция цветов. Соответствуют значению enum SpeechInfoType
    /// </summary>
    public static readonly Color[] PlayerLabelColorsDefault = {
                                                                Color.FromArgb(117,0,148,255), // SpeechLeft 0,148,255
                                                                Color.FromArgb(117,0,148,255), // SpeechRight
                                                                Color.FromArgb(117,255,0,0), // SpeechBoth
                                                                Color.FromArgb(117,Color.Gray), // Silence
                                                                Color.FromArgb(117,255,0,0), // TalkOverLeft
                                                                Color.FromArgb(117,255,0,0), // TalkOverRight
                                                                Color.FromArgb(117,0,0,0), // OnHold
                                                                Color.FromArgb(117,0,0,0),  // HoldOn
                                                                Color.FromArgb(117,255,0,220)  // Transfer
                                                              };
    /// <summary>
    /// Список будет точно такого же размера как и PlayerLabelColorsDefault, т.е. полон и готов!!!
    /// </summary>
    public static Color[] PlayerLabelColors;
    /// <summary>
    /// Набор цветов для большой достоверности распознанной сущности (Низкая,Средняя,Высокая,Хорошая)
    /// </summary>
    private static readonly Color[] AsrLabelColors =  {
                                                                Color.FromArgb(160,255,0,0), // Низкая
                                                                Color.FromArgb(160,255,216,0), // Средняя
                                                                Color.FromArgb(160,0,127,14), // Высокая
                                                                Color.FromArgb(160,0,255,144) // Отличная
                                                      }; 
    static PlayerLabelHelper()
    {
      // This is a copy, so changes to PlayerLabelColors never alter the defaults. The array is
      // indexed by the numeric SpeechInfoType value, so adding a type requires adding a color at
      // the same position.
      PlayerLabelColors = new Color[PlayerLabelColorsDefault.Length];
      Array.Copy(PlayerLabelColorsDefault, PlayerLabelColors, PlayerLabelColorsDefault.Length);
    }
    /// <summary>
    /// Все типы речевой информации
    /// </summary>
    public enum SpeechInfoType : short
    {
      /// <summary>
      /// Речь на левом канале.
      /// </summary>
      SpeechLeft = 0,

      /// <summary>
      /// Речь на правом канале.
      /// </summary>
      SpeechRight = 1,

      /// <summary>
      /// Речь на обоих каналах.
      /// </summary>
      SpeechBoth = 2,

      /// <summary>
      /// Молчание (с обоих каналов).
      /// </summary>
      Silence = 3,

      /// <summary>
      /// Агент вмешивается в разговор клиента.
      /// </summary>
      TalkOverLeft = 4,

      /// <summary>
      /// Клиент вмешивается в разговор агента.
      /// </summary>
      TalkOverRight = 5,

      /// <summary>
      /// Агент ставит клиента на удержание.
      /// </summary>
      OnHold = 6,

      /// <summary>
      /// Клиент снят с удержания.
      /// </summary>
      HoldOn = 7,

      /// <summary>
      /// Перевыделение звонка на другого агента.
      /// </summary>
      Transfer = 8
    }

    public static List<LabelData> GetMksLabels(string wavFileName)
    {
      if (string.IsNullOrEmpty(wavFileName))
        return null;
      try
      {
        // Only the "nzbd" chunk is requested. A null entry after reading means the file does not
        // contain that chunk.
        Dictionary<string, MWaveFileLib.MWaveChunk> chunks = new Dictionary<string, MWaveFileLib.MWaveChunk>() { { "nzbd", null } };
        // a call on the recording file server whose wav is not in the cache (it is fetched to play) has its .mks only
        if (File.Exists(wavFileName))
          MWaveFileLib.MWaveFileReader.ReadCustomChunks(wavFileName, chunks);
        if (chunks["nzbd"] != null)
        {
          byte[] dataChunkSerialized = chunks["nzbd"].Data;
          if (dataChunkSerialized != null)
          {
            Dictionary<MetaData.ChunkType, byte[]> dataChunk = MetaData.DataChunk.Deserialize(dataChunkSerialized);
            byte[] mksData = dataChunk.ContainsKey(MetaData.ChunkType.SpeachInfo) ? dataChunk[MetaData.ChunkType.SpeachInfo] : null;
            if (mksData != null)
            {
              using (MemoryStream mksDataStream = new MemoryStream(mksData))
                return GetMksLabels(mksDataStream);
            }
          }
        }
        // If there is no embedded speech info, a sibling file with the same name and a .mks
        // extension is used. When neither exists the result is null.
        string mksFileName = Path.ChangeExtension(wavFileName, "mks");
        if (!File.Exists(mksFileName))
          return null;
        using (FileStream fs = new FileStream(mksFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
          return GetMksLabels(fs);
      }
      catch(Exception ex)
      {
        // Errors are logged and null is returned, the same as when no data is found.
        RALMEFEN.Utils.Log.Instance.Exception(ex).Error("ModulesRuntimeError");
      }
      return null;
    }

    private static List<LabelData> GetMksLabels(Stream stream)
    {
      List<LabelData> labels = new List<LabelData>();
      try
      {
        using (BinaryReader br = new BinaryReader(stream))
        {
          // The stream layout is: a version (1 or 2), a sample rate, then records of type (Int16),
          // start and length (both Int32, in samples). An unknown version returns null rather than
          // an empty list.
          short version = br.ReadInt16();
          if (version != 1 && version != 2)
            return null; //don't know how to convert it...

          int fs = br.ReadInt32();

          while (br.BaseStream.Position < br.BaseStream.Length)
          {
            int speechInfoValue = br.ReadInt16();
            // A type value of 256 or more ends parsing early.
            if (speechInfoValue >= 256)
              break;
            SpeechInfoType speechInfo = (SpeechInfoType)speechInfoValue;
            // Samples are converted to seconds. For example, 16000 at a rate of 8000 gives 2.0 s.
            // A rate of zero yields infinity or NaN.
            double offset = (double)br.ReadInt32() / fs;
            double duration = (double)br.ReadInt32() / fs;
            // Durations are clamped to at least 1 ms.
            if (duration < 0.001)  //ЭКСТРЕННАЯ мера. Во многих файлах проскакивает ярлыки нулевой длины, они потом ломают все что можно, по этому они фильтруются
              duration = 0.001;

            string labelText = NetUIResources.ResStringLoader.LoadString(string.Format("SpeechInfoType_{0}",speechInfo));
            string imageTitle = labelText;
            LabelChannel channel = LabelChannel.Both;
            // Types not listed here keep the Both channel.
            switch (speechInfo)
            {
              case SpeechInfoType.SpeechLeft:
              case SpeechInfoType.TalkOverRight:
              case SpeechInfoType.OnHold:
                channel = LabelChannel.Left;
                break;
              case SpeechInfoType.SpeechRight:
              case SpeechInfoType.TalkOverLeft:
              case SpeechInfoType.HoldOn:
                channel = LabelChannel.Right;
                break;
            }
            Color color = Color.DarkGray;
            // A type that has no color entry falls back to DarkGray. The type value also serves as
            // ShowOrder.
            if (speechInfoValue < PlayerLabelColors.Length)
              color = PlayerLabelColors[speechInfoValue];
            LabelData labelData = new LabelData(Guid.NewGuid(), labelText, offset, duration, channel, color, imageTitle, speechInfoValue);
            labels.Add(labelData);
          }
        }
      }
      catch (Exception ex)
      {
        // A truncated final record throws inside the loop. The labels read before it are still
        // returned.
        RALMEFEN.Utils.Log.Instance.Exception(ex).Error("ModulesRuntimeError");
      }
      return labels;
    }

    /// <summary>
    /// Возвращает ярлыки распознанной сущности из *.asr файла по идентификатору задания 
    /// т.е. строит имя файла по образцу file_name.taskid.asr
    /// </summary>
    /// <param name="wavFileName">Имя основного *.wav файла</param>
    /// <param name="taskId">Задание</param>
    /// <returns></returns>
    public static List<LabelData> GetAsrLabels(string wavFileName, Guid taskId)
    {
      if (string.IsNullOrEmpty(wavFileName))
        return null;
      // ChangeExtension replaces only the last extension. For example, "a.wav" with task id G
      // becomes "a.G.asr".
      string asrFileName = Path.ChangeExtension(wavFileName, taskId + ".asr");
      return GetAsrLabels(asrFileName);
    }
    /// <summary>
    /// Возвращает распознанные сущности из *.asr файла csv-формата
    /// </summary>
    /// <param name="asrFileName">Полное имя файла *.asr</param>
    /// <returns></returns>
    public static List<LabelData> GetAsrLabels(string asrFileName)
    {
      // A missing file returns null, while a file with no results returns an empty list.
      if (!File.Exists(asrFileName))
        return null;
      List<LabelData> extraLabels = new List<LabelData>();
      try
      {
        AsrResult[] assrResults = AsrResult.Load(asrFileName);
        if (assrResults != null && assrResults.Length > 0)
        {
          string capNameResString = NetUIResources.ResStringLoader.LoadString("AsrLabelType");
          foreach (AsrResult assrResult in assrResults)
          {
            // Confidence is bucketed in quarters: 0.30 gives 1, 0.60 gives 2, and 1.20 is clamped
            // to 3. The result indexes AsrLabelColors.
            int imgLevel = (int)Math.Floor(assrResult.Confidence_level / 0.25);// Значения от 35% - 100%, будет 4 уровня
            // но бывают "кривые" файлы с confidence больше 100%, их размещаем на последнем уровне 
            if (imgLevel < 0)
               imgLevel = 0;
            if (imgLevel > 3)
               imgLevel = 3;
            // Positions are in milliseconds and are divided by 1000 to get seconds. ShowOrder 1000
            // places these labels after speech labels that share the same start.
            LabelData label = new LabelData(Guid.NewGuid(), assrResult.Text, assrResult.PositionBegin / 1000.0, (assrResult.PositionEnd - assrResult.PositionBegin) / 1000.0,
              (LabelChannel)assrResult.Channel, AsrLabelColors[imgLevel], capNameResString, 1000);
            extraLabels.Add(label);
          }
        }
      }
      catch (Exception ex)
      {
        RALMEFEN.Utils.Log.Instance.Exception(ex).Error("ModulesRuntimeError");
      }
      return extraLabels;
    }
  }
}
