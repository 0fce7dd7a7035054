/*
 * Keeps a flat, ordered list of channels and finds them by linear scan: by channel number alone,
 * by source id, or by station and channel number together. Lookups return the first match, or an
 * empty list or Guid.Empty when nothing matches. A separate pair of methods adds and removes one
 * placeholder channel.
 */
using System;
using System.Collections;

using System.Collections.Generic;

using System.Windows.Forms;
using RemoteSbInterface;


namespace SoundBlock
{
	/// <summary>
	/// Summary description for SbChannelsTable.
	/// </summary>
	public sealed class SbChannelsTable: NetUtils.IDbTable, IDisposable
	{ 
		/// <summary>
		/// Untyped list: the indexer setter accepts any object, but the lookups cast every entry to
		/// SbChannel, so storing anything else makes them throw InvalidCastException.
		/// </summary>
		private ArrayList Channels;
		public SbChannelsTable() 
		{
			Channels = new ArrayList();
		}

		/// <summary>
		/// Adds exactly one channel from the parameterless constructor, so its ChannelID stays -1
		/// and its station is null.
		/// </summary>
		public void CreateDummyChannel() 
		{
			for (int i = 0; i < 1; i++)
			{
				Channels.Add(new SbChannel());				
			}
		}
		public void Clear()
		{
			Channels.Clear();
			return;
		}

		/// <summary>
		/// Clears the whole table, not only the placeholder.
		/// </summary>
		public void RemoveDummyChannel() 
		{
			Clear();
			return;
		}

		public void RemoveAt(int index) 
		{
			Channels.RemoveAt(index);
		}
		public object this[int index] 
		{
			get 
			{
				return Channels[index];
			}
			set 
			{
				Channels[index] = value;
			}
		}
		public int Count 
		{
			get 
			{
				return Channels.Count;
			}
		}
		public void Add(SbChannel channel)
		{
			Channels.Add(channel);
		}

		/// <summary>
		/// Matches on channel number only, so channels of different stations sharing a number are
		/// all returned.
		/// </summary>
		public List<SbChannel> GetChannelsByChannelId(int _ChannelId)
		{
			List<SbChannel> listChannels = new List<SbChannel>();
			foreach (SbChannel channel in this.Channels)
			{
				if (channel.ChannelID == _ChannelId)
					listChannels.Add(channel);
			}

			return listChannels;
		}

		public SbChannel GetChannelByID(Guid sourceId)
		{
			foreach (SbChannel ch in Channels)
			{
				if (ch.SourceId == sourceId)
				{
					return ch;
				}
			}

			return null;
		}		

		public void Dispose()
		{
		}

		public Guid GetSourceId(SbStation station, int id)
		{
			return GetSourceId(station.StationID, id);
		}

		public Guid GetSourceId(CommonEventArgs e)
		{
			return GetSourceId(e.StationID, e.ChannelID);
		}

		public Guid GetSourceId(Guid stationId, int channelId)
		{
			for (int i = 0; i < this.Channels.Count; i++)
			{
				SbChannel ch = (SbChannel)Channels[i];
				
				// The && short-circuits, so Station() is only dereferenced when the number
				// matches; for channelId -1 the placeholder's null station throws
				// NullReferenceException.
				if (ch.ChannelID == channelId && 
					ch.Station().StationID == stationId)
						return ch.SourceId;
			}

			return Guid.Empty;
		}
	}

	public class SbCPObjectDisposedException : ObjectDisposedException 
	{
		public SbCPObjectDisposedException(string objectName, 
			string message) : base (objectName, message)
		{}
	}
	#region Events description

	[Serializable()]
	public class AllChannelsStateEventArgs : ChannelStateEventArgs
	{
		private string state_;

		public AllChannelsStateEventArgs(
			int channelID, 
			Guid stationID,
			string state)
			: base (channelID, stationID)
		{
			state_ = state;
		}

		public string State
		{
			get { return state_; }
		}
	}
	#endregion Events description
}
