using System.Collections.Generic;
using System.IO;
using System.Text;

namespace MWaveFileLib
{
    /// <summary>
    /// Чтение блоков WAV-файла.
    /// </summary>
    public static class MWaveFileReader
    {
        /// <summary>
        /// Заполняет словарь найденными блоками; ключи - идентификаторы нужных блоков,
        /// значение остаётся null, если блока в файле нет.
        /// </summary>
        public static void ReadCustomChunks(string fileName, Dictionary<string, MWaveChunk> chunks)
        {
            long offset;
            foreach (string id in new List<string>(chunks.Keys))
            {
                byte[] data = ReadChunk(fileName, id, out offset);
                if (data != null)
                    chunks[id] = new MWaveChunk(id, data);
            }
        }

        /// <summary>
        /// Данные блока id и их смещение в файле, или null.
        /// </summary>
        public static byte[] ReadChunk(string fileName, string id, out long offset)
        {
            offset = 0;
            using (var reader = new BinaryReader(File.OpenRead(fileName)))
            {
                if (reader.BaseStream.Length < 12 || Encoding.ASCII.GetString(reader.ReadBytes(4)) != "RIFF")
                    throw new InvalidDataException("Not a RIFF file: " + fileName);
                reader.ReadBytes(8);
                while (reader.BaseStream.Position + 8 <= reader.BaseStream.Length)
                {
                    string chunkId = Encoding.ASCII.GetString(reader.ReadBytes(4));
                    int size = reader.ReadInt32();
                    if (chunkId == id)
                    {
                        offset = reader.BaseStream.Position;
                        return reader.ReadBytes(size);
                    }
                    reader.BaseStream.Position += size + (size & 1);
                }
            }
            return null;
        }
    }
}
