using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Dalc;
using ManagedRdata;
using PropertyGridUtils;
using RemoteSbInterface;
using SbCPWrapperCore;
using SoundBlock;
using SoundCardPipe;
using Xunit;

namespace SoundBlock.Tests
{
    /// <summary>
    /// A sound-block station on this machine: SbCPWrapperCore's Sb over the sound-card service (stand-in) with
    /// the analog line 8, two lines without a name (9, 10) and a line of a recording card (11),
    /// published by remoting on the port of its ConnectionSettings.xml.
    /// </summary>
    public class StationFixture : IDisposable
    {
        public readonly Guid StationId = Guid.NewGuid();
        public readonly SoundCardService Service;

        public StationFixture()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            File.WriteAllText("ConnectionSettings.xml", "<ConnectionSettings Version=\"3\" Protocol=\"Tcp\"><ServerChannel Port=\"" + port + "\"/><ClientChannel Port=\"" + (port + 1) + "\"/></ConnectionSettings>");

            Service = new SoundCardService(StationId);
            Service.AddChannel(8, 0, 0, (uint)CARDSID.CARDID_H204, 2001);
            Service.SetString(8, (uint)RegFunc.REG_FUNC_CHAN_NAME, "Radio");
            Service.AddChannel(9, 0, 1, (uint)CARDSID.CARDID_H204, 2001);
            Service.AddChannel(10, 0, 2, (uint)CARDSID.CARDID_H204, 2001);
            Service.AddChannel(11, 1, 0, (uint)CARDSID.CARDID_H205, 2002);
            Service.Start();
            Assert.True(SettingsDialogTests.WaitFor(() => Sb.Instance.SbStarted == 1));
        }

