/*
 * Reads call metadata stored in WAV files. WavChunkReader pulls the raw bytes of the "call" chunk,
 * and MetaDataReader walks them field by field. MetaClassFactory then fills an object such as Call
 * by matching each FieldType to the property of the same name, found by reflection and kept in
 * TypesCache. DataChunk splits an "nzbd" chunk into its typed parts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using MWaveFileLib;

namespace MetaData
{
    /// <summary>
    /// Поля метаданных звонка, записанные в блоке "call" WAV-файла.
    /// </summary>
    public enum FieldType : byte
    {
        /// <summary>
        /// Stored as one byte in each field header. CreateInstance maps each member to the property
        /// named exactly like it, so a new field needs a property with a matching name.
        /// </summary>
        CallID = 1,
        StartTime,
        Duration,
        ChannelID,
        SourceName,
        Phone,
        Direction,
        OperatorName,
        StationName
    }

    /// <summary>
    /// Части блока "nzbd".
    /// </summary>
    public enum ChunkType
    {
        SpeachInfo = 1
    }

    /// <summary>
    /// Блок "nzbd": последовательность частей (тип int32, длина int32, данные).
    /// </summary>
    public static class DataChunk
    {
        public static Dictionary<ChunkType, byte[]> Deserialize(byte[] data)
        {
            var result = new Dictionary<ChunkType, byte[]>();
            using (var reader = new BinaryReader(new MemoryStream(data)))
            {
                // A part is read only while its 8-byte header fits. A later part of the same type
                // replaces an earlier one, and a length that runs past the end yields just the
                // remaining bytes.
                while (reader.BaseStream.Position + 8 <= reader.BaseStream.Length)
                {
                    var type = (ChunkType)reader.ReadInt32();
                    result[type] = reader.ReadBytes(reader.ReadInt32());
                }
            }
            return result;
        }
    }

    /// <summary>
    /// Чтение метаданных из WAV-файла.
    /// </summary>
    public static class WavChunkReader
    {
        /// <summary>
        /// Данные блока "call" и их смещение в файле, или null, если блока нет.
        /// </summary>
        public static byte[] GetMetaData(string fileName, ref int offset)
        {
            long position;
            byte[] data = MWaveFileReader.ReadChunk(fileName, "call", out position);
            // The 64-bit position is narrowed to int.
            offset = (int)position;
            return data;
        }
    }

    /// <summary>
    /// Последовательное чтение полей метаданных: тип поля (byte), вид значения (byte:
    /// 0 строка UTF-8, 1 int32, 2 int64, 3 дата (ticks), 4 Guid), длина (int32), значение.
    /// </summary>
    public class MetaDataReader
    {
        private readonly BinaryReader m_Reader;

        public MetaDataReader(byte[] data)
        {
            m_Reader = new BinaryReader(new MemoryStream(data));
        }

        public FieldType Field { get; private set; }
        public object Value { get; private set; }

        public bool Read()
        {
            // Six bytes make up the field header: type, kind and a 4-byte length; anything shorter
            // ends the reading.
            if (m_Reader.BaseStream.Position + 6 > m_Reader.BaseStream.Length)
                return false;
            Field = (FieldType)m_Reader.ReadByte();
            byte kind = m_Reader.ReadByte();
            byte[] value = m_Reader.ReadBytes(m_Reader.ReadInt32());
            // Kind 3 is read as ticks, so the resulting DateTime has Unspecified kind. Kind 0 and
            // any unknown kind fall back to a UTF-8 string.
            switch (kind)
            {
                case 1: Value = BitConverter.ToInt32(value, 0); break;
                case 2: Value = BitConverter.ToInt64(value, 0); break;
                case 3: Value = new DateTime(BitConverter.ToInt64(value, 0)); break;
                case 4: Value = new Guid(value); break;
                default: Value = Encoding.UTF8.GetString(value); break;
            }
            return true;
        }
    }

    /// <summary>
    /// Метаданные звонка.
    /// </summary>
    public class Call
    {
        public Guid CallID { get; set; }
        public DateTime StartTime { get; set; }
        public int Duration { get; set; }
        public int ChannelID { get; set; }
        public string SourceName { get; set; }
        public string Phone { get; set; }
        public int Direction { get; set; }
        public string OperatorName { get; set; }
        public string StationName { get; set; }
    }

    /// <summary>
    /// Свойства классов метаданных по полям (свойство называется как поле).
    /// </summary>
    public class TypesCache
    {
        public static readonly TypesCache Instance = new TypesCache();

        private readonly Dictionary<Type, Dictionary<FieldType, PropertyInfo>> m_Types = new Dictionary<Type, Dictionary<FieldType, PropertyInfo>>();

        public void Register(Type type)
        {
            var map = new Dictionary<FieldType, PropertyInfo>();
            foreach (FieldType field in Enum.GetValues(typeof(FieldType)))
            {
                // Only public properties named exactly like the FieldType member are mapped;
                // fields with no such property are left out of the map.
                PropertyInfo property = type.GetProperty(field.ToString());
                if (property != null)
                    map[field] = property;
            }
            // Calling Register again replaces the type's map.
            lock (m_Types)
                m_Types[type] = map;
        }

        public Dictionary<FieldType, PropertyInfo> Get(Type type)
        {
            lock (m_Types)
            {
                // Register takes the same lock again, which a Monitor allows on the same thread.
                // Unknown types are registered on first use, so Initialize only does that work in
                // advance.
                if (!m_Types.ContainsKey(type))
                    Register(type);
                return m_Types[type];
            }
        }
    }

    public static class TypesCacheTools
    {
        /// <summary>
        /// Заносит в кэш классы метаданных.
        /// </summary>
        public static void Initialize(TypesCache cache)
        {
            cache.Register(typeof(Call));
        }
    }

    public static class MetaClassFactory
    {
        /// <summary>
        /// Объект метаданных, заполненный полями из data.
        /// </summary>
        public static T CreateInstance<T>(byte[] data) where T : new()
        {
            var result = new T();
            var properties = TypesCache.Instance.Get(typeof(T));
            var reader = new MetaDataReader(data);
            while (reader.Read())
            {
                PropertyInfo property;
                // Fields without a matching property are skipped. Convert.ChangeType adapts each
                // value, e.g. an Int64 Duration becomes int, and it throws when it cannot convert
                // or the value does not fit.
                if (properties.TryGetValue(reader.Field, out property))
                    property.SetValue(result, Convert.ChangeType(reader.Value, property.PropertyType));
            }
            return result;
        }
    }
}
