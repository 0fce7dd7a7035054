using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using GatewayDataSource;
using GatewayGUI;
using PropertyGridUtils;
using RemoteGatewayInterface;
using RpcRemoteGateway;
using Xunit;

namespace GatewayGUI.Tests
{
    public class GatewaySettingsDialogTests
    {
        /// <summary>Opens the dialog on one channel of a gateway (over the bus) with the given codecs.</summary>
        static void WithDialog(string[] _codecs, Action<GatewayCore, FormVoIPChannelSettingsGrid, PropDispNameWrapper> _test)
        {
            // The recording modules the station has (its SrcConfig.xml): the gateway's, 8 kHz mono.
            File.WriteAllText("SrcConfig.xml", "<modulelist><module name=\"Gateway\" chanmode=\"1\"><freq value=\"8000\" /></module></modulelist>");
            var core = new GatewayCore("GW", _codecs);
            core.AddChannel(Guid.NewGuid(), Guid.NewGuid(), "100");
            var server = new RemoteGatewayBusServer<IRemoteGatewayCSC>(core);
            core.StateChanged += server.UpdateChannelState;
            server.Start();
            try
            {
                using (var gateway = new RemoteGatewayBusClient<IRemoteGatewayCSC>(Dns.GetHostName(), 5000))
                using (var form = new FormVoIPChannelSettingsGrid())
                {
                    var state = new ChannelState(core.GetAllState()[0]);
                    form.LoadList(new ArrayList { new VoIPChannel(state, gateway, new ChannelInfo(8000, "Gateway")) });
                    var grid = (PropertyGrid)form.Controls.Find("propertyGrid1", true)[0];
                    _test(core, form, (PropDispNameWrapper)Assert.Single(grid.SelectedObjects));
                }
            }
            finally
            {
                server.Stop();
            }
        }

        // The codecs offered for a channel are those of its module: its sample rate, a channel count
        // the module records.
        [Fact]
        public void CodecList_OffersOnlyCodecsOfChannelsModule()
        {
            WithDialog(new[] { "PCM 16 bit|8000|1-Ch", "PCM 16 bit|16000|1-Ch", "PCM stereo|8000|2-Ch" }, (core, form, page) =>
                {
                    var codecs = (PropertyGridUtils.IIndexedTextProvider)page.Unwrap;
                    string offered = Assert.Single(codecs.GetStandardValues().Select(x => codecs[(int)x]));
                    Assert.Contains("PCM 16 bit", offered);
                    Assert.Contains("8000", offered);
                });
        }

        // A codec that cannot be stored (its display text is another codec's) leaves no index behind
        // that points past the stored codecs.
        [Fact]
        public void CodecList_CodecNotStored_HasNoIndex()
        {
            var store = new DefinedCodecIndexedList();
            store.AddCodec(DefinedCodec.GetCodec("PCM 16 bit|8000|1-Ch"));
            DefinedCodec same = DefinedCodec.GetCodec("PCM 16 bit|8000|1-Ch|1");
            Assert.Equal(store[0].DisplayValue, same.DisplayValue);
            Record.Exception(() => store.AddCodec(same));
            Assert.Equal(-1, store.IndexOfValue(same.Value));
        }

        // Job: the gateway channel settings dialog (from the channels pane's menu) loads a channel's
        // audio settings from its gateway over the bus; a setting changed in the grid is applied to
        // the gateway and comes back in its state.
        [Fact]
        public void SettingsDialog_LoadsChangesAndAppliesAudioContainer()
        {
            WithDialog(new[] { "PCM 16 bit|8000|1-Ch", "A-Law|8000|1-Ch" }, (core, form, page) =>
                {
                    PropertyDescriptor container = TypeDescriptor.GetProperties(page)["AudioContainer"];
                    Assert.Equal(ChannelState.AudioContainer.AudioContainer_WAV, container.GetValue(page));
                    Assert.Equal("WAV", container.Converter.ConvertToString(container.GetValue(page)));   // as the grid shows it

                    container.SetValue(page, ChannelState.AudioContainer.AudioContainer_MP3);
                    Assert.True(form.ApplyAll());
                    Assert.Equal(ChannelState.AudioContainer.AudioContainer_MP3, core.GetAllState()[0].AudioContainer);
                });
        }

        // Job: the dialog's video page, picked in its tree, applies the channel's video recording profile to the
        // gateway (switching a channel's video on sends it that profile).
        [Fact]
        public void SettingsDialog_VideoPage_AppliesRecordingProfile()
        {
            WithDialog(new[] { "PCM 16 bit|8000|1-Ch" }, (core, form, page) =>
                {
                    var tree = (Infragistics.Win.UltraWinTree.UltraTree)form.Controls.Find("ultraTree1", true)[0];
                    var grid = (PropertyGrid)form.Controls.Find("propertyGrid1", true)[0];
                    form.Show();
                    try
                    {
                        tree.Nodes["Video"].Selected = true;
                        var video = (PropDispNameWrapper)Assert.Single(grid.SelectedObjects);
                        Assert.IsType<VoIPChVideoSettingsObject>(video.Unwrap);
                        TypeDescriptor.GetProperties(video)["FrameRate"].SetValue(video, VoIPChVideoSettingsObject.FrameRateEnum.FrameRateEnum_10fps);
                        Assert.True(form.ApplyAll());

                        Guid channel = core.GetAllState()[0].ChannelId;
                        Assert.Equal(10, Assert.Single(core.GetChannelsVideoRecordingProfiles(new[] { channel })).FrameRate);
                    }
                    finally
                    {
                        // the dialog opens on the page picked last
                        tree.Nodes["Audio"].Selected = true;
                    }
                });
        }
    }
}
