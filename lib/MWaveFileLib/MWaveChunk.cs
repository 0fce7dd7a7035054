namespace MWaveFileLib
{
    /// <summary>
    /// Блок RIFF-файла: четырёхсимвольный идентификатор и данные.
    /// </summary>
    public class MWaveChunk
    {
        public string Id { get; private set; }
        public byte[] Data { get; private set; }

        public MWaveChunk(string id, byte[] data)
        {
            Id = id;
            Data = data;
        }
    }
}
