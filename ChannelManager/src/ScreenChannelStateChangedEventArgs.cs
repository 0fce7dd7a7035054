/*
 * Turns a dictionary of per-screen change events into a flat, enumerable argument object. It also
 * records whether any change added or removed a screen.
 */
using System;
using System.Collections.Generic;

namespace ChannelManager
{
    /// <summary>
    /// Consumers can iterate the changed screens directly and check StructureChanged to decide
    /// whether the set of screens itself changed.
    /// </summary>
    public class CollectionChangedEventArgs : EventArgs, IEnumerable<ScreenChannel>
    {
        #region Properties

        public bool StructureChanged
        {
            get { return m_structureChanged; }
        }

        #endregion

        #region Fields

        private bool m_structureChanged;

        private List<ScreenChannel> m_channels = new List<ScreenChannel>();

        #endregion

        #region .ctor

        /// <summary>
        /// Every entry's screen is listed, whatever its event. StructureChanged becomes true if at
        /// least one entry is Added or Removed. For example, with two entries where one is Removed,
        /// both screens are listed and the flag is true. A null source leaves the list empty and
        /// the flag false.
        /// </summary>
        public CollectionChangedEventArgs(ScreenChannelStateChangedEventArgs _source)
        {
            if (null != _source)
            {
                foreach (var pair in _source.Events)
                {
                    var screen = pair.Key;
                    var change = pair.Value;

                    switch (change)
                    {
                    case ScreenChannelEvent.Added:
                    case ScreenChannelEvent.Removed:
                        m_structureChanged = true;
                        break;
                    }

                    // Order follows the dictionary's enumeration. Because dictionary keys are
                    // unique, each screen appears at most once.
                    m_channels.Add(screen);
                }
            }
        }

        #endregion

        #region IEnumerable<ScreenChannel> Members

        public IEnumerator<ScreenChannel> GetEnumerator()
        {
            return m_channels.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
    /// <summary>
    /// Mutable, exposed dictionary: the raiser fills Events before passing the args on, and a
    /// screen can hold only one event per args object.
    /// </summary>
    public class ScreenChannelStateChangedEventArgs : EventArgs
    {
        #region Properties

        public Dictionary<ScreenChannel, ScreenChannelEvent> Events
        {
            get { return m_events; }
        }

        #endregion

        #region Fields

        private Dictionary<ScreenChannel, ScreenChannelEvent> m_events
            = new Dictionary<ScreenChannel, ScreenChannelEvent>();

        #endregion
    }
}
