/*
 * Carries a channel's id with an event, along with a label id that the handler can set.
 */
using System;

namespace OperatorUI.ChanneList {
	public class ChanelCallLabelRequestEventargs : EventArgs {
		public Guid ChannelId { get; private set; }

		public Guid LabelId { get; set; }

		public ChanelCallLabelRequestEventargs(Guid _channelId) {
			ChannelId = _channelId;
		}
	}
}
