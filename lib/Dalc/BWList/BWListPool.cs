using System.Collections.Generic;

namespace Dalc
{
    /// <summary>
    /// One of the four lists (inbound/outbound, near/far end) with the version it was read at
    /// </summary>
    public class BWPhoneList
    {
        public BWPhoneList(List<BWListItem> _list, int _timeStamp)
        {
            BWList = _list;
            TimeStamp = _timeStamp;
        }

        public List<BWListItem> BWList { get; private set; }

        public int TimeStamp { get; private set; }
    }

    /// <summary>
    /// The four lists together
    /// </summary>
    public class BWListPool
    {
        public BWListPool(BWPhoneList _inboundNear, BWPhoneList _inboundFar, BWPhoneList _outboundNear, BWPhoneList _outboundFar)
        {
            InboundNearList = _inboundNear;
            InboundFarList = _inboundFar;
            OutboundNearList = _outboundNear;
            OutboundFarList = _outboundFar;
        }

        public BWPhoneList InboundNearList { get; private set; }
        public BWPhoneList InboundFarList { get; private set; }
        public BWPhoneList OutboundNearList { get; private set; }
        public BWPhoneList OutboundFarList { get; private set; }

        /// <summary>
        /// The lists in the order of [dbo].[BWList].[ListKind]
        /// </summary>
        internal BWPhoneList[] Lists
        {
            get { return new[] { InboundNearList, InboundFarList, OutboundNearList, OutboundFarList }; }
        }
    }
}
