/*
 * Reads the metadata block embedded in a WAV file in two ways: LoadMetaData turns it into
 * field-name/text pairs and only logs failures, while GenerateCall builds a typed Call object and
 * throws when the file or its metadata is missing. Both get the bytes through
 * WavChunkReader.GetMetaData, starting from offset zero.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RALMEFEN.Utils;

namespace PlayerGUI.Metadata
{

  public class MetadataTools
  {
    /// <summary>
    /// Извлекает метаданные в из файла в виде словаря строковых данных
    /// </summary>
    /// <param name="_file">Файл-источник метаданных</param>
    /// <returns>Словарь с содержимым из WAVE-файла</returns>
    public static Dictionary<string, string> LoadMetaData(string _file)
    {

      // Stays empty when the file has no metadata or reading fails, so callers get an empty
      // dictionary, not null.
      Dictionary<string, string> info = new Dictionary<string, string>();;
      try
      {
        int offset = 0;
        // a recording file server's sl2:// address (download before play off) is read from its local copy
        byte[] data = MetaData.WavChunkReader.GetMetaData(NetworkFileLibWrapper.Sl2Address.GetLocalPath(_file), ref offset);

        if (data != null)
        {
          Dictionary<MetaData.FieldType, object> res = new Dictionary<MetaData.FieldType, object>();
          MetaData.MetaDataReader reader = new MetaData.MetaDataReader(data);
          // A field that is read more than once is overwritten, so its last value wins.
          while (reader.Read())
          {
            res[reader.Field] = reader.Value;
          }

          object val = null;

          // Walks the fields in enum declaration order and uses the member names as keys; fields
          // that are absent or null are left out.
          foreach (MetaData.FieldType caption in Enum.GetValues(typeof(MetaData.FieldType)))
          {
            if (!res.TryGetValue(caption, out val))
              val = null;
            if (val != null)
              info[caption.ToString()] = val.ToString();
          }
        }
      }
      catch (Exception x)
      {
        // Failures are only logged at debug level; entries added before the failure stay in the
        // result.
        Log.Instance.Debug("LoadMetaData() from {0} status {1}", _file, x.Message);
      }
      return info;

    }

    public static MetaData.Call GenerateCall(string _file)
    {
      // Unlike LoadMetaData, the path is used as given, and a path that does not exist also raises
      // ArgumentNullException.
      if (_file != null && File.Exists(_file))
      {
        int offset = 0;
        byte[] data = MetaData.WavChunkReader.GetMetaData(_file, ref offset);
        if(data != null && data.Length > 0)
        {
          return MetaData.MetaClassFactory.CreateInstance<MetaData.Call>(data);
        }

        Log.Instance.Warning("No metadata info in {0}", _file);
        throw new InvalidDataException("No metadata info");
      }
      else
        throw new ArgumentNullException("_file");

    }
  }
}
