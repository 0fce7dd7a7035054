using System;

namespace Dalc
{
    /// <summary>
    /// Источник записи (канал звуковой платы или IP-телефон: [dbo].[SourceSB], [dbo].[SourceIP])
    /// </summary>
    [Serializable]
    public class Source
    {
        public enum SOURCETYPE
        {
            STANDARD = 0,
            nSbChannel = 1
        }

        public Guid SourceID;
        public string Name;
        public int ChannelID;
        public string Address;
        public SOURCETYPE SourceType;
        public Guid StationID;
        public string StationName;
        public Guid FolderID;
        public string FolderName;
        public Guid GWSourceID;
        public string GWSourceName;
        public bool Important;
        public int CardSerial;
        public string CardType;
        public int ChannelNumberOnCard;
        /// <summary>
        /// Пароль источника (база его не хранит) и его регистрационная карта ([RCID]): при ее смене - прежняя (SourceWrapper)
        /// </summary>
        public string Password;
        public int PrevRCID;

        public override string ToString()
        {
            return Name;
        }
    }
}
