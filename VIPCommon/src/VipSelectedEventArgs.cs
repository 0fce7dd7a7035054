using System;
using Dalc.VIP;

namespace VIPCommon
{
	/// <summary>
	/// VIP Selected event arguments.
	/// </summary>
	public class VipSelectedEventArgs : EventArgs
	{
		/// <summary>
		/// The selected VIP.
		/// </summary>
		public VIPInfo SelectedVip;
	    /// <summary>
		/// VIP selected event arguments.
		/// </summary>
		/// <param name="_selectedVip">Selected VIP.</param>
		public VipSelectedEventArgs(VIPInfo _selectedVip)
        {
            // No null check here, so handlers may receive a null SelectedVip; the field stays
            // public and writable afterwards.
            this.SelectedVip = _selectedVip;
        }
    }
}