        public void Dispose()
        {
            Sb.Instance.Stop();
            Service.Stop();
        }
    }

    public class SettingsDialogTests : IClassFixture<StationFixture>
    {
        readonly StationFixture m_station;

        public SettingsDialogTests(StationFixture _station) { m_station = _station; }

        public static bool WaitFor(Func<bool> _condition, int _ms = 15000)
        {
            for (int i = 0; i < _ms / 20; i++) { if (_condition()) return true; Thread.Sleep(20); }
            return _condition();
        }

        /// <summary>The station's channel as the console builds it for the settings dialog.</summary>
        SbChannel Channel(int _id)
        {
            var station = new SbStation(new Dalc.Station { StationID = m_station.StationId, StationName = "localhost" });
            station.CreateSbConfigurator();
            ICommonChannel common = station.SbConfigurator().Configurator.GetChannel(_id);
            var channel = new SbChannelEx(_id, station, common, (CARDSID)common.ChannelType, Guid.NewGuid());
            channel.OnUpdateChannelControls();
            return channel;
        }

        // A line's handset lifted raises the channel's 'handset lifted' sound event (HookOff), put
        // down again its 'handset placed' one (HookOn).
        [Fact]
        public void Handset_LiftedThenPutDown_RaisesHookOffThenHookOn()
        {
            var channel = (SbChannelEx)Channel(9);
            var events = new System.Collections.Generic.List<uint>();
            channel.OnUpdateChannel += (type, hotCall) => events.Add(type);
            Func<SbChannelEx.EventMask, string> state = direction => string.Concat(new[] { "0", "0", ((int)direction).ToString("X"), "0", "", "" }
                .Select(field => field.Length.ToString("X8") + ";" + field + ";"));

            channel.OnUpdateChannelState(state(SbChannelEx.EventMask.Undefined));
            channel.OnUpdateChannelState(state(SbChannelEx.EventMask.Hook));
            channel.OnUpdateChannelState(state(SbChannelEx.EventMask.Undefined));
            Assert.Equal(new[] { (uint)SbChannel.SoundEvents.HookOff, (uint)SbChannel.SoundEvents.HookOn }, events);
        }

        // The channel's colour in the console: a channel whose recording is off is grey even on a
        // broken line; a broken line of a recording channel is red.
        [Fact]
        public void ChannelColour_RecordingOffBeatsBrokenLine()
        {
            var station = new SbStation(new Dalc.Station { StationID = m_station.StationId, StationName = "localhost" });
            station.CreateSbConfigurator();
            ISbConfigurator sb = station.SbConfigurator().Configurator;
            var channel = new SbChannel(8, station, sb.GetChannel(8), CARDSID.CARDID_H204, Guid.NewGuid(), sb);

            m_station.Service.SetInt(8, (uint)RegFunc.rsLineIsBroken, 1);
            m_station.Service.SetInt(8, (uint)RegFunc.rsRecordingRegime, 1);
            Assert.True(WaitFor(() => sb.GetChannel(8).BrokenLine == 1 && sb.GetChannel(8).RecordingEnabled == 1));
            channel.OnUpdateChannelControls();
            Assert.Equal(System.Drawing.Color.FromArgb(187, 1, 25), channel.Color());

            m_station.Service.SetInt(8, (uint)RegFunc.rsRecordingRegime, 0);
            Assert.True(WaitFor(() => sb.GetChannel(8).RecordingEnabled == 0));
            channel.OnUpdateChannelControls();
            Assert.Equal(System.Drawing.Color.FromArgb(162, 162, 162), channel.Color());

            m_station.Service.SetInt(8, (uint)RegFunc.rsLineIsBroken, 0);
        }

        static PropDispNameWrapper Page(FormObjectSettings _form)
        {
            var grid = (PropertyGrid)_form.Controls.Find("propertyGrid1", true)[0];
            return (PropDispNameWrapper)Assert.Single(grid.SelectedObjects);
        }

        // Job: the sound-block channel settings dialog (from the channels pane's menu) opens on a
        // channel's recorder page (an analog line's first page) loaded from the station; the line
        // name changed in the grid is applied to the card and registered as the channel's phone number.
        [Fact]
        public void SettingsDialog_LoadsChangesAndAppliesLineName()
        {
            using (var form = new FormObjectSettings())
            {
                form.LoadList(new ArrayList { Channel(8) });
                PropDispNameWrapper page = Page(form);
                PropertyDescriptor name = TypeDescriptor.GetProperties(page)["Name"];
                Assert.Equal("Radio", name.GetValue(page));
                Assert.False(form.Modified);

                string number = "Radio " + Guid.NewGuid().ToString("N").Substring(0, 6);
                name.SetValue(page, number);
                Assert.True(form.Modified);
                Assert.True(form.ApplyAll());
                Assert.False(form.Modified);

                Assert.True(WaitFor(() => m_station.Service.GetString(8, (uint)RegFunc.REG_FUNC_CHAN_NAME) == number));
                Assert.Contains(CTIDALC.Instance.GetPhones(), x => x.PhoneAddress == "8" && x.PhoneNumber == number);
            }

            // another page shows its choices by their names, not the enum members
            using (var form = new FormObjectSettings { Key = "SCAonRecognizer" })
            {
                form.LoadList(new ArrayList { Channel(8) });
                PropDispNameWrapper page = Page(form);
                PropertyDescriptor mode = TypeDescriptor.GetProperties(page)["Mode"];
                Assert.Equal("Off", mode.Converter.ConvertToString(mode.GetValue(page)));
            }
        }

        // Rule: the dedicated detectors page shows the card's pulse length pair as the card holds it,
        // without a warning, when it is loaded over the page's earlier values.
        [Fact]
        public void DedicatedDetectors_LoadsThePulseLengthPairOfTheCard()
        {
            m_station.Service.SetInt(11, (uint)RegFunc.regPulseLenghtMin, 40);
            m_station.Service.SetInt(11, (uint)RegFunc.regPulseLenghtMax, 120);
            SbChannel channel = Channel(11);
            Assert.True(WaitFor(() => ((IAnalogChannel)channel.CommonChannel()).PulseLenghtMax == 120));
            int warned = 0;
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => { f.DialogResult = DialogResult.OK; warned++; });
                timer.Start();
                PropDispNameWrapper page = channel.CreateObjectSettings("SADedicatedDetectors");
                Assert.Equal(40, TypeDescriptor.GetProperties(page)["PulseLenghtMin"].GetValue(page));
                Assert.Equal(120, TypeDescriptor.GetProperties(page)["PulseLenghtMax"].GetValue(page));
            }
            Assert.Equal(0, warned);
        }

        // Rule: a line without a name registers no phone number, so every such line's settings are
        // saved; a number another line's phone holds is refused (with a message).
        [Fact]
        public void SettingsDialog_LinesWithoutName_AreSaved_ANumberInUseIsRefused()
        {
            int refused = 0;
            Func<int, string, bool> ok = (id, name) =>
            {
                using (var form = new FormObjectSettings { Key = "RecorderSettings90" })
                {
                    form.LoadList(new ArrayList { Channel(id) });
                    PropDispNameWrapper page = Page(form);
                    if (name != null)
                        TypeDescriptor.GetProperties(page)["Name"].SetValue(page, name);
                    return form.ApplyAll();
                }
            };
            string number = "Radio " + Guid.NewGuid().ToString("N").Substring(0, 6);
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => { f.DialogResult = DialogResult.OK; refused++; });
                timer.Start();
                Assert.True(ok(9, null));
                Assert.True(ok(10, null));
                Assert.True(ok(9, number));
                Assert.False(ok(10, number));
            }
            Assert.Equal(1, refused);
            Assert.DoesNotContain(CTIDALC.Instance.GetPhones(), x => x.PhoneAddress == "10" && x.PhoneNumber != null);
        }
    }
}
