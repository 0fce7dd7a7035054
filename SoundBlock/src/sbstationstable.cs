/*
 * Holds a single shared list of SbStation wrappers for the process. CreateInstance fills the list
 * from station records only when it creates the table; later calls return the existing table
 * unchanged. Lookups scan the list linearly and return null when nothing matches.
 */
using System;
using System.Collections;
using NetUtils;
using Dalc;

namespace SoundBlock
{	

	// list which contains SbStations
	public sealed class SbStationsTable : IDbTable
	{
		// single instance
		private static SbStationsTable _SbStationsTable;
		
		private ArrayList Lst;

		public static SbStationsTable CreateInstance(Station[] list)
		{
			lock(typeof(SbStationsTable))
			{                
				if (_SbStationsTable == null)
				{
					_SbStationsTable = new SbStationsTable();
					// A null list still creates the table, but leaves it empty.
					if(null == list)
						return _SbStationsTable;

					for(int i = 0; i < list.Length; i++)
						_SbStationsTable.Load(list[i]);
				}
				return _SbStationsTable;
			}
		}
		
		// singlton
		public static SbStationsTable GetInstance()
		{
			lock(typeof(SbStationsTable))
			{
				if (_SbStationsTable == null) 
				{
					_SbStationsTable = new SbStationsTable();
				}
				return _SbStationsTable;
			}	
		}
		
		public static void DeleteInstance()
		{
			// This runs without the lock. The next GetInstance or CreateInstance call builds a
			// new, empty table.
			_SbStationsTable = null;
		}

		private SbStationsTable ()
		{
			Lst = new ArrayList();
		}

		public void Load(Station station)
		{
			Lst.Add(new SbStation (station));
		}

		public void CreateDummyStation()
		{
			// The loop runs once, so exactly one placeholder station is added per call.
			for (int i = 0; i < 1; i++)
			{
				Lst.Add(new SbStation());
			}
		}

		public void RemoveDummyStation()
		{
			// Clears every station, not only the placeholders.
			Lst.Clear();
		}
		
		public SbStation GetSbStationByName(string name)
		{
			for (int i = 0; i < Lst.Count; i++)
			{
				SbStation ss = (SbStation)Lst[i]; 
				// Names are compared case-insensitively through ToUpper; the first match in list
				// order wins.
				if(name.ToUpper() == ss.Name.ToUpper())
				{
					return ss;
				}
			}
			return null;
		}

		public SbStation GetSbStationByID(Guid id)
		{
			for (int i = 0; i < Lst.Count; i++)
			{
				SbStation ss = (SbStation)Lst[i]; 
				if(id == ss.StationID)
				{
					return ss;
				}
			}
			return null;
		}

		// indexer
		public object this[int index]
		{
			// Assignments through the indexer are ignored; the list changes only through Load,
			// CreateDummyStation and RemoveDummyStation.
			set
			{
				// do nothing
			}
			get
			{
				return Lst[index];
			}
		}
		

		// Count
		public int Count
		{
			get
			{
				return Lst.Count;
			}
		}

		public void Dispose()
		{
		}
	}
} // namespace SoundBlock
