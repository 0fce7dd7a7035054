/*
 * Exposes a channel's sample rate as one of three choices, applies it to the channel, and then
 * handles the other channels on the same card. ESampleRate translates between the enum and the
 * integer SampleRate in hertz. Apply pushes the rate to CommonChannel and Channel. When the rate
 * differs from the previous value, OnUserChangeSampleRate records every channel of the same card
 * in SbChannel.ListSmapleRateChanged, clears their presence record filenames and warns about them.
 * While _FixedSampleRate is set, SampleRate ignores writes, Apply does nothing and the property is
 * passed as read-only.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;

using PropertyGridUtils;
using RemoteSbInterface;
using ErrorsHandling;
using RALMEFEN.Utils;
using DisplayNameAttribute = PropertyGridUtils.DisplayNameAttribute;

namespace SoundBlock
{
  public class SASampleRate : IObjectSettings
  {
    public bool IsFixedSampleRate()
    {
      return _FixedSampleRate;
    }

    /// <summary>
    /// These are index values, not rates; ESampleRate maps them to 8000, 11025 and 16000 Hz.
    /// </summary>
    public enum SampleRateFixedValues
    {
      SRFV_8000 = 0,
      SRFV_11025 = 1,
      SRFV_16000 = 2
    }

    private int _SampleRate;
    private bool _FixedSampleRate = false;

    public SASampleRate(SbChannel channel)
      : base(channel)
    {
      
    }

    internal override void Apply()
    {
      if(!_FixedSampleRate)
      {
        // The old rate is read before the write so that a real change can be detected afterwards.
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
          case 11025:
            return SampleRateFixedValues.SRFV_11025;
          case 16000:
            return SampleRateFixedValues.SRFV_16000;
          // Any rate outside the three choices is shown as 8000.
          default:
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
          case SampleRateFixedValues.SRFV_11025:
            // On cards that IsCardMatch reports as CARD_4BRI or CARD_16BRI, choosing 11025 is
            // ignored and the previous rate stays.
            if(!IsCardMatch(new [] {CARDSID.CARD_4BRI, CARDSID.CARD_16BRI}))
              SampleRate = 11025;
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
            // Only channels whose SerialNumberOfCard equals this channel's are touched.
            foreach (int ID in (Array)channelIDList)
            {
              RemoteSbInterface.ICommonChannel channel = sbConfigurator.GetChannel(ID);

              RemoteSbInterface.ICommonChannel com;
              if (channel != null)
              {
                com = channel;
                if (com.SerialNumberOfCard == currentCard)
                {
                  allChannels.Add(ID);
                  SbChannel.ListSmapleRateChanged.Add(ID);

                  if (com is RemoteSbInterface.IAnalogChannel)
                  {
                    if (!IsCardMatch(new [] { CARDSID.CARD_4BRI, CARDSID.CARD_16BRI }))
                    {
                      string presentTestRecFileName = ((RemoteSbInterface.IAnalogChannel)com).PresenceRecordFilename;
                      // A non-blank presence record filename is cleared, and the channel ID is
                      // collected for the warning.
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
          if (needChannels.Count > 0)
          {
            string listChannels = "";
            foreach (int i in needChannels)
            {
              listChannels += String.Format(", {0}", i);
            }
            // For example, IDs 3 and 5 build ", 3, 5"; trimming the commas and then the spaces
            // gives "3, 5".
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
        // Failures go to the shared error handler instead of propagating, so Apply still reaches
        // base.Apply.
        Errors.LogAndShow(Errors.Modules.UI, e);
      }
    }
    protected override void OnCommonChanged()
    {
      SampleRate = Channel.GetSampleRate();
    }
    internal override void OnLineEnabledChanged(bool lineEnabled)
    {

      // A fixed rate always passes true as the read-only state; otherwise the line's enabled flag
      // is passed through.
      bool enable = _FixedSampleRate ? true : lineEnabled;
      Wrapper.SetPropertyDescriptorReadOnly(enable);
      RaiseOnLineEnabledChanged();

    }
  }
}
