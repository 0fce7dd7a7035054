/*
 * Tool window wrapping a chat control: the participants, start time and word list pass straight
 * through to it, and Escape closes the window.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using SRSvcShared.SRChat;
using SRSvcShared;

namespace OperatorUI
{
    public partial class FormSRChat : Form
    {
        public FormSRChat()
        {
            InitializeComponent();
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDictionary<byte, string> Participants { get { return ucChat.Participants; } }

        public void Initialize(IEnumerable<SRWord> _words)
        {
            // Rejects null here, before the control sees it.
            if (_words == null) throw new ArgumentNullException("_words");
            ucChat.Initialize(_words);
        }

        public DateTime DialogStartTime
        {
            get { return ucChat.DialogStartTime; }
            set { ucChat.DialogStartTime = value; }
        }
        protected override bool ProcessCmdKey(ref Message _msg, Keys _keyData)
        {
            // Handled at command-key level, ahead of the child controls; returning true marks the
            // key as consumed.
            if (_keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref _msg, _keyData);
        }
    }
}
