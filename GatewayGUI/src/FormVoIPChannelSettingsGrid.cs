/*
 * Edits settings for a list of VoIP channels on three pages, Audio, Video and StreamVideo, which
 * are picked in a tree beside a property grid. LoadList stores the channels and selects a page,
 * which runs OnTreeSelect. OnTreeSelect fetches channel states from the gateway once, builds one
 * wrapped settings object per channel for that page, prepares codec lists or recording profiles,
 * and shows the objects in the grid. Edits enable Apply. Apply and OK run CheckSettings and then
 * ApplyAll, which pushes the grid objects to the gateway for the page in the static key. The
 * gateway is taken lazily from the first channel that has one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinStatusBar;

using System.Diagnostics;
using ErrorsHandling;
using PropertyGridUtils;
using NetUIResources;
using RALMEFEN.Utils;
using RemoteGatewayInterface;

namespace GatewayGUI
{
    public class FormVoIPChannelSettingsGrid : Form
    {
        /// <summary>
        /// Shared logger; the two Prepare methods log gateway failures through it, and grid edits
        /// log a debug line.
        /// </summary>
        private static readonly ILogTool Log = RALMEFEN.Utils.Log.Instance;

        /// <summary>
        /// Static, so the last selected page key is shared by every instance of this dialog and
        /// survives between openings; ShowNode uses it to reselect that page.
        /// </summary>
        private static string m_Key = "";

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Channel states keyed by channel id, filled by RefreshAll. OnTreeSelect swaps each
        /// channel's ChanState for the entry here, so every channel in m_List needs an entry.
        /// </summary>
        private Dictionary<Guid, RemoteGatewayInterface.ChannelState> m_ChannelStates = new Dictionary<Guid, RemoteGatewayInterface.ChannelState>();
        /// <summary>
        /// Resolved on first use by FindGateway, then reused. It stays null if no channel has a
        /// gateway, and then the next call made through it throws.
        /// </summary>
        private IRemoteGatewayBase m_Gateway;
        /// <summary>
        /// The single list instance handed to every video settings object; LoadProfiles refills it
        /// in place.
        /// </summary>
        private List<VideoRecordingProfile> m_VideoRecordingProfiles = new List<VideoRecordingProfile>();
        /// <summary>
        /// Channels given to LoadList, cast to VoIPChannel when used; UnloadList sets it to null.
        /// </summary>
        private ArrayList m_List;
        /// <summary>
        /// Set by any OnModified notification and cleared by LoadList and ApplyAll; the Apply
        /// button's Enabled state follows it.
        /// </summary>
        private bool m_Modified;
        /// <summary>
        /// Wrapped settings objects for the current page, one per channel in m_List order; the
        /// Apply methods and CheckSettings read them.
        /// </summary>
        private object[] m_Objects;
        private System.Windows.Forms.PropertyGrid propertyGrid1;
        private System.Windows.Forms.ToolTip toolTip1;
        private Infragistics.Win.Misc.UltraButton ultraButtonOK;
        private Infragistics.Win.Misc.UltraButton ultraButtonCancel;
        private Infragistics.Win.Misc.UltraButton ultraButtonApply;
        private Infragistics.Win.Misc.UltraButton ultraButtonRefresh;
        private Infragistics.Win.Misc.UltraButton ultraButtonDefaultSettings;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Splitter splitter1;
        private Infragistics.Win.UltraWinTree.UltraTree ultraTree1;
        
        //////////////////////////////
        // CONSTRUCTOR
        //////////////////////////////

        public FormVoIPChannelSettingsGrid()
        {
            // No channel list exists yet, so LoadList must supply one before any page can be
            // built.
            InitializeComponent();
        }

        //////////////////////////////
        // PUBLIC METHODS
        //////////////////////////////

        public bool ApplyAll()
        {
            // Picks the apply routine from the page key set by the last tree selection. An empty
            // or unknown key applies nothing but still clears the modified state.
            bool done = true;
            // Rereads the grid selection so Apply uses the objects currently shown.
            m_Objects = propertyGrid1.SelectedObjects;

            if (m_Key == "Audio")
            {
                ApplyVoIPChannelSettings();
            }
            else if (m_Key == "Video")
            {
                ApplyVoIPChVideoSettings();
            }
            else if (m_Key == "StreamVideo")
            {
                ApplyStreamVideoSettings();
            }

            if (done)
            {
                m_Modified = false;
            }

            // After a call Apply stays disabled until the next OnModified, because done is true at
            // this point.
            ultraButtonApply.Enabled = m_Modified;
            return done;
        }

        /// <summary>
        /// Resets the modified state and selects a page, which fills the grid for the new list.
        /// </summary>
        public void LoadList(ArrayList lst)
        {
            ultraButtonApply.Enabled = false;
            m_Modified = false;
            m_List = lst;
            ultraTree1.ExpandAll();
            // Must come after m_List is set: selecting a node fires AfterSelect, which builds
            // objects from m_List.
            ShowNode();
        }

        /// <summary>
        /// Stops and closes the form at the first channel that fails; otherwise repaints the form
        /// and its children.
        /// </summary>
        public void RefreshEnable()
        {
            // Each grid object must unwrap to a VoIPChannelSettings, or the cast throws outside
            // the try.
            m_Objects = propertyGrid1.SelectedObjects;
            for (int i = 0; i < m_Objects.Length; ++i)
            {
                PropDispNameWrapper pdnw = (PropDispNameWrapper)m_Objects[i];
                VoIPChannelSettings cs = (VoIPChannelSettings)pdnw.Unwrap;
                try
                {
                    cs.RefreshEnable();
                }
                catch (Exception ex)
                {
                    Errors.LogAndShow(Errors.Modules.GUI, ex);
                    Close();
                    return;
                }
            }
            // The true argument repaints child controls too, so the grid redraws the refreshed
            // enabled state.
            Invalidate(true);
        }

        public void UnloadList()
        {
            // Channel states and m_Gateway are kept, so a later LoadList reuses them until Refresh
            // reloads them.
            propertyGrid1.SelectedObjects = null;
            m_List = null;
        }

        /// <summary>
        /// Any notification marks the form modified and enables Apply.
        /// </summary>
        public void VoIPChannelSettings_OnModified(bool _modified)
        {
            m_Modified = true;
            ultraButtonApply.Enabled = m_Modified;
        }

        //////////////////////////////
        // PRIVATE METHODS
        //////////////////////////////
        internal class ChannelSettings
        {
            /// <summary>
            /// Snapshot of the four values that decide whether consecutive audio channels can share
            /// one batch: Assign captures them, Compare tests another channel against them, and
            /// DropToGateway sends them.
            /// </summary>
            public ChannelState.OutputFormat format;
            public string userDefinedCodec;
            public ChannelState.AudioContainer audioContainer;
            public bool watermarkEnabled;
            public void Assign(VoIPChannelSettingsObject cs)
            {
                format = cs.OutFormat;
                userDefinedCodec = cs.Channel.ChanState.ChannelUserDefinedCodec;
                audioContainer = cs.Channel.ChanState.ChannelAudioContainer;
                watermarkEnabled = cs.Channel.ChanState.ChannelWatermarkEnabled;
            }
            public bool Compare(VoIPChannelSettingsObject cs)
            {
                // Codec strings compare by value: two nulls match, but null and an empty string do
                // not, so such channels fall into separate batches.
                return
                    format == cs.OutFormat &&
                    userDefinedCodec == cs.Channel.ChanState.ChannelUserDefinedCodec &&
                    audioContainer == cs.Channel.ChanState.ChannelAudioContainer &&
                    watermarkEnabled == cs.Channel.ChanState.ChannelWatermarkEnabled;
            }
            /// <summary>
            /// A null or empty id array sends nothing. Container and watermark are always sent for
            /// the batch.
            /// </summary>
            public void DropToGateway(IRemoteGatewayBase Gateway, Guid[] similar_channels)
            {
                if (similar_channels == null || similar_channels.Length == 0)
                    return;

                Gateway.SetChannelsAudioContainer(similar_channels, audioContainer);     
                Gateway.SetChannelsWatermarkEnabled(similar_channels, watermarkEnabled); 
                // The codec is sent only for a predefined format or a non-empty user codec; the
                // codec string goes only with UserDefined, otherwise null.
                if (format == ChannelState.OutputFormat.Predefined
                    || !string.IsNullOrEmpty(userDefinedCodec))
                {
                    // These are separate gateway calls. If a later one throws, the earlier ones
                    // for the batch have already been sent.
                    Gateway.SetChannelsCodec(similar_channels, format, 
                        format == ChannelState.OutputFormat.UserDefined ? userDefinedCodec : null);
                }
            }
        }

        private void ApplyStreamVideoSettings()
        {
            // Each object applies itself with no gateway call here. There is no catch, so an
            // exception leaves ApplyAll and the click handler unhandled.
            for (int i = 0; i < m_Objects.Length; ++i)
            {
                PropDispNameWrapper pdnw = (PropDispNameWrapper)m_Objects[i];
                VideoStreamSettingsObject vsso = (VideoStreamSettingsObject)pdnw.Unwrap;
                vsso.Apply();
            }
        }

        private void ApplyVoIPChVideoSettings()
        {
            // One profile per selected object, in grid order.
            VideoRecordingProfile[] profiles = new VideoRecordingProfile[m_Objects.Length];
            for (int i = 0; i < m_Objects.Length; ++i)
            {
                PropDispNameWrapper pdnw = (PropDispNameWrapper)m_Objects[i];
                VoIPChVideoSettingsObject vcso = (VoIPChVideoSettingsObject)pdnw.Unwrap;
                vcso.Apply();
                profiles[i] = vcso.RecordingProfile;
            }
            try
            {
                // All profiles go to the gateway in one call. If it fails, every object's Apply
                // has already run, and the form closes after the error is shown.
                m_Gateway.SetChannelsVideoRecordingProfiles(profiles);
            }
            catch (Exception ex)
            {
                Errors.LogAndShow(Errors.Modules.GUI, ex);
                // Close does not stop ApplyAll, which still clears the modified state after this
                // returns.
                Close();
            }
        }

        /// <summary>
        /// Sends Apply results to the gateway in batches. Only consecutive channels with equal
        /// settings share a batch: settings A, A, B, A give three calls, for [1,2], [3] and [4].
        /// </summary>
        private void ApplyVoIPChannelSettings()
        {
            // One snapshot is reused across batches; Assign overwrites it whenever a new batch
            // starts.
            ChannelSettings oldcs = new ChannelSettings();
            List<Guid> similar_channels = new List<Guid>();
            for (int i = 0; i < m_Objects.Length; ++i)
            {
                PropDispNameWrapper pdnw = (PropDispNameWrapper)m_Objects[i];
                VoIPChannelSettingsObject cs = (VoIPChannelSettingsObject)pdnw.Unwrap;
                // Apply runs before the comparison, so grouping uses the values just applied
                // rather than the old ones.
                cs.Apply();
                // The first channel, and the first after each flush, opens a batch and sets the
                // values to compare against.
                if (similar_channels.Count == 0)
                {
                    oldcs.Assign(cs);
                    similar_channels.Add(cs.Channel.ChanState.ChannelId);
                }
                else if (oldcs.Compare(cs))
                {
                    similar_channels.Add(cs.Channel.ChanState.ChannelId);
                }
                else
                {
                    try
                    {
                        // The batch is flushed before the new channel starts the next one, so
                        // gateway calls follow grid order.
                        oldcs.DropToGateway(m_Gateway, similar_channels.ToArray());
                    }
                    catch (Exception ex)
                    {
                        Errors.LogAndShow(Errors.Modules.GUI, ex);
                        // Close does not end the loop; the remaining channels are still applied
                        // and sent.
                        Close();
                    }

                    similar_channels.Clear();
                    oldcs.Assign(cs);
                    similar_channels.Add(cs.Channel.ChanState.ChannelId);

                }
            }
            try
            {
                // Sends the last open batch. With no selected objects the id list is empty and
                // DropToGateway makes no call.
                oldcs.DropToGateway(m_Gateway, similar_channels.ToArray());
            }
            catch (Exception ex)
            {
                Errors.LogAndShow(Errors.Modules.GUI, ex);
                Close();
            }
        }

        /// <summary>
        /// Only the Audio page is checked; other pages always pass. Each flag turns true once at
        /// least one selected channel satisfies it, and the loop stops when both are true.
        /// </summary>
        private bool CheckSettings()
        {
            bool isCorrectCodec = false;
            bool isCorrectwatermark = false;
            if (m_Key == "Audio")
            {
                // Flags can come from different channels. Say channel 1 is Predefined with
                // watermarking on and channel 2 has watermarking off. Channel 1 sets the codec
                // flag and channel 2 the watermark flag, so the check passes although neither
                // channel meets both.
                for (int i = 0; i < m_Objects.Length; ++i)
                {
                    PropDispNameWrapper pdnw = (PropDispNameWrapper)m_Objects[i];
                    VoIPChannelSettingsObject cs = (VoIPChannelSettingsObject)pdnw.Unwrap;
                    if (!String.IsNullOrEmpty(cs[cs.UserDefinedCodec]) || cs.OutFormat == ChannelState.OutputFormat.Predefined)
                    {
                        isCorrectCodec = true;
                    }
                    // && binds tighter than ||, so this passes when watermarking is off, or when a
                    // user-defined codec supports it.
                    if (!cs.WatermarkEnabled || cs.OutFormat == ChannelState.OutputFormat.UserDefined && cs.SupportWaterMark(cs.UserDefinedCodec))
                        isCorrectwatermark = true;

                    // all settings are correct, so fast exit of result checking
                    if (isCorrectCodec && isCorrectwatermark)
                        break;
                }

                // With no selected objects both flags stay false, so both messages appear and the
                // check fails.
                if (!isCorrectCodec)
                {
                    MessageBox.Show(ResStringLoader.LoadString("WrongCodecMessage"), ResStringLoader.LoadString("WrongCodecMessageCaption"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                if (!isCorrectwatermark)
                {
                    // Both error messages share the same caption resource.
                    MessageBox.Show(ResStringLoader.LoadString("WrongWatermarkEnabledMessage"), ResStringLoader.LoadString("WrongCodecMessageCaption"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                isCorrectCodec = true;
                isCorrectwatermark = true;
            }

            return isCorrectCodec && isCorrectwatermark;
        }

        private IRemoteGatewayBase FindGateway()
        {
            IRemoteGatewayBase gateway = null;
            // Returns the first channel's non-null gateway, or null if none has one.
            foreach (VoIPChannel vc in m_List)
            {
                if (vc.Gateway != null)
                {
                    gateway = vc.Gateway;
                    break;
                }
            }
            return gateway;
        }

        private void FormVoIPChannelSettings_Load(object sender, EventArgs e)
        {
        }

        private void LoadProfiles()
        {
            // The list is cleared and refilled in place, so objects already holding it see the new
            // profiles.
            m_VideoRecordingProfiles.Clear();
            VideoRecordingProfile[] profiles = VideoRecordingProfile.Load(UCGateway.VideoProfileFileName);
            // A missing or empty profile file leaves the list empty.
            if (profiles == null || profiles.Length == 0)
                return;
            m_VideoRecordingProfiles.AddRange(profiles);
        }

        private void OnTreeSelect(string key)
        {
            // Stored before anything can throw. ApplyAll and CheckSettings then act on this page
            // even if building it fails and the grid stays empty.
            m_Key = key;
            // The grid is cleared before rebuilding; an empty key leaves it empty.
            propertyGrid1.SelectedObjects = null;
            if (key == "")
                return;

            // States are fetched only once; later pages reuse them until Refresh reloads them.
            if (m_ChannelStates.Count == 0)
            {
                RefreshAll();
            }

            // One slot per channel in m_List order; audio batching relies on this order to group
            // neighbours.
            m_Objects = new object[m_List.Count];
            for (int i = 0; i < m_List.Count; ++i)
            {
                VoIPChannel vc = (VoIPChannel)m_List[i];
                m_Objects[i] = vc.CreateObjectSettings(key);
                PropDispNameWrapper pdnw = (PropDispNameWrapper)m_Objects[i];
                VoIPChannelSettings cs = (VoIPChannelSettings)pdnw.Unwrap;
                // Swaps in the state fetched from the gateway. A channel id missing from
                // m_ChannelStates throws here.
                cs.Channel.ChanState = m_ChannelStates[cs.Channel.ChanState.ChannelId];
                // New settings objects are created on every page change, so each one gets its own
                // handlers.
                cs.OnModified += VoIPChannelSettings_OnModified;
                cs.OnReadOnlyChanged += cs_OnReadOnlyChanged;
            }

            // StreamVideo objects need no preparation step.
            if (m_Key == "Audio")
            {
                PrepareVoIPChannelSettings();
                
            }
            else if (m_Key == "Video")
            {
                PrepareVoIPChVideoSettings();
                
            }

            // Assigned only after preparation, so the grid first shows objects that already have
            // their codec lists or profiles.
            propertyGrid1.SelectedObjects = m_Objects;
        }

        private void PrepareVoIPChVideoSettings()
        {
            // Must precede the gateway call below, since the Video page can be the first user of
            // m_Gateway.
            if (m_Gateway == null)
                m_Gateway = FindGateway();
            LoadProfiles();
            // Only channels whose object unwraps to VoIPChVideoSettingsObject are queried.
            List<Guid> ids = new List<Guid>(m_Objects.Length);
            foreach (PropDispNameWrapper pdnw in m_Objects)
            {
                VoIPChVideoSettingsObject vc = pdnw.Unwrap as VoIPChVideoSettingsObject;
                if (vc != null) ids.Add(vc.Channel.ChanState.ChannelId);
            }
            VideoRecordingProfile[] profiles = null;
            Dictionary<Guid, VideoRecordingProfile> profilesDict = new Dictionary<Guid, VideoRecordingProfile>();
            try
            {
                // If this fails, the error is logged and channels keep their own profile. Null
                // entries are skipped; a repeated ChannelID makes Add throw and drops the rest.
                profiles = m_Gateway.GetChannelsVideoRecordingProfiles(ids.ToArray());

                foreach (VideoRecordingProfile profile in profiles)
                {
                    if (profile != null) profilesDict.Add(profile.ChannelID, profile);
                }
            }

            catch (Exception ex)
            {
                Log.Exception(ex).Error("VoIPChVideoSettingsObject.OnSettingsChanged");
            }

            foreach (PropDispNameWrapper pdnw in m_Objects)
            {
                VoIPChannelSettings cs = (VoIPChannelSettings)pdnw.Unwrap;
                if (cs is VoIPChVideoSettingsObject)
                {
                    VoIPChVideoSettingsObject vcso = (VoIPChVideoSettingsObject)cs;
                    // Every channel gets the same list instance, loaded from the profile file.
                    vcso.VideoRecordingProfiles = m_VideoRecordingProfiles;
                    // A channel with no returned profile, including every channel after a failed
                    // call, keeps its current RecordingProfile.
                    if (profilesDict.ContainsKey(cs.Channel.ChanState.ChannelId))
                        vcso.RecordingProfile = profilesDict[cs.Channel.ChanState.ChannelId];
                }
            }
        }

        private void PrepareVoIPChannelSettings()
        {
            if (m_Gateway == null)
                m_Gateway = FindGateway();

            // Collects the channels behind the audio settings objects; only they take part in the
            // codec filter.
            List<VoIPChannel> voipChannels = new List<VoIPChannel>();
            foreach (PropDispNameWrapper pdnw in m_Objects)
            {
                VoIPChannelSettings cs = (VoIPChannelSettings)pdnw.Unwrap;
                if (cs is VoIPChannelSettingsObject)
                {
                    voipChannels.Add(((VoIPChannelSettingsObject)cs).Channel);
                }
            }

            List<DefinedCodec> supportedCodecs = new List<DefinedCodec>();
            string[] codecs;
            try
            {
                codecs = m_Gateway.GetCodecList();
                foreach (String s in codecs)
                {
                    // Names that GetCodec does not recognize return null and are dropped.
                    DefinedCodec codec = DefinedCodec.GetCodec(s);
                    if (codec != null)
                    {
                        bool unsupportedCodec = false;
                        foreach (VoIPChannel voipChannel in voipChannels)
                        {
                            // Example: with two channels at sample rates 8000 and 16000, a codec's
                            // Freq can equal at most one of them, so every codec is rejected and
                            // Formats ends up empty.
                            Module module = ConfigModules.Instance.Get(voipChannel.Info.ModuleName);
                            // A codec is rejected if any channel's module is unknown, lacks that
                            // channel count or frequency, or the channel's sample rate differs. It
                            // is kept only if every selected channel supports it; with no
                            // channels, every recognized codec is kept.
                            if (module == null
                                || !module.CanModeExists(codec.ChanCount)
                                || !module.FreqExists(codec.Freq)
                                || codec.Freq != voipChannel.Info.SampleRate)
                            {
                                unsupportedCodec = true;
                                break;
                            }
                        }

                        if(!unsupportedCodec)
                            supportedCodecs.Add(codec);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Exception(ex).Error("VoIPChannelSettingsObject.Assign");
                // Rethrown; ultraTree1_AfterSelect catches it and traces it, and the grid stays
                // empty.
                throw;
            }

            foreach (PropDispNameWrapper pdnw in m_Objects)
            {
                VoIPChannelSettings cs = (VoIPChannelSettings)pdnw.Unwrap;
                if (cs is VoIPChannelSettingsObject)
                {
                    ((VoIPChannelSettingsObject)cs).Formats = supportedCodecs;
                }
            }
        }

        /// <summary>
        /// Reloads every channel state from the gateway. Clear comes first, so a duplicate
        /// ChannelId throwing in Add leaves a partial map.
        /// </summary>
        private void RefreshAll()
        {
            if (m_Gateway == null)
                m_Gateway = FindGateway();

            // Fetched before Clear, so if GetAllState throws the previous map is kept unchanged.
            ChannelStatePoco[] cslist = m_Gateway.GetAllState();

            m_ChannelStates.Clear();
            foreach (ChannelStatePoco s in cslist)
            {
                // Each state object is wrapped in a new ChannelState, and those wrappers replace
                // each channel's ChanState on the next page build.
                m_ChannelStates.Add(s.ChannelId, new ChannelState(s));
            }
        }

        /// <summary>
        /// Reselects the last page if a visible top-level node has that key, otherwise the first
        /// node. Selecting fires AfterSelect, which builds the grid.
        /// </summary>
        private void ShowNode()
        {
            // An empty tree selects nothing and the grid is not built.
            if (ultraTree1.Nodes.Count == 0)
            {
                return;
            }
            if (m_Key != "")
            {
                for (int i = 0; i < ultraTree1.Nodes.Count; ++i)
                {
                    UltraTreeNode tn = ultraTree1.Nodes[i];
                    if (tn.Visible && tn.Key == m_Key)
                    {
                        // Clearing first leaves exactly one selected node, which AfterSelect reads
                        // as SelectedNodes[0].
                        ultraTree1.SelectedNodes.Clear();
                        ultraTree1.ActiveNode = tn;
                        tn.Selected = true;
                        return;
                    }
                }
            }
            ultraTree1.SelectedNodes.Clear();
            // Falls back to the first node when no key is stored or no visible node matches it.
            ultraTree1.ActiveNode = ultraTree1.Nodes[0];
            ultraTree1.Nodes[0].Selected = true;
        }

        /// <summary>
        /// Reassigning the objects makes the grid rebuild its rows, so read-only changes show.
        /// </summary>
        private void cs_OnReadOnlyChanged()
        {
            propertyGrid1.SelectedObjects = m_Objects;
        }

        /// <summary>
        /// Rebuilds the grid after an edit so dependent properties show their new values and state.
        /// </summary>
        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            Log.Debug("propertyGrid1_PropertyValueChanged");
            propertyGrid1.SelectedObjects = m_Objects;
        }

        private void ultraButtonApply_Click(object sender, EventArgs e)
        {
            // Apply keeps the dialog open; only the validated settings are pushed.
            if (CheckSettings())
            {
                ApplyAll();
            }
        }

        private void ultraButtonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ultraButtonDefaultSettings_Click(object sender, EventArgs e)
        {
            // Resets only the property currently selected in the grid.
            propertyGrid1.ResetSelectedProperty();
        }

        private void ultraButtonOK_Click(object sender, EventArgs e)
        {
            if (CheckSettings())
            {
                ApplyAll();
                // Close runs even if ApplyAll closed the form while showing a gateway error.
                Close();
            }
            else
            {
                // The OK button has DialogResult.OK; resetting it to None keeps the dialog open
                // after a failed check.
                DialogResult = DialogResult.None;
            }

        }

        private void ultraButtonRefresh_Click(object sender, EventArgs e)
        {
            // Only the state map is reloaded. Objects already in the grid keep their old ChanState
            // until a page is selected again.
            RefreshAll();
        }

        private void ultraTree1_AfterSelect(object sender, SelectEventArgs e)
        {
            // Errors while building the page are only traced, never shown.
            if (ultraTree1.SelectedNodes.Count > 0)
            {
                // Uses the first selected node's key, which is one of the three page keys.
                string key = ultraTree1.SelectedNodes[0].Key;
                try
                {
                    OnTreeSelect(key);
                }
                catch (Exception ex)
                {
                    // The message goes only to trace listeners, and the grid stays empty or
                    // partial.
                    Trace.WriteLine(@"ultraTree1_AfterSelect: " + ex.Message);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes designer-owned components before the base form releases its controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The three tree node keys, Audio, Video and StreamVideo, are the page
        /// keys compared in OnTreeSelect, ApplyAll and CheckSettings. OK and Cancel carry
        /// DialogResult values and are the accept and cancel buttons, so Enter and Escape trigger
        /// them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormVoIPChannelSettingsGrid));
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode1 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode2 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode3 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            this.ultraButtonOK = new Infragistics.Win.Misc.UltraButton();
            this.ultraButtonCancel = new Infragistics.Win.Misc.UltraButton();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.ultraButtonApply = new Infragistics.Win.Misc.UltraButton();
            this.ultraButtonRefresh = new Infragistics.Win.Misc.UltraButton();
            this.ultraButtonDefaultSettings = new Infragistics.Win.Misc.UltraButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ultraTree1 = new Infragistics.Win.UltraWinTree.UltraTree();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTree1)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraButtonOK
            // 
            resources.ApplyResources(this.ultraButtonOK, "ultraButtonOK");
            this.ultraButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ultraButtonOK.Name = "ultraButtonOK";
            this.toolTip1.SetToolTip(this.ultraButtonOK, resources.GetString("ultraButtonOK.ToolTip"));
            this.ultraButtonOK.Click += new System.EventHandler(this.ultraButtonOK_Click);
            // 
            // ultraButtonCancel
            // 
            resources.ApplyResources(this.ultraButtonCancel, "ultraButtonCancel");
            this.ultraButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ultraButtonCancel.Name = "ultraButtonCancel";
            this.toolTip1.SetToolTip(this.ultraButtonCancel, resources.GetString("ultraButtonCancel.ToolTip"));
            this.ultraButtonCancel.Click += new System.EventHandler(this.ultraButtonCancel_Click);
            // 
            // propertyGrid1
            // 
            resources.ApplyResources(this.propertyGrid1, "propertyGrid1");
            this.propertyGrid1.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.PropertySort = System.Windows.Forms.PropertySort.NoSort;
            this.propertyGrid1.ToolbarVisible = false;
            this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
            // 
            // ultraButtonApply
            // 
            resources.ApplyResources(this.ultraButtonApply, "ultraButtonApply");
            this.ultraButtonApply.Name = "ultraButtonApply";
            this.toolTip1.SetToolTip(this.ultraButtonApply, resources.GetString("ultraButtonApply.ToolTip"));
            this.ultraButtonApply.Click += new System.EventHandler(this.ultraButtonApply_Click);
            // 
            // ultraButtonRefresh
            // 
            resources.ApplyResources(this.ultraButtonRefresh, "ultraButtonRefresh");
            this.ultraButtonRefresh.Name = "ultraButtonRefresh";
            this.toolTip1.SetToolTip(this.ultraButtonRefresh, resources.GetString("ultraButtonRefresh.ToolTip"));
            this.ultraButtonRefresh.Click += new System.EventHandler(this.ultraButtonRefresh_Click);
            // 
            // ultraButtonDefaultSettings
            // 
            resources.ApplyResources(this.ultraButtonDefaultSettings, "ultraButtonDefaultSettings");
            this.ultraButtonDefaultSettings.Name = "ultraButtonDefaultSettings";
            this.toolTip1.SetToolTip(this.ultraButtonDefaultSettings, resources.GetString("ultraButtonDefaultSettings.ToolTip"));
            this.ultraButtonDefaultSettings.Click += new System.EventHandler(this.ultraButtonDefaultSettings_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.ultraTree1);
            this.panel1.Controls.Add(this.splitter1);
            this.panel1.Controls.Add(this.propertyGrid1);
            this.panel1.Name = "panel1";
            // 
            // ultraTree1
            // 
            resources.ApplyResources(this.ultraTree1, "ultraTree1");
            this.ultraTree1.HideSelection = false;
            this.ultraTree1.Name = "ultraTree1";
            ultraTreeNode1.Key = "Audio";
            resources.ApplyResources(ultraTreeNode1, "ultraTreeNode1");
            ultraTreeNode1.ForceApplyResources = "";
            ultraTreeNode2.Key = "Video";
            resources.ApplyResources(ultraTreeNode2, "ultraTreeNode2");
            ultraTreeNode2.ForceApplyResources = "";
            ultraTreeNode3.Key = "StreamVideo";
            resources.ApplyResources(ultraTreeNode3, "ultraTreeNode3");
            ultraTreeNode3.ForceApplyResources = "";
            this.ultraTree1.Nodes.AddRange(new Infragistics.Win.UltraWinTree.UltraTreeNode[] {
            ultraTreeNode1,
            ultraTreeNode2,
            ultraTreeNode3});
            this.ultraTree1.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.ultraTree1_AfterSelect);
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // FormVoIPChannelSettingsGrid
            // 
            this.AcceptButton = this.ultraButtonOK;
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.ScrollBar;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.ultraButtonCancel;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ultraButtonDefaultSettings);
            this.Controls.Add(this.ultraButtonRefresh);
            this.Controls.Add(this.ultraButtonApply);
            this.Controls.Add(this.ultraButtonOK);
            this.Controls.Add(this.ultraButtonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormVoIPChannelSettingsGrid";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormVoIPChannelSettings_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTree1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
