namespace OperatorUI
{
    partial class UCCallsTable
    {
        private void SetBandColumns(Infragistics.Win.UltraWinGrid.UltraGridBand band)
        {
            Infragistics.Win.UltraWinGrid.UltraGridColumn column;
            int i = 0;

            column = band.Columns["CallLID"];
            column.Header.Appearance.Image =
                NetUIResources.ResStringLoader.LoadImage("phono_name.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.Caption = "";
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 120;

            column = band.Columns["CallID"];
            column.Header.Appearance.Image =
                NetUIResources.ResStringLoader.LoadImage("phono_name.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 170;


            column = band.Columns["StartTime"];
            column.Header.Appearance.Image =
                NetUIResources.ResStringLoader.LoadImage("date_time.png");
            System.Globalization.DateTimeFormatInfo dfmt =
                System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat;
            column.Format = dfmt.ShortDatePattern + " " + dfmt.LongTimePattern;
            column.Header.Caption = NetUIResources.ResStringLoader.LoadString("UCCallsTableStartTime");
            column.Header.VisiblePosition = i++;
            column.Hidden = false;
            column.Width = 120;


            column = band.Columns["CtiCallID"];
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 170;

            column = band.Columns["ChannelID"];
            column.Header.Appearance.Image =
                NetUIResources.ResStringLoader.LoadImage("channel.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 40;

            column = band.Columns["Duration"];
            column.Header.Appearance.Image =
                NetUIResources.ResStringLoader.LoadImage("Phonogramm_time.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.Tag = NetUIResources.ResStringLoader.LoadString("UCCallsTableDuration");
            column.Header.Caption = "";
            column.Header.VisiblePosition = i++;
            column.Hidden = false;
            column.Width = 60;

            column = band.Columns["ObjectName"];
            column.Header.Appearance.Image =
                NetUIResources.ResStringLoader.LoadImage("Abonent_3.png");
            column.Header.VisiblePosition = i++;
            column.Hidden = false;
            column.Width = 100;
            column.MaxLength = 40;

            column = band.Columns["CallDirection"];
            column.Header.Appearance.Image =
                NetUIResources.ResStringLoader.LoadImage("direction.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.Tag = NetUIResources.ResStringLoader.LoadString("UCCallsTableCallDirection");
            column.Header.Caption = "";
            column.Header.VisiblePosition = i++;
            column.Hidden = false;
            column.Width = 25;

            column = band.Columns["RemotePhoneNumber"];
            column.Header.Appearance.Image =
                NetUIResources.ResStringLoader.LoadImage("abonent_4.png");
            column.Header.VisiblePosition = i++;
            column.Hidden = false;
            column.Width = 100;
            column.MaxLength = 40;

            column = band.Columns["IsVIP"];
            column.Width = 30;
            column.Header.VisiblePosition = i++;

            column = band.Columns["PhonogramState"];
            column.Header.Appearance.Image =
                NetUIResources.ResStringLoader.LoadImage("rec_audio.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.Tag = NetUIResources.ResStringLoader.LoadString("UCCallsTableCompleted");
            column.Header.Caption = "";
            column.Header.VisiblePosition = i++;
            column.Hidden = false;
            column.Width = 28;

            column = band.Columns["IsProcessed"];
            column.Header.Appearance.Image =
                NetUIResources.ResStringLoader.LoadImage("processed.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Hidden = false;
            column.Width = 20;

            column = band.Columns["IsReCalled"];
            column.Header.Appearance.Image =
                NetUIResources.ResStringLoader.LoadImage("call_back.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 20;

            column = band.Columns["HasVideo"];
            column.Header.Appearance.Image =
                NetUIResources.ResStringLoader.LoadImage("video_enabled.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 40;

            column = band.Columns["IsImportant"];
            column.Header.Appearance.Image =
                NetUIResources.ResStringLoader.LoadImage("important_sign.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Hidden = false;
            column.Width = 20;

            column = band.Columns["IsArchived"];
            column.Header.Appearance.Image =
                NetUIResources.ResStringLoader.LoadImage("archive_disk.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 20;

            column = band.Columns["HasTextFile"];
            column.Header.Appearance.Image =
                NetUIResources.ResStringLoader.LoadImage("hypertext.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 20;

            column = band.Columns["IsTrash"];
            column.Header.Appearance.Image =
                NetUIResources.ResStringLoader.LoadImage("trash_can.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.Tag = NetUIResources.ResStringLoader.LoadString("UCCallsTableIsTrash");
            column.Header.Caption = "";
            column.Header.VisiblePosition = i++;
            column.Hidden = false;
            column.Width = 20;

            column = band.Columns["VideoCompleted"];
            column.Header.Appearance.Image =
                NetUIResources.ResStringLoader.LoadImage("rec_video.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.Tag = NetUIResources.ResStringLoader.LoadString("UCCallsTableVideoCompleted");
            column.Header.Caption = "";
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 20;

            column = band.Columns["IsFax"];
            column.Header.Appearance.Image =
                NetUIResources.ResStringLoader.LoadImage("IsFax.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.Tag = NetUIResources.ResStringLoader.LoadString("UCCallsTableIsFax");
            column.Header.Caption = "";
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 20;

            column = band.Columns["IsFaxDecoded"];
            column.Header.Appearance.Image =
                NetUIResources.ResStringLoader.LoadImage("IsFaxDecoded.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 20;

            column = band.Columns["CallState"];
            column.Header.Appearance.Image =
                NetUIResources.ResStringLoader.LoadImage("complite.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.ValueList = (Infragistics.Win.IValueList)this.gCalls.DisplayLayout.ValueLists["CallState"];
            column.Hidden = true;
            column.Width = 80;

            column = band.Columns["LastName1"];
            column.Header.Caption =
                NetUIResources.ResStringLoader.LoadString("UCCallsTableLastName1");
            column.Header.Tag =
                NetUIResources.ResStringLoader.LoadString("UCCallsTableLastName1");
            column.Header.VisiblePosition = i++;
            column.Hidden = true;

            column = band.Columns["FirstName1"];
            column.Header.VisiblePosition = i++;
            column.Hidden = true;

            column = band.Columns["MiddleName1"];
            column.Header.VisiblePosition = i++;
            column.Hidden = true;

            column = band.Columns["LastName2"];
            column.Header.VisiblePosition = i++;
            column.Hidden = true;

            column = band.Columns["FirstName2"];
            column.Header.Caption =
                NetUIResources.ResStringLoader.LoadString("UCCallsTableFirstName2");
            column.Header.Tag =
                NetUIResources.ResStringLoader.LoadString("UCCallsTableFirstName2");
            column.Header.VisiblePosition = i++;

            column = band.Columns["MiddleName2"];
            column.Header.VisiblePosition = i++;
            column.Hidden = true;


            column = band.Columns["LabelName"];
            column.Header.VisiblePosition = i++;
            column.Hidden = true;

            column = band.Columns["OperatorName"];
            column.Header.Appearance.Image =
                NetUIResources.ResStringLoader.LoadImage("operator.png");
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 160;

            column = band.Columns["GroupName"];
            column.Header.Appearance.Image =
                NetUIResources.ResStringLoader.LoadImage("operator_group.png");
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 160;


            column = band.Columns["RCID"];
            column.Header.Appearance.Image =
                NetUIResources.ResStringLoader.LoadImage("rcid.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Hidden = true;


            column = band.Columns["CallsLastDay"];
            column.Header.Appearance.Image =
                NetUIResources.ResStringLoader.LoadImage("day.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 40;

            column = band.Columns["CallsLastWeek"];
            column.Header.Appearance.Image =
               NetUIResources.ResStringLoader.LoadImage("week.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 40;

            column = band.Columns["CallsLastMonth"];
            column.Header.Appearance.Image =
               NetUIResources.ResStringLoader.LoadImage("month.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 40;

            column = band.Columns["TaskState"];
            column.Header.VisiblePosition = i++;
            column.Header.Appearance.Image =
               NetUIResources.ResStringLoader.LoadImage("lamp_off.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Hidden = true;

            column = band.Columns["HasCard"];
            column.Header.VisiblePosition = i++;
            column.Header.Appearance.Image =
               NetUIResources.ResStringLoader.LoadImage("task_card.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Hidden = true;

            column = band.Columns["CardName"];
            column.Header.VisiblePosition = i++;
            column.Width = 120;
            column.Hidden = true;

            column = band.Columns["TotalScore"];
            column.Header.VisiblePosition = i++;
            column.Format = "0.00";
            column.Width = 60;
            column.Hidden = true;

            column = band.Columns["IsSpeechGood"];
            column.Header.Appearance.Image =
               NetUIResources.ResStringLoader.LoadImage("good_quality.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Width = 40;
            column.Hidden = true;

            column = band.Columns["OperatorSpeechRatio"];
            column.Header.Appearance.Image =
               NetUIResources.ResStringLoader.LoadImage("operator_percent_green.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 40;

            column = band.Columns["ClientSpeechRatio"];
            column.Header.Appearance.Image =
               NetUIResources.ResStringLoader.LoadImage("client_percent.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 40;


            column = band.Columns["OperatorToClientSpeechRatio"];
            column.Header.Appearance.Image =
               NetUIResources.ResStringLoader.LoadImage("ratio_green.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Hidden = true;

            column.Format = "0.00";
            column.Width = 40;


            column = band.Columns["Silence"];
            column.Header.Appearance.Image =
               NetUIResources.ResStringLoader.LoadImage("z-z-z.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 40;

            column = band.Columns["TalkOver"];
            column.Header.Appearance.Image =
               NetUIResources.ResStringLoader.LoadImage("both.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 40;

            column = band.Columns["OperatorSpeechDuration"];
            column.Header.Appearance.Image =
               NetUIResources.ResStringLoader.LoadImage("operator_time.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Width = 40;
            column.Hidden = true;


            column = band.Columns["ClientSpeechDuration"];
            column.Header.Appearance.Image =
               NetUIResources.ResStringLoader.LoadImage("client_time.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Width = 40;
            column.Hidden = true;

            column = band.Columns["SilenceDuration"];
            column.Header.Appearance.Image =
               NetUIResources.ResStringLoader.LoadImage("silence_time.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Width = 40;
            column.Hidden = true;

            column = band.Columns["MaxOperatorSpeechDuration"];
            column.Header.Appearance.Image =
               NetUIResources.ResStringLoader.LoadImage("operator_max_time.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Width = 80;
            column.Hidden = true;

            column = band.Columns["MaxClientSpeechDuration"];
            column.Header.Appearance.Image =
                NetUIResources.ResStringLoader.LoadImage("client_max_time.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Width = 80;
            column.Hidden = true;

            column = band.Columns["MaxSilenceDuration"];
            column.Header.Appearance.Image =
                NetUIResources.ResStringLoader.LoadImage("silence_max_time.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Width = 80;
            column.Hidden = true;

            column = band.Columns["ClientInterrupted"];
            column.Header.Appearance.Image =
               NetUIResources.ResStringLoader.LoadImage("break_operator.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 40;

            column = band.Columns["OperatorInterrupted"];
            column.Header.Appearance.Image =
               NetUIResources.ResStringLoader.LoadImage("break_client_green.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 40;

            column = band.Columns["NativeCtiCallId"];
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 120;

            column = band.Columns["TransferredTo"];
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 120;

            Infragistics.Win.ValueList vl_phones = new Infragistics.Win.ValueList();
            vl_phones.ValueListItems.Add(null, string.Empty);
            vl_phones.ValueListItems.Add("Не определено", string.Empty);
            vl_phones.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.DisplayTextAndPicture;
            column.ValueList = vl_phones;

            column = band.Columns["TimeToHookOff"];
            column.Header.Appearance.Image =
               NetUIResources.ResStringLoader.LoadImage("up_time.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.Caption = "";
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 40;


            column = band.Columns["HoldDuration"];
            column.Header.Appearance.Image =
              NetUIResources.ResStringLoader.LoadImage("uderj_time.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 40;

            column = band.Columns["MaxHoldDuration"];
            column.Header.Appearance.Image =
              NetUIResources.ResStringLoader.LoadImage("uderjanie_max_time.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 40;

            column = band.Columns["HoldNumber"];
            column.Header.Appearance.Image =
                 NetUIResources.ResStringLoader.LoadImage("note_duble.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 40;

            column = band.Columns["MuteDuration"];
            column.Header.Appearance.Image =
                NetUIResources.ResStringLoader.LoadImage("mute_time.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 40;

            column = band.Columns["MaxMuteDuration"];
            column.Header.Appearance.Image =
             NetUIResources.ResStringLoader.LoadImage("mute_max_time.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 40;

            column = band.Columns["MuteNumber"];
            column.Header.Appearance.Image =
                 NetUIResources.ResStringLoader.LoadImage("mute_amount.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 40;

            column = band.Columns["CtiCallTransfersNumber"];
            column.Header.Appearance.Image =
                  NetUIResources.ResStringLoader.LoadImage("chain.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 40;

            column = band.Columns["BreakOnHold"];
            column.Header.Appearance.Image =
                NetUIResources.ResStringLoader.LoadImage("keeping_flag.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 40;


            column = band.Columns["BreakInitiator"];
            column.Header.Appearance.Image =
                NetUIResources.ResStringLoader.LoadImage("end_initiator.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 40;


            column = band.Columns["ClientQueueDuration"];
            column.Header.Appearance.Image =
                NetUIResources.ResStringLoader.LoadImage("ochered.png");      
            column.Header.Appearance.ImageHAlign =Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Width = 40; 
            column.Hidden = true;



            column = band.Columns["CtiCompleted"];
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 40;

            column = band.Columns["InternalCall"];
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 40;

            column = band.Columns["Keywords"];
            column.Header.VisiblePosition = i++;
            column.Hidden = false;
            column.Width = 120;

            column = band.Columns["Theme"];
            column.Header.VisiblePosition = i++;
            column.Width = 120;
            column.Hidden = true;

            column = band.Columns["StationName"];
            column.Header.Appearance.Image =
                NetUIResources.ResStringLoader.LoadImage("record_station_black.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Hidden = false;
            column.Width = 70;

            column = band.Columns["Comments"];
            column.Header.VisiblePosition = i++;
            column.Hidden = false;
            column.Width = 120;

            column = band.Columns["FTRState"];
            column.Header.Appearance.Image =
                NetUIResources.ResStringLoader.LoadImage("text_chat.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = i++;
            column.Hidden = false;
            column.Width = 20;
            column.SortComparer = new FTRColumnComparer();
            
            column = band.Columns["DepartamentName"];
            column.Header.Appearance.Image = NetUIResources.ResStringLoader.LoadImage("sub_unit.png");
            column.Header.VisiblePosition = i++;
            column.Hidden = false;
            column.Width = 160;

            column = band.Columns["SourceName"];
            column.Header.VisiblePosition = i++;
            column.Hidden = false;
            column.Width = 90;

            column = band.Columns["UserDef1"];
            column.Header.VisiblePosition = i++;
            column.Width = 120;
            column.Hidden = true;

            column = band.Columns["UserDef2"];
            column.Header.VisiblePosition = i++;
            column.Width = 120;
            column.Hidden = true;

            column = band.Columns["UserDef3"];
            column.Header.VisiblePosition = i++;
            column.Width = 120;
            column.Hidden = true;

            column = band.Columns["UserDef4"];
            column.Header.VisiblePosition = i++;
            column.Width = 120;
            column.Hidden = true;

            column = band.Columns["UserDef5"];
            column.Header.VisiblePosition = i++;
            column.Width = 120;
            column.Hidden = true;

            column = band.Columns["NumericalResult"];
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 30;
            column.Header.Appearance.Image =
                NetUIResources.ResStringLoader.LoadImage("numering_param.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.SortComparer = new QmColumnComparer();

            column = band.Columns["SemanticResult"];
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 30;
            column.Header.Appearance.Image =
                NetUIResources.ResStringLoader.LoadImage("lingvo.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.SortComparer = new QmColumnComparer();

            column = band.Columns["EmotionalResult"];
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 30;
            column.Header.Appearance.Image =
                NetUIResources.ResStringLoader.LoadImage("emo.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.SortComparer = new QmColumnComparer();

            column = band.Columns["TotalResult"];
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 30;
            column.Header.Appearance.Image =
                NetUIResources.ResStringLoader.LoadImage("summ_param.png");
            column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.SortComparer = new QmColumnComparer();

            column = band.Columns["Classification"];
            column.Header.VisiblePosition = i++;
            column.Hidden = true;
            column.Width = 120;
            column.SortComparer = new QmColumnComparer();

            band.ScrollTipField = "CallLID";

            band.Columns["HasVideo"].ValueList =
                (Infragistics.Win.IValueList)this.gCalls.DisplayLayout.ValueLists["HasVideo"];
            band.Columns["IsTrash"].ValueList =
                (Infragistics.Win.IValueList)this.gCalls.DisplayLayout.ValueLists["IsTrash"];
            band.Columns["IsImportant"].ValueList =
                (Infragistics.Win.IValueList)this.gCalls.DisplayLayout.ValueLists["IsImportant"];
            band.Columns["IsArchived"].ValueList =
                (Infragistics.Win.IValueList)this.gCalls.DisplayLayout.ValueLists["IsArchived"];
            band.Columns["HasTextFile"].ValueList =
                (Infragistics.Win.IValueList)this.gCalls.DisplayLayout.ValueLists["HasTextFile"];
            band.Columns["IsReCalled"].ValueList =
                (Infragistics.Win.IValueList)this.gCalls.DisplayLayout.ValueLists["IsReCalled"];
            band.Columns["IsProcessed"].ValueList =
                (Infragistics.Win.IValueList)this.gCalls.DisplayLayout.ValueLists["IsProcessed"];
            band.Columns["IsFax"].ValueList =
                (Infragistics.Win.IValueList)this.gCalls.DisplayLayout.ValueLists["IsFax"];
            band.Columns["IsFaxDecoded"].ValueList =
                (Infragistics.Win.IValueList)this.gCalls.DisplayLayout.ValueLists["IsFaxDecoded"];
            band.Columns["CallDirection"].ValueList =
                (Infragistics.Win.IValueList)this.gCalls.DisplayLayout.ValueLists["CallDirection"];
            band.Columns["ChannelID"].ValueList =
                (Infragistics.Win.IValueList)this.gCalls.DisplayLayout.ValueLists["ChannelID"];
            band.Columns["PhonogramState"].ValueList =
                (Infragistics.Win.IValueList)this.gCalls.DisplayLayout.ValueLists["PhonogramState"];
            band.Columns["VideoCompleted"].ValueList =
                (Infragistics.Win.IValueList)this.gCalls.DisplayLayout.ValueLists["VideoCompleted"];
            band.Columns["CallState"].ValueList =
                (Infragistics.Win.IValueList)this.gCalls.DisplayLayout.ValueLists["CallState"];
            band.Columns["HasCard"].ValueList =
                (Infragistics.Win.IValueList)this.gCalls.DisplayLayout.ValueLists["HasCard"];
            band.Columns["TaskState"].ValueList =
                (Infragistics.Win.IValueList)this.gCalls.DisplayLayout.ValueLists["TaskState"];
            band.Columns["CallState"].ValueList =
                (Infragistics.Win.IValueList)this.gCalls.DisplayLayout.ValueLists["CallState"];
            band.Columns["BreakInitiator"].ValueList =
                (Infragistics.Win.IValueList)this.gCalls.DisplayLayout.ValueLists["BreakInitiator"];
            band.Columns["BreakOnHold"].ValueList =
                (Infragistics.Win.IValueList)this.gCalls.DisplayLayout.ValueLists["BreakOnHold"];
            band.Columns["CtiCompleted"].ValueList =
                (Infragistics.Win.IValueList)this.gCalls.DisplayLayout.ValueLists["BoolState"];
            band.Columns["InternalCall"].ValueList =
                (Infragistics.Win.IValueList)this.gCalls.DisplayLayout.ValueLists["BoolState"];
            band.Columns["SemanticResult"].ValueList =
                (Infragistics.Win.IValueList)this.gCalls.DisplayLayout.ValueLists["TaskResult"];
            band.Columns["NumericalResult"].ValueList =
                (Infragistics.Win.IValueList)this.gCalls.DisplayLayout.ValueLists["TaskResult"];
            band.Columns["EmotionalResult"].ValueList =
                (Infragistics.Win.IValueList)this.gCalls.DisplayLayout.ValueLists["TaskResult"];
            band.Columns["TotalResult"].ValueList =
                (Infragistics.Win.IValueList)this.gCalls.DisplayLayout.ValueLists["TaskResult"];
            band.Columns["IsSpeechGood"].ValueList =
                (Infragistics.Win.IValueList)this.gCalls.DisplayLayout.ValueLists["IsSpeechGood"];
            band.Columns["FTRState"].ValueList =
                (Infragistics.Win.IValueList)this.gCalls.DisplayLayout.ValueLists["FTRState"];
            band.Columns["IsVIP"].ValueList =
                (Infragistics.Win.IValueList)this.gCalls.DisplayLayout.ValueLists["IsVIP"];
        }
    }
}
