/*
 * Two-choice sample-rate panel that edits a channel's rate as 8000 or 16000 Hz. The grid edits
 * ESampleRate, which maps its choice onto SampleRate in Hz; the SampleRate setter marks the panel
 * Modified. Apply writes that rate to CommonChannel and Channel, and only when the rate really
 * changed does it call OnUserChangeSampleRate. That step marks every channel on the same card in
 * SbChannel.ListSmapleRateChanged, clears their presence recordings and warns the user.
 * OnCommonChanged reloads the rate from the channel, and while _FixedSampleRate is set, both the
 * setter and Apply do nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ErrorsHandling;
using PropertyGridUtils;
using RemoteSbInterface;
using DisplayNameAttribute = PropertyGridUtils.DisplayNameAttribute;

namespace SoundBlock
{
  /// <summary>
  /// Two-choice variant: 8000 or 16000. Enum values are indexes mapped in ESampleRate.
  /// </summary>
  public class SASampleRate8_16
    : IObjectSettings
  {
    public bool IsFixedSampleRate()
    {
      return _FixedSampleRate;
    }

    /// <summary>
    /// The values are indexes, not rates: SRFV_16000 is stored as 1 and ESampleRate turns it into
    /// 16000.
    /// </summary>
    public enum SampleRateFixedValues
    {
      SRFV_8000 = 0,
      SRFV_16000 = 1
    }

    private int _SampleRate;
    private bool _FixedSampleRate = false;
    
    public SASampleRate8_16(SbChannel channel)
      : base(channel)
    {

    }

    /// <summary>
    /// While the rate is fixed, nothing is written and base.Apply is skipped.
    /// </summary>
    internal override void Apply()
    {
      if(!_FixedSampleRate)
      {
        // The hardware rate is read before the write, so the warning step runs only on a real
        // change. Example: 8000 to 16000 runs it, but 16000 to 16000 does not.
        int oldSR = CommonChannel.SampleRate;
        CommonChannel.SampleRate = SampleRate;
        Channel.SetSampleRate(SampleRate);

        if (oldSR != SampleRate)
          OnUserChangeSampleRate();
        base.Apply();
      }
    }

    [Browsable(false)]
    public int SampleRate
    {
      get
      {
        return _SampleRate;
      }
      set
      {
        // Setting an equal value, or any value while the rate is fixed, leaves both the rate and
        // Modified unchanged.
        if (_SampleRate != value && (!_FixedSampleRate))
        {
          _SampleRate = value;
          Modified = true;
        }
      }
    }

    [DisplayName("SASampleRateSampleRate", 1)]
    [DefaultValue(SampleRateFixedValues.SRFV_8000)]
    public SampleRateFixedValues ESampleRate
    {
      get
      {
        switch (SampleRate)
        {
          case 8000:
            return SampleRateFixedValues.SRFV_8000;
          case 16000:
            return SampleRateFixedValues.SRFV_16000;
          default:
            // Any other stored rate shows as 8000 but is not rewritten until a choice is made.
            return SampleRateFixedValues.SRFV_8000;
        }
      }
      set
      {
        switch (value)
        {
          case SampleRateFixedValues.SRFV_8000:
            SampleRate = 8000;
            break;
          case SampleRateFixedValues.SRFV_16000:
            SampleRate = 16000;
            break;
        }
      }
    }

    protected void OnUserChangeSampleRate()
    {
      try
      {
        // Without an analog channel, this whole step is skipped and no IDs are added to
        // ListSmapleRateChanged.
        if (AnalogChannel != null)
        {
          int currentCard = AnalogChannel.SerialNumberOfCard;
          List<int> needChannels = new List<int>();
          List<int> allChannels = new List<int>();

          object channelIDList = null;
          var sbConfigurator = Channel.Configurator();
          if (sbConfigurator != null)
          {
            sbConfigurator.GetChannelIDList(out channelIDList);
            // Each ID is unboxed to int, so an ID of another type throws into the catch below.
            // Channels handled before that point keep their changes.
            foreach (int ID in (Array)channelIDList)
            {
              RemoteSbInterface.ICommonChannel channel = sbConfigurator.GetChannel(ID);

              if (channel != null)
              {
                RemoteSbInterface.ICommonChannel com = channel;
                // Only channels whose card serial number matches this channel's card are marked
                // and cleared.
                if (com.SerialNumberOfCard == currentCard)
                {
                  allChannels.Add(ID);
                  SbChannel.ListSmapleRateChanged.Add(ID);

                  if (com is RemoteSbInterface.IAnalogChannel)
                  {
                    // On these card types, presence recordings are left in place, although the
                    // channels are still recorded as changed.
                    if (!IsCardMatch(new [] { CARDSID.CARD_4BRI, CARDSID.CARD_16BRI }))
                    {
                      string presentTestRecFileName = ((RemoteSbInterface.IAnalogChannel)com).PresenceRecordFilename;
                      if (!String.IsNullOrWhiteSpace(presentTestRecFileName))
                      {
                        ((RemoteSbInterface.IAnalogChannel)com).PresenceRecordFilename = "";
                        needChannels.Add(ID);
                      }
                    }
                  }

                }
              }
            }
          }
          // Each ID is written with a ", " prefix and the leading comma and space are trimmed.
          // Example: IDs 3 and 5 give "3, 5".
          if (needChannels.Count > 0)
          {
            string listChannels = "";
            foreach (int i in needChannels)
            {
              listChannels += String.Format(", {0}", i);
            }
            listChannels = listChannels.Trim(new[] { ',' }).Trim();
            MessageBox.Show(
              String.Format(NetUIResources.ResStringLoader.LoadString("SAWarningRecord_ChangedSampleRateWarning"), listChannels),
              NetUIResources.ResStringLoader.LoadString("Warning"),
              MessageBoxButtons.OK,
              MessageBoxIcon.Warning);
          }
        }
      }
      catch (Exception e)
      {
        Errors.LogAndShow(Errors.Modules.UI, e);
      }
    }
    protected override void OnCommonChanged()
    {
      // The reload goes through the setter, so a rate that differs from the cached one sets
      // Modified, and it is ignored while the rate is fixed.
      SampleRate = Channel.GetSampleRate();
    }
    internal override void OnLineEnabledChanged(bool lineEnabled)
    {

      // A fixed rate always passes true here, regardless of line state.
      bool enable = _FixedSampleRate ? true : lineEnabled;
      Wrapper.SetPropertyDescriptorReadOnly(enable);
      RaiseOnLineEnabledChanged();

    }
  }
}
