/*
 * Wraps a Dalc Source and exposes its values as read-only properties, along with a Selected flag
 * that lives only in the wrapper. Each getter reads the wrapped source when it is called, so it
 * reflects the source's current state. Most values pass through unchanged. The card serial,
 * channel id and channel number on card are turned into strings, and sources whose type is not
 * STANDARD get fixed text for them instead.
 */
using System;
using System.Windows.Forms;
using Dalc;

namespace OperatorUI
{
    /// <summary>
    /// Оболочка для экземпляра Source'а
    /// </summary>
    internal class SourceWrapper
    {
        /// <summary>
        /// Assigned once in the constructor and never replaced.
        /// </summary>
        private Source m_Source;

        // Признак того, что этот источник выбран для переназначениея
        private bool m_Selected;

        /// <summary>
        /// Returns the same instance given to the constructor, not a copy.
        /// </summary>
        public Source GetSource()
        {
            return m_Source;
        }
        
        public SourceWrapper(Source source)
        {
            this.m_Source = source;
        }

        /// <summary>
        /// Kept only in the wrapper and never written back to the source.
        /// </summary>
        public bool Selected
        {
            get { return m_Selected; }
            set { m_Selected = value; }
        }

        public string Password
        {
            get { return this.m_Source.Password; }
        }

        public Guid SourceID
        {
            get { return this.m_Source.SourceID; }
        }

        public Source.SOURCETYPE SourceType
        {
            get { return this.m_Source.SourceType; }
        }

        public string Name
        {
            get { return this.m_Source.Name; }
        }

        public Guid FolderID
        {
            get { return this.m_Source.FolderID; }
        }

        /// <summary>
        /// Возвращает идентификатор предыдущей регистрационной карты 
        /// после применения которой в данном источнике не во время расшифровки были удалены записи.
        /// Для SlDesktopLogger.exe запрещается расшифровывать такие источники.
        /// </summary>
        public int PrevRCID
        {
            get { return this.m_Source.PrevRCID; }
        }

        public string FolderName
        {
            get { return this.m_Source.FolderName; }
        }

        public Guid StationID
        {
            get { return this.m_Source.StationID; }
        }

        public string StationName
        {
            get { return this.m_Source.StationName; }
        }

        public bool Important
        {
            get { return this.m_Source.Important; }
        }

        #region Поля только для источников с типом STANDARD

        /// <summary>
        /// Unlike the three converted properties below, this is passed through without checking the
        /// source type.
        /// </summary>
        public Guid GWSourceID
        {
            get { return this.m_Source.GWSourceID; }
        }

        public string CardSerial
        {
            // For non-STANDARD sources this returns an empty string without reading CardSerial.
            get { return this.m_Source.SourceType == Source.SOURCETYPE.STANDARD ? this.m_Source.CardSerial.ToString() : string.Empty; }
        }

        public string CardType
        {
            get { return this.m_Source.CardType; }
        }

        public string ChannelID
        {
            // Non-STANDARD sources show the literal "IP", while a STANDARD source with channel 5
            // shows "5".
            get { return this.m_Source.SourceType == Source.SOURCETYPE.STANDARD ? this.m_Source.ChannelID.ToString() : "IP"; }
        }

        public string ChannelNumberOnCard
        {
            // Same type rule as CardSerial: an empty string for non-STANDARD sources.
            get { return this.m_Source.SourceType == Source.SOURCETYPE.STANDARD ? this.m_Source.ChannelNumberOnCard.ToString() : string.Empty; }
        }

        public string GWSourceName
        {
            get { return this.m_Source.GWSourceName; }
        }

        #endregion
        
        #region Поля только для источников с типом IP

        public string Address
        {
            // Returned for every source type, not only IP.
            get { return this.m_Source.Address; }
        }

        #endregion
    }
}
