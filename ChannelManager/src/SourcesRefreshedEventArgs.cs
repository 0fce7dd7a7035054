/*
 * Source changes found by one refresh. The dictionary starts empty, so a refresh with no changes
 * delivers an empty list.
 */
using System;
using System.Collections.Generic;
using DomainModel;

namespace ChannelManager
{
    public class SourcesRefreshedEventArgs : EventArgs
    {
        public SourcesRefreshedEventArgs()
        {
            EventsList = new Dictionary<Source, SourceEvent>();
        }

        public Dictionary<Source, SourceEvent> EventsList { get; set; }
    }
}
