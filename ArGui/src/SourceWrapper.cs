/*
 * Wraps a data-layer Source so it can be shown and edited as a flat object: each property reads
 * and writes the matching member of the embedded instance, and nothing else is stored in the
 * wrapper. Name, ChannelID, StationName and Important carry no Browsable(false), so a property
 * grid lists only those four; the identifier, folder, card and gateway fields stay hidden yet
 * remain readable and writable from code.
 */
using System;
using Dalc.AR;
using System.ComponentModel;

namespace ArGui
{
    /// <summary>
    /// Wrapped class of Source (embeded the Source DAL object).
    /// </summary>
    public class SourceWrapper
    {
        /// <summary>
        /// Defaults to a new Source so a wrapper built with the parameterless constructor can be
        /// filled in field by field.
        /// </summary>
        private Dalc.Source m_Source = new Dalc.Source();

        public SourceWrapper()
        {
        }

        /// <summary>
        /// Keeps the given Source as the backing object, so every later getter and setter works on
        /// it rather than on a fresh default.
        /// </summary>
        public SourceWrapper(Dalc.Source _Source)
        {
            this.m_Source = _Source;
        }

        public string Name
        {
            get { return m_Source.Name; }
            set { m_Source.Name = value; }
        }
        public int ChannelID
        {
            get { return m_Source.ChannelID; }
            set { m_Source.ChannelID = value; }
        }
        public string StationName
        {
            get { return m_Source.StationName; }
            set { m_Source.StationName = value; }
        }
        public bool Important
        {
            get { return m_Source.Important; }
            set { m_Source.Important = value; }
        }

        [Browsable(false)]
        public Guid GWSourceID
        {
            get { return m_Source.GWSourceID; }
            set { m_Source.GWSourceID = value; }
        }

        /// <summary>
        /// Exposes the backing object itself; assigning a new one switches every pass-through
        /// property, browsable or hidden, to that instance at once.
        /// </summary>
        [Browsable(false)]
        public Dalc.Source Source
        {
            get { return m_Source; }
            set { m_Source = value; }
        }

        [Browsable(false)]
        public Guid SourceID
        {
            get { return m_Source.SourceID; }
            set { m_Source.SourceID = value; }
        }

        [Browsable(false)]
        public Dalc.Source.SOURCETYPE SourceType
        {
            get { return m_Source.SourceType; }
            set { m_Source.SourceType = value; }
        }

        [Browsable(false)]
        public Guid FolderID
        {
            get { return m_Source.FolderID; }
            set { m_Source.FolderID = value; }
        }

        [Browsable(false)]
        public string FolderName
        {
            get { return m_Source.FolderName; }
            set { m_Source.FolderName = value; }
        }

        [Browsable(false)]
        public Guid StationID
        {
            get { return m_Source.StationID; }
            set { m_Source.StationID = value; }
        }
        [Browsable(false)]
        public int CardSerial
        {
            get { return m_Source.CardSerial; }
            set { m_Source.CardSerial = value; }
        }
        [Browsable(false)]
        public string CardType
        {
            get { return m_Source.CardType; }
            set { m_Source.CardType = value; }
        }
        [Browsable(false)]
        public int ChannelNumberOnCard
        {
            get { return m_Source.ChannelNumberOnCard; }
            set { m_Source.ChannelNumberOnCard = value; }
        }
        [Browsable(false)]
        public string GWSourceName
        {
            get { return m_Source.GWSourceName; }
            set { m_Source.GWSourceName = value; }
        }
        [Browsable(false)]
        public string Address
        {
            get { return m_Source.Address; }
            set { m_Source.Address = value; }
        }
    }
}
