/*
 * Lets the user pick a digital channel's protocol by index from the names the channel reports,
 * while the channel itself stores the protocol by name. OnAnalogDigitalChanged refreshes the list
 * of offered values and turns the channel's current name into an index. Apply turns the chosen
 * index back into a name. The indexer, IndexOf and GetStandardValues implement
 * IIndexedTextProvider on top of the shared names store.
 */
using System;
using System.ComponentModel;
using PropertyGridUtils;
using DisplayNameAttribute = PropertyGridUtils.DisplayNameAttribute;

namespace SoundBlock
{
    public class SDProtocol : IObjectSettings, IIndexedTextProvider
    {
        private Int32 _Protocol;
        private IndexedNamesStore _ProtocolNamesStore = ProtocolNamesStore.GetIndexedNamesStore();
        private Object[] _StandardValues;

        public SDProtocol(SbChannel channel)
            : base(channel)
        {
        }

        internal override void Apply()
        {
            // The index is translated through the names store, so Protocol must be an index that
            // store knows.
            DigitalChannel.Protocol = this[Protocol];
            base.Apply();
        }

        [DisplayName("SDProtocolProtocol", 1)]
        [TypeConverter(typeof(IndexedTextTypeConverter))]
        public Int32 Protocol
        {
            get
            {
                return _Protocol;
            }
            set
            {
                if (_Protocol != value)
                {
                    _Protocol = value;
                    Modified = true;
                }
            }
        }

        protected override void OnAnalogDigitalChanged()
        {
            // The list is loaded before IndexOf, so the offered values are current when the new
            // index is set.
            LoadProtocols();
            Protocol = IndexOf(DigitalChannel.Protocol);
        }

        private void LoadProtocols()
        {
            String protocols = DigitalChannel.ProtocolAvailable;
            // Split keeps empty entries, so a list ending in a newline, such as A\nB\n, yields
            // three parts with an empty last one. A null ProtocolAvailable throws here.
            String[] splitProtocols = protocols.Split(new Char[] { '\n' }, Int32.MaxValue);
            _StandardValues = _ProtocolNamesStore.GetValues(splitProtocols);
        }

        #region IIndexedTextProvider
        public String this[Int32 index]
        {
            get
            {
                return _ProtocolNamesStore[index];
            }
        }

        public Int32 IndexOf(String text)
        {
            return _ProtocolNamesStore.IndexOf(text);
        }

        /// <summary>
        /// Returns null until LoadProtocols has run at least once.
        /// </summary>
        public Object[] GetStandardValues()
        {
            return _StandardValues;
        }
        #endregion
    }
}
