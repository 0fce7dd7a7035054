/*
 * Resolves a phone or channel address to an operator's phone number and operator address. It uses
 * a static table that is rebuilt from the operator list on demand, at most once every 30 seconds.
 * SetChannelRelation records a channel address as an alias for an object name, and GetOperatorAddr
 * swaps an alias for its name before the lookup. All state is static and the class cannot be
 * instantiated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RALMEFEN.Utils;
using Dalc;

namespace OperatorUI
{
	//=====================================================================================
	public class PhonesSync
	{
        private static Dictionary<string/*channel*/, string/*object_name*/> m_ObjectNameByAddress = new Dictionary<string, string>();
		private static Hashtable m_AddrTable = new Hashtable();
		private static DateTime	m_LastUpdate = DateTime.MinValue;
		private const int		MAX_SEC_COUNT = 30;

		public struct OperatorInfo
		{
			public string PhoneNumber;
			public string OperatorAddress;

			public bool IsEmpty
			{
				// A default-constructed value, whose fields are null, also counts as empty.
				get { return (string.IsNullOrWhiteSpace(PhoneNumber) && string.IsNullOrWhiteSpace(OperatorAddress)); }
			}
		};

		//-------------------------------------------------------------------------------
        private PhonesSync() {}
		
		//-------------------------------------------------------------------------------
		private static OperatorInfo GetOperatorAddrByPhone(string _phoneAddress) 
		{
			OperatorInfo oi;
			if (m_AddrTable.ContainsKey(_phoneAddress))
				oi = (OperatorInfo)m_AddrTable[_phoneAddress];
			else
			{
				// Unknown keys yield empty strings rather than nulls, and both give IsEmpty true.
				oi.OperatorAddress = "";
				oi.PhoneNumber = "";
			}
			return oi;
		}
        
        //-------------------------------------------------------------------------------
        public static void SetChannelRelation(string objectName, string channelAddress)
        {
            OperatorInfo info = PhonesSync.GetOperatorAddr(objectName);
            // The alias is stored only when the object name itself resolves to an operator. This
            // call may also trigger a table reload.
            if(info.IsEmpty == true) return;

            m_ObjectNameByAddress[channelAddress] = objectName;
            Log.Instance.Debug("PhonesSync:SetChannelRelation: Replaced channel: '{0}', by object name: '{1}'", channelAddress, objectName);        
        }

		//-------------------------------------------------------------------------------
		public static OperatorInfo GetOperatorAddr(string _phoneAddress)
		{
			if (string.IsNullOrWhiteSpace(_phoneAddress))
				return new OperatorInfo();

            if (m_ObjectNameByAddress.ContainsKey(_phoneAddress)) 
			{
                string objectName = m_ObjectNameByAddress[_phoneAddress];
                Log.Instance.Debug("PhonesSync:GetOperatorAddr: Found object name: '{0}', by channel: '{1}'", objectName, _phoneAddress);
                _phoneAddress = objectName;
            }

            bool needReload = false;
			// The timestamp is taken before the reload. A reload happens on the first call, or
			// once more than 30 seconds have passed: after a reload at 10:00:00, a call at
			// 10:00:31 reloads but a call at 10:00:30 does not.
			if (m_LastUpdate == DateTime.MinValue)
			{
				m_LastUpdate = DateTime.Now;
				needReload = true;
			}
			else
			{
				TimeSpan sinceUpdate = DateTime.Now.Subtract(m_LastUpdate);
				if (sinceUpdate.TotalSeconds > MAX_SEC_COUNT)
				{
					m_LastUpdate = DateTime.Now;
					needReload = true;
				}
			}
            
			if (!needReload)
				return GetOperatorAddrByPhone(_phoneAddress);

            // update address table
			m_AddrTable.Clear();
			// Operators lacking either a phone number or a resolved address are skipped. If two
			// operators share a phone number, the later one wins.
			foreach (CTIOperator op in CTIDALC.Instance.GetOperators(Guid.Empty, true))
				if (!string.IsNullOrWhiteSpace(op.PhoneNumber) && 
                    (!string.IsNullOrWhiteSpace(op.ResolvedOperatorAddress)))
				{
					OperatorInfo oi;
					oi.OperatorAddress = op.ResolvedOperatorAddress;
					oi.PhoneNumber = op.PhoneNumber;
					m_AddrTable[op.PhoneNumber] = oi;
				}
			return GetOperatorAddrByPhone(_phoneAddress);
		}
	}
}
