/*
 * Handles the sample rate as in the three-choice variant, but adds 22050 Hz and caps it by channel
 * type. The enum values are the rates themselves, so ESampleRate converts to and from SampleRate
 * by plain casts. Apply first lowers any rate above 16000 to 16000 on channels whose ChannelType
 * is not 24. Unless the rate is fixed, it then writes the rate to CommonChannel and Channel, and
 * if the rate changed it runs OnUserChangeSampleRate over every channel of the same card. That
 * pass clears the presence record filenames on all such analog channels, with no card-type
 * exception, and lists them in a warning.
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
  public class SASampleRate22050 : IObjectSettings
  {
    public bool IsFixedSampleRate()
    {
      return _FixedSampleRate;
    }

    public enum SampleRateFixedValues
    {
      SRFV_8000 = 8000,
      SRFV_11025 = 11025,
      SRFV_16000 = 16000,
      SRFV_22050 = 22050
    }

    private int _SampleRate;
    private bool _FixedSampleRate = false;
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
            // Each ID from the configurator is looked up; channels that come back null are
            // skipped, and only those with the same card serial number are recorded in
            // SbChannel.ListSmapleRateChanged.
            foreach (int ID in (Array)channelIDList)
            {
              RemoteSbInterface.ICommonChannel channel = sbConfigurator.GetChannel(ID);

              if (channel != null)
              {
                RemoteSbInterface.ICommonChannel com = channel;
                if (com.SerialNumberOfCard == currentCard)
                {
                  allChannels.Add(ID);
                  SbChannel.ListSmapleRateChanged.Add(ID);

                  if (com is RemoteSbInterface.IAnalogChannel)
                  {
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
          if (needChannels.Count > 0)
          {
            string listChannels = "";
            foreach (int i in needChannels)
            {
              listChannels += String.Format(", {0}", i);
            }
            // IDs 2 and 7 become ", 2, 7", and then "2, 7" after the two trims.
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
    public SASampleRate22050(SbChannel channel)
      : base(channel)
    {

    }

    internal override void Apply()
    {
      // For example, 22050 on a channel of type 5 is reset to 16000 and Refresh is called, while
      // type 24 keeps 22050. The cap runs even for a fixed rate, but the SampleRate setter then
      // ignores the write.
      if (CommonChannel.ChannelType != 24 &&
          SampleRate > (int) SampleRateFixedValues.SRFV_16000)
      {
        SampleRate = (int) SampleRateFixedValues.SRFV_16000;
        Refresh();
      }
      if (!_FixedSampleRate)
      {
        // The old rate is read before the write so that the comparison below sees the previous
        // value.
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
        // Writes are ignored while the rate is fixed, and Modified is raised only on an actual
        // change.
        if (_SampleRate != value && (!_FixedSampleRate))
        {
          _SampleRate = value;
          Modified = true;
        }
      }
    }

    [DefaultValue(SampleRateFixedValues.SRFV_11025)]
    [DisplayName("SASampleRateSampleRate", 1)]
    public SampleRateFixedValues ESampleRate
    {
      get
      {
        switch (SampleRate)
        {
          case (int)SampleRateFixedValues.SRFV_8000:
            return SampleRateFixedValues.SRFV_8000;
          case (int)SampleRateFixedValues.SRFV_11025:
            return SampleRateFixedValues.SRFV_11025;
          case (int)SampleRateFixedValues.SRFV_16000:
            return SampleRateFixedValues.SRFV_16000;
          case (int)SampleRateFixedValues.SRFV_22050:
            return SampleRateFixedValues.SRFV_22050;
          default:
           // Unknown rates are shown as 11025, which is also the declared default.
           return SampleRateFixedValues.SRFV_11025;
        }
      }
      set
      {
        switch (value)
        {
          case SampleRateFixedValues.SRFV_8000:
            SampleRate = (int)SampleRateFixedValues.SRFV_8000;
            break;
          case SampleRateFixedValues.SRFV_11025:
            SampleRate = (int)SampleRateFixedValues.SRFV_11025;
            
            break;
          case SampleRateFixedValues.SRFV_16000:
            SampleRate = (int)SampleRateFixedValues.SRFV_16000;
            break;
          case SampleRateFixedValues.SRFV_22050:
            SampleRate = (int)SampleRateFixedValues.SRFV_22050;
            break;
        }
      }
    }
    protected override void OnCommonChanged()
    {
      SampleRate = Channel.GetSampleRate();
    }
    /// <summary>
    /// Unlike the three-choice variant, the line's enabled flag is passed through unchanged even
    /// for a fixed rate.
    /// </summary>
    internal override void OnLineEnabledChanged(bool lineEnabled)
    {
      Wrapper.SetPropertyDescriptorReadOnly(lineEnabled);
      RaiseOnLineEnabledChanged();
    }
  }
}
