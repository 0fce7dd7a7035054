/*
 * Holds three recording settings that are edited in a property grid and persisted through two
 * data-access classes. Load reads the two call durations as strings from ConstantsDalc and parses
 * them, and it reads the pattern length from VIPDALC. Save writes the three values back the same
 * way. Clone and value equality let a caller snapshot the settings after Load and later check
 * whether anything was edited. Failures in Load or Save are logged, not rethrown.
 */
using System;
using System.ComponentModel;
using ArGui;
using Dalc;
using Dalc.VIP;
using PropertyGridUtils;
using RALMEFEN.Utils;

namespace OperatorUI
{
    /// <summary>
    /// This values are shown on options tab window
    /// </summary>
    internal class RecordOptions : ICloneable
    {
        /// <summary>
        /// Compares exactly the fields GetHashCode uses, so equal instances always hash alike.
        /// </summary>
        protected bool Equals( RecordOptions _other )
        {
            return m_MinimumCallDuration == _other.m_MinimumCallDuration && m_MaximumCallDuration == _other.m_MaximumCallDuration && m_VIPSearchPatternLength == _other.m_VIPSearchPatternLength;
        }

        public override int GetHashCode()
        {
            return (m_MinimumCallDuration*397) ^ m_MaximumCallDuration ^ (m_VIPSearchPatternLength*397);
        }

        private int m_MinimumCallDuration = 3;
        private int m_MaximumCallDuration = 4 * 3600;
        private int m_VIPSearchPatternLength = 10;

		/// <summary>
		/// ctor
		/// </summary>
		public RecordOptions()
		{
		    
		}

		/// <summary>
		/// copy ctor
		/// </summary>
		/// <param name="cpy"></param>
		public RecordOptions(RecordOptions cpy)
		{
			m_MinimumCallDuration       = cpy.m_MinimumCallDuration;
			m_MaximumCallDuration       = cpy.m_MaximumCallDuration;
			m_VIPSearchPatternLength = cpy.m_VIPSearchPatternLength;
		}

		/// <summary>
		/// Loads the values from \ks\constants or vip_settings
		/// </summary>
		public void Load()
		{
			// Assignments happen in order, so a failure keeps the values assigned before it. For
			// example, if the second Parse throws, the minimum is already updated while the
			// maximum and the pattern length keep their previous values.
			try
			{
				m_MinimumCallDuration       = Int32.Parse(ConstantsDalc.GetConstant("MinimumCallDuration" ));
				m_MaximumCallDuration       = Int32.Parse(ConstantsDalc.GetConstant("MaximumCallDuration" ));
			    m_VIPSearchPatternLength = VIPDALC.Instance.GetVIPPatternLength();
			}
			catch( Exception ex )
			{
				((IExceptionLogger)Log.Instance).Exception( ex ).Error( "UCRecordOptions.Load() error " );
			}
		}
        
		/// <summary>
		/// Saves the changes
		/// </summary>
		public void Save()
		{
			// The writes are not atomic. If a later write throws, the earlier writes stay
			// persisted.
			try
			{
				ConstantsDalc.SetConstant( "MinimumCallDuration" , m_MinimumCallDuration.ToString(  ));
                ConstantsDalc.SetConstant("MaximumCallDuration" , m_MaximumCallDuration.ToString( ));
			    VIPDALC.Instance.UpdateVIPPatternLength( m_VIPSearchPatternLength );
			}
			catch( Exception ex )
			{
				((IExceptionLogger)Log.Instance).Exception( ex ).Error( "UCRecordOptions.Save() error " );
			}
		}

		/// <summary>
		/// Call min duration
		/// </summary>
        [TypeConverter(typeof(MyInt32TypeConverter))]
        [DisplayTrackBar(0, 2 * 60)]
		[PropertyGridUtils.DisplayName("RecOptionsMinimumCallDuration", 0)]
        [DefaultValue(3)]
		public int MinimumCallDuration
		{
			get { return m_MinimumCallDuration; }
			// No range check is made here. The DisplayTrackBar bounds only shape the grid editor,
			// so any int is stored.
			set { m_MinimumCallDuration = value; }
		}

		/// <summary>
		/// Call max duration
		/// </summary>
        [TypeConverter(typeof(MyInt32TypeConverter))]
		[PropertyGridUtils.DisplayName("RecOptionsMaximumCallDuration", 10)]
        [DefaultValue(4 * 3600)]
        [DisplayTrackBar(1 * 60, 4 * 3600)]
		public int MaximumCallDuration
		{
			get { return m_MaximumCallDuration; }
			set { m_MaximumCallDuration = value; }
		}

        /// <summary>
        /// pattern length
        /// </summary>
        [DefaultValue(10)]
        [TypeConverter(typeof(MyInt32TypeConverter))]
        [PropertyGridUtils.DisplayName("VIPSearchPatternLength", 20)]
        [DisplayTrackBar(2, 40)]
        public int VIPSearchPatternLength
        {
            get { return m_VIPSearchPatternLength; }
            set { m_VIPSearchPatternLength = value; }
        }

        public object Clone()
        {
            // A shallow copy is enough because every field is an int, so the clone shares no state
            // with the original.
            return this.MemberwiseClone();
        }

        public override bool Equals(object _obj)
        {
            if (ReferenceEquals(null, _obj)) return false;
            if (ReferenceEquals(this, _obj)) return true;
            // This exact type match means an instance of a derived type never equals a plain
            // RecordOptions.
            if (_obj.GetType() != this.GetType()) return false;
            return Equals((RecordOptions) _obj);
        }
    }
}
