namespace OperatorUI.ChanneList
{
    partial class ChannelsTreeContextMenu
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChannelsTreeContextMenu));
            this.sep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMode = new System.Windows.Forms.ToolStripMenuItem();
            this.chkRecording = new System.Windows.Forms.ToolStripMenuItem();
            this.chkResourceSaving = new System.Windows.Forms.ToolStripMenuItem();
            this.chkSkipOnDemand = new System.Windows.Forms.ToolStripMenuItem();
            this.chkRecordOnDemand = new System.Windows.Forms.ToolStripMenuItem();
            this.chkPartialRecording = new System.Windows.Forms.ToolStripMenuItem();
            this.chkPartialDeletion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMarkAs = new System.Windows.Forms.ToolStripMenuItem();
            this.chkNone = new System.Windows.Forms.ToolStripMenuItem();
            this.sepMark = new System.Windows.Forms.ToolStripSeparator();
            this.sep2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnStopRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.btnResumeRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.sep01 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAudioEnable = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAudioDisable = new System.Windows.Forms.ToolStripMenuItem();
            this.btnVideoEnable = new System.Windows.Forms.ToolStripMenuItem();
            this.btnVideoDisable = new System.Windows.Forms.ToolStripMenuItem();
            this.btnMonitoringEnable = new System.Windows.Forms.ToolStripMenuItem();
            this.btnMonitoringDisable = new System.Windows.Forms.ToolStripMenuItem();
            this.sep0 = new System.Windows.Forms.ToolStripSeparator();
            this.btnChannelsJoin = new System.Windows.Forms.ToolStripMenuItem();
            this.btnChannelsUnjoin = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSbSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.btnGwSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.SuspendLayout();
            resources.ApplyResources(this.sep1, "sep1");
            this.sep1.Name = "sep1";
            resources.ApplyResources(this.mnuMode, "mnuMode");
            this.mnuMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chkRecording,
            this.chkResourceSaving,
            this.chkRecordOnDemand,
            this.chkSkipOnDemand,
            this.chkPartialRecording,
            this.chkPartialDeletion});
            this.mnuMode.Name = "mnuMode";
            this.mnuMode.Tag = "RecordMode";
            this.mnuMode.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mnuMode_DropDownItemClicked);
            resources.ApplyResources(this.chkRecording, "chkRecording");
            this.chkRecording.CheckOnClick = true;
            this.chkRecording.Name = "chkRecording";
            this.chkRecording.Tag = "Normal";
            resources.ApplyResources(this.chkResourceSaving, "chkResourceSaving");
            this.chkResourceSaving.CheckOnClick = true;
            this.chkResourceSaving.Name = "chkResourceSaving";
            this.chkResourceSaving.Tag = "Trigger";
            resources.ApplyResources(this.chkSkipOnDemand, "chkSkipOnDemand");
            this.chkSkipOnDemand.CheckOnClick = true;
            this.chkSkipOnDemand.Name = "chkSkipOnDemand";
            this.chkSkipOnDemand.Tag = "DefaultOn";
            resources.ApplyResources(this.chkRecordOnDemand, "chkRecordOnDemand");
            this.chkRecordOnDemand.CheckOnClick = true;
            this.chkRecordOnDemand.Name = "chkRecordOnDemand";
            this.chkRecordOnDemand.Tag = "DefaultOff";
            resources.ApplyResources(this.chkPartialRecording, "chkPartialRecording");
            this.chkPartialRecording.CheckOnClick = true;
            this.chkPartialRecording.Name = "chkPartialRecording";
            this.chkPartialRecording.Tag = "PartialOn";
            resources.ApplyResources(this.chkPartialDeletion, "chkPartialDeletion");
            this.chkPartialDeletion.CheckOnClick = true;
            this.chkPartialDeletion.Name = "chkPartialDeletion";
            this.chkPartialDeletion.Tag = "PartialOff";
            resources.ApplyResources(this.mnuMarkAs, "mnuMarkAs");
            this.mnuMarkAs.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chkNone,
            this.sepMark});
            this.mnuMarkAs.Name = "mnuMarkAs";
            this.mnuMarkAs.Tag = "MarkAs";
            this.mnuMarkAs.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mnuMarkAs_DropDownItemClicked);
            resources.ApplyResources(this.chkNone, "chkNone");
            this.chkNone.CheckOnClick = true;
            this.chkNone.Name = "chkNone";
            resources.ApplyResources(this.sepMark, "sepMark");
            this.sepMark.Name = "sepMark";
            resources.ApplyResources(this.sep2, "sep2");
            this.sep2.Name = "sep2";
            resources.ApplyResources(this.btnStopRecord, "btnStopRecord");
            this.btnStopRecord.Name = "btnStopRecord";
            this.btnStopRecord.Tag = "StopRecord";
            resources.ApplyResources(this.btnResumeRecord, "btnResumeRecord");
            this.btnResumeRecord.Name = "btnResumeRecord";
            this.btnResumeRecord.Tag = "ResumeRecord";
            resources.ApplyResources(this.sep01, "sep01");
            this.sep01.Name = "sep01";
            resources.ApplyResources(this.btnAudioEnable, "btnAudioEnable");
            this.btnAudioEnable.Name = "btnAudioEnable";
            this.btnAudioEnable.Tag = "AudioEnable";
            resources.ApplyResources(this.btnAudioDisable, "btnAudioDisable");
            this.btnAudioDisable.Name = "btnAudioDisable";
            this.btnAudioDisable.Tag = "AudioDisable";
            resources.ApplyResources(this.btnVideoEnable, "btnVideoEnable");
            this.btnVideoEnable.Name = "btnVideoEnable";
            this.btnVideoEnable.Tag = "VideoEnable";
            resources.ApplyResources(this.btnVideoDisable, "btnVideoDisable");
            this.btnVideoDisable.Name = "btnVideoDisable";
            this.btnVideoDisable.Tag = "VideoDisable";
            resources.ApplyResources(this.btnMonitoringEnable, "btnMonitoringEnable");
            this.btnMonitoringEnable.Name = "btnMonitoringEnable";
            this.btnMonitoringEnable.Tag = "MonitoringEnable";
            resources.ApplyResources(this.btnMonitoringDisable, "btnMonitoringDisable");
            this.btnMonitoringDisable.Name = "btnMonitoringDisable";
            this.btnMonitoringDisable.Tag = "MonitoringDisable";
            resources.ApplyResources(this.sep0, "sep0");
            this.sep0.Name = "sep0";
            resources.ApplyResources(this.btnChannelsJoin, "btnChannelsJoin");
            this.btnChannelsJoin.Name = "btnChannelsJoin";
            this.btnChannelsJoin.Tag = "ChannelsJoin";
            resources.ApplyResources(this.btnChannelsUnjoin, "btnChannelsUnjoin");
            this.btnChannelsUnjoin.Name = "btnChannelsUnjoin";
            this.btnChannelsUnjoin.Tag = "ChannelsUnjoin";
            resources.ApplyResources(this.btnSbSettings, "btnSbSettings");
            this.btnSbSettings.Image = global::OperatorUI.Properties.Resources.settings;
            this.btnSbSettings.Name = "btnSbSettings";
            this.btnSbSettings.Tag = "SbSettings";
            resources.ApplyResources(this.btnGwSettings, "btnGwSettings");
            this.btnGwSettings.Image = global::OperatorUI.Properties.Resources.settings;
            this.btnGwSettings.Name = "btnGwSettings";
            this.btnGwSettings.Tag = "GwSettings";
            resources.ApplyResources(this, "$this");
            this.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnStopRecord,
            this.btnResumeRecord,
            this.sep01,
            this.btnAudioEnable,
            this.btnAudioDisable,
            this.btnVideoEnable,
            this.btnVideoDisable,
            this.btnMonitoringEnable,
            this.btnMonitoringDisable,
            this.sep0,
            this.btnChannelsJoin,
            this.btnChannelsUnjoin,
            this.sep1,
            this.mnuMode,
            this.mnuMarkAs,
            this.sep2,
            this.btnSbSettings,
            this.btnGwSettings});
            this.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.ChannelsTreeContextMenu_Closing);
            this.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ChannelsTreeContextMenu_ItemClicked);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ToolStripMenuItem btnStopRecord;
        private System.Windows.Forms.ToolStripMenuItem btnResumeRecord;
        private System.Windows.Forms.ToolStripSeparator sep01;
        private System.Windows.Forms.ToolStripMenuItem btnAudioEnable;
        private System.Windows.Forms.ToolStripMenuItem btnAudioDisable;
        private System.Windows.Forms.ToolStripMenuItem btnVideoEnable;
        private System.Windows.Forms.ToolStripMenuItem btnVideoDisable;
        private System.Windows.Forms.ToolStripMenuItem btnMonitoringEnable;
        private System.Windows.Forms.ToolStripMenuItem btnMonitoringDisable;
        private System.Windows.Forms.ToolStripSeparator sep0;
        private System.Windows.Forms.ToolStripMenuItem btnChannelsJoin;
        private System.Windows.Forms.ToolStripMenuItem btnChannelsUnjoin;
        private System.Windows.Forms.ToolStripSeparator sep1;
        private System.Windows.Forms.ToolStripMenuItem mnuMode;
        private System.Windows.Forms.ToolStripMenuItem mnuMarkAs;
        private System.Windows.Forms.ToolStripSeparator sep2;
        private System.Windows.Forms.ToolStripMenuItem btnSbSettings;
        private System.Windows.Forms.ToolStripMenuItem chkRecording;
        private System.Windows.Forms.ToolStripMenuItem chkResourceSaving;
        private System.Windows.Forms.ToolStripMenuItem chkSkipOnDemand;
        private System.Windows.Forms.ToolStripMenuItem chkRecordOnDemand;
        private System.Windows.Forms.ToolStripMenuItem chkNone;
        private System.Windows.Forms.ToolStripSeparator sepMark;
        private System.Windows.Forms.ToolStripMenuItem btnGwSettings;
        private System.Windows.Forms.ToolStripMenuItem chkPartialRecording;
        private System.Windows.Forms.ToolStripMenuItem chkPartialDeletion;
    }
}
