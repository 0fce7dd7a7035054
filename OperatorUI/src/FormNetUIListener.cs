/*
 * Turns WM_COPYDATA messages sent to a hidden, borderless window into .NET events. WndProc reads
 * the COPYDATASTRUCT and switches on its dwData code. For codes that carry a call ID, it decodes a
 * 16-byte GUID from the payload pointer before raising the event. A code with no subscriber, or a
 * code not listed, raises nothing. The message still goes on to the base WndProc. Exceptions from
 * decoding or from handlers are logged and shown, and they do not leave WndProc.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using NetUtils;

namespace OperatorUI
{
	public class FormNetUIListener : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// These delegates are invoked from WndProc, so every handler runs on the UI thread that
        /// owns this window.
        /// </summary>
        public delegate void delegateOnExit(bool cancel);
        public delegate void delegateOnSaveText(Guid callID);
        public delegate void delegateOnFaxDecoded(Guid callID,bool decoded);
        public delegate void delegateOnLabelRequest(Guid callID);
        public delegate void delegateOnChannelsRequest();
        public delegate void delegateOnTranscriberWordHwnd(int hwnd);

        public event delegateOnExit OnExit;
        public event delegateOnSaveText OnSaveText;
	    public event delegateOnFaxDecoded OnFaxDecoded;
        public event delegateOnLabelRequest OnLabelRequest;
        public event delegateOnChannelsRequest OnChannelsRequest;
        public event delegateOnTranscriberWordHwnd OnTranscriberWordHwnd;

		public FormNetUIListener()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if (components != null)
                {
				    components.Dispose();
                }
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormNetUIListener));
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "FormNetUIListener";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
            this.Load += new System.EventHandler(this.FormNetUIListener_Load);

		}
		#endregion

        private void FormNetUIListener_Load(object sender, System.EventArgs e)
        {
            // Hiding the form on load lets it keep a window handle to receive messages without
            // appearing on screen or in the taskbar.
            Visible = false;
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            try
            {
                bool isHandledMessage = false;
                switch (m.Msg)
                {
                    case (int)NetUtils.WindowsMessages.WM_COPYDATA:
                        // lpData points to memory owned by the sender that is valid only while
                        // this message is handled, so the GUID is copied out immediately rather
                        // than kept as a pointer.
                        NetUtils.COPYDATASTRUCT cds = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));
                        switch ((int)cds.dwData)
                        {
                            // Code 7 raises OnExit(false) and code 8 raises OnExit(true); neither
                            // reads lpData.
                            case 7:
                                if (OnExit != null)
                                    OnExit(false);
                                break;
                            case 8:
                                if (OnExit != null)
                                    OnExit(true);
                                break;
                            case 6:
                                // Codes 6 and 10 expect lpData to hold a 16-byte GUID; it is
                                // decoded even when no handler is attached.
                                Guid callIDSaveText = ExtractGuid(cds.lpData);
                                if (OnSaveText != null)
                                    OnSaveText(callIDSaveText);
                                break;
                            case 10:
                                {
                                    Guid CallIDLabel = ExtractGuid(cds.lpData);
                                    if (OnLabelRequest != null)
                                        OnLabelRequest(CallIDLabel);
                                } 
                                break;
                            case 9:
                                // Code 9 carries no payload.
                                if(OnChannelsRequest != null)
                                OnChannelsRequest();
                                break;

                        }
                        break;

                }

                // isHandledMessage is never set to true, so every message, WM_COPYDATA included,
                // also reaches the default handling.
                if (!isHandledMessage)
                    base.WndProc(ref m);
            }
            catch (Exception exp)
            {
                // Catching here keeps an exception from a handler or from reading the payload from
                // unwinding through the Windows message loop.
                ErrorsHandling.Errors.LogAndShow(ErrorsHandling.Errors.Modules.HostModule, exp);
            }
        }

        /// <summary>
        /// Rebuilds a GUID from its in-memory layout: a 4-byte int, two 2-byte shorts, then eight
        /// single bytes. The multi-byte fields are read in machine byte order. For example, on a
        /// little-endian machine, bytes 33 22 11 00 at offset 0 give a = 0x00112233, the first
        /// group of the GUID string. The pointer must address at least 16 readable bytes.
        /// </summary>
        Guid ExtractGuid(IntPtr cd)
        {
            int a = Marshal.ReadInt32(cd);
            short b = Marshal.ReadInt16(new IntPtr((long)cd + 4));
            short c = Marshal.ReadInt16(new IntPtr((long)cd + 6));
            byte[] d = new byte[8];
            d[0] = Marshal.ReadByte(new IntPtr((long)cd + 8));
            d[1] = Marshal.ReadByte(new IntPtr((long)cd + 9));
            d[2] = Marshal.ReadByte(new IntPtr((long)cd + 10));
            d[3] = Marshal.ReadByte(new IntPtr((long)cd + 11));
            d[4] = Marshal.ReadByte(new IntPtr((long)cd + 12));
            d[5] = Marshal.ReadByte(new IntPtr((long)cd + 13));
            d[6] = Marshal.ReadByte(new IntPtr((long)cd + 14));
            d[7] = Marshal.ReadByte(new IntPtr((long)cd + 15));
            return new Guid(a, b, c, d[0], d[1], d[2], d[3], d[4], d[5], d[6], d[7]);
        }
	}
}
