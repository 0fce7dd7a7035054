/*
 * Reads stations, operators (optionally only active ones) and the sources of one station by id.
 */
using System;
using System.Collections.Generic;
using DomainModel;

namespace ChannelManager
{
    public interface IChannelsDalc
    {
        List<Station> GetStationsModel();

        List<Operator> GetOperatorsModel(bool _activeOnly);

        List<Source> GetStationSources(Guid _stationId);
    }
}
