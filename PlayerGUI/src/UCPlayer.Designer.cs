namespace PlayerGUI
{
    partial class UCPlayer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCPlayer));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ultraButtonClose = new Infragistics.Win.Misc.UltraButton();
            this.ultraButtonSpeedUp = new Infragistics.Win.Misc.UltraButton();
            this.ultraButtonMixer = new PlayerGUI.UltraButtonEx();
            this.ultraButtonSpeedDown = new Infragistics.Win.Misc.UltraButton();
            this.ultraButtonSettings = new Infragistics.Win.Misc.UltraButton();
            this.ultraLabelStretcherK = new Infragistics.Win.Misc.UltraLabel();
            this.ultraButtonStop = new Infragistics.Win.Misc.UltraButton();
            this.ultraButtonPrev = new Infragistics.Win.Misc.UltraButton();
            this.ultraButtonNext = new Infragistics.Win.Misc.UltraButton();
            this.ultraLabelPosition = new Infragistics.Win.Misc.UltraLabel();
            this.ultraProgressBarRight = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.ultraProgressBarLeft = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.ultraLabelDateTime = new Infragistics.Win.Misc.UltraLabel();
            this.ultraButtonProperties = new Infragistics.Win.Misc.UltraButton();
            this.ultraButtonPlay = new PlayerGUI.UltraButtonEx();
            this.ultraButtonRing = new PlayerGUI.UltraButtonEx();
            this.ultraButtonDenoiser = new PlayerGUI.UltraButtonEx();
            this.ultraButtonSpeechSearch = new PlayerGUI.UltraButtonEx();
            this.ultraButtonAgc = new PlayerGUI.UltraButtonEx();
            this.RecOptionsImgList = new System.Windows.Forms.ImageList(this.components);
            this.oscillogramViewer = new OscillogramBuilder.OscilloBox.OscillogramBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonSignBox = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.ultraCombo1 = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.trackBarVolume = new ScrollControlLibrary.ExScrollBar();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonSignBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCombo1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraButtonClose
            // 
            appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
            this.ultraButtonClose.Appearance = appearance1;
            this.ultraButtonClose.BackColorInternal = System.Drawing.Color.Transparent;
            this.ultraButtonClose.ButtonStyle = Infragistics.Win.UIElementButtonStyle.NonImageButton;
            appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
            this.ultraButtonClose.HotTrackAppearance = appearance2;
            this.ultraButtonClose.ImageSize = new System.Drawing.Size(36, 36);
            resources.ApplyResources(this.ultraButtonClose, "ultraButtonClose");
            this.ultraButtonClose.Name = "ultraButtonClose";
            appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
            this.ultraButtonClose.PressedAppearance = appearance3;
            this.ultraButtonClose.ShowFocusRect = false;
            this.ultraButtonClose.ShowOutline = false;
            this.toolTip1.SetToolTip(this.ultraButtonClose, resources.GetString("ultraButtonClose.ToolTip"));
            this.ultraButtonClose.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.ultraButtonClose.UseMnemonic = false;
            this.ultraButtonClose.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraButtonClose.Click += new System.EventHandler(this.ultraButtonClose_Click);
            // 
            // ultraButtonSpeedUp
            // 
            appearance4.Image = ((object)(resources.GetObject("appearance4.Image")));
            this.ultraButtonSpeedUp.Appearance = appearance4;
            this.ultraButtonSpeedUp.BackColorInternal = System.Drawing.Color.Transparent;
            this.ultraButtonSpeedUp.ButtonStyle = Infragistics.Win.UIElementButtonStyle.NonImageButton;
            appearance5.Image = ((object)(resources.GetObject("appearance5.Image")));
            this.ultraButtonSpeedUp.HotTrackAppearance = appearance5;
            this.ultraButtonSpeedUp.ImageSize = new System.Drawing.Size(36, 36);
            resources.ApplyResources(this.ultraButtonSpeedUp, "ultraButtonSpeedUp");
            this.ultraButtonSpeedUp.Name = "ultraButtonSpeedUp";
            appearance6.Image = ((object)(resources.GetObject("appearance6.Image")));
            this.ultraButtonSpeedUp.PressedAppearance = appearance6;
            this.ultraButtonSpeedUp.ShowFocusRect = false;
            this.ultraButtonSpeedUp.ShowOutline = false;
            this.toolTip1.SetToolTip(this.ultraButtonSpeedUp, resources.GetString("ultraButtonSpeedUp.ToolTip"));
            this.ultraButtonSpeedUp.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.ultraButtonSpeedUp.UseMnemonic = false;
            this.ultraButtonSpeedUp.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraButtonSpeedUp.Click += new System.EventHandler(this.ultraButtonSpeedUp_Click);
            // 
            // ultraButtonSpeedDown
            // 
            appearance7.Image = ((object)(resources.GetObject("appearance7.Image")));
            this.ultraButtonSpeedDown.Appearance = appearance7;
            this.ultraButtonSpeedDown.BackColorInternal = System.Drawing.Color.Transparent;
            this.ultraButtonSpeedDown.ButtonStyle = Infragistics.Win.UIElementButtonStyle.NonImageButton;
            appearance8.Image = ((object)(resources.GetObject("appearance8.Image")));
            this.ultraButtonSpeedDown.HotTrackAppearance = appearance8;
            this.ultraButtonSpeedDown.ImageSize = new System.Drawing.Size(36, 36);
            resources.ApplyResources(this.ultraButtonSpeedDown, "ultraButtonSpeedDown");
            this.ultraButtonSpeedDown.Name = "ultraButtonSpeedDown";
            appearance9.Image = ((object)(resources.GetObject("appearance9.Image")));
            this.ultraButtonSpeedDown.PressedAppearance = appearance9;
            this.ultraButtonSpeedDown.ShowFocusRect = false;
            this.ultraButtonSpeedDown.ShowOutline = false;
            this.toolTip1.SetToolTip(this.ultraButtonSpeedDown, resources.GetString("ultraButtonSpeedDown.ToolTip"));
            this.ultraButtonSpeedDown.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.ultraButtonSpeedDown.UseMnemonic = false;
            this.ultraButtonSpeedDown.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraButtonSpeedDown.Click += new System.EventHandler(this.ultraButtonSpeedDown_Click);
            // 
            // ultraButtonSettings
            // 
            appearance10.Image = ((object)(resources.GetObject("appearance10.Image")));
            this.ultraButtonSettings.Appearance = appearance10;
            this.ultraButtonSettings.BackColorInternal = System.Drawing.Color.Transparent;
            this.ultraButtonSettings.ButtonStyle = Infragistics.Win.UIElementButtonStyle.NonImageButton;
            appearance11.Image = ((object)(resources.GetObject("appearance11.Image")));
            this.ultraButtonSettings.HotTrackAppearance = appearance11;
            this.ultraButtonSettings.ImageSize = new System.Drawing.Size(36, 36);
            resources.ApplyResources(this.ultraButtonSettings, "ultraButtonSettings");
            this.ultraButtonSettings.Name = "ultraButtonSettings";
            appearance12.Image = ((object)(resources.GetObject("appearance12.Image")));
            this.ultraButtonSettings.PressedAppearance = appearance12;
            this.ultraButtonSettings.ShowFocusRect = false;
            this.ultraButtonSettings.ShowOutline = false;
            this.toolTip1.SetToolTip(this.ultraButtonSettings, resources.GetString("ultraButtonSettings.ToolTip"));
            this.ultraButtonSettings.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.ultraButtonSettings.UseMnemonic = false;
            this.ultraButtonSettings.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraButtonSettings.Click += new System.EventHandler(this.ultraButtonSettings_Click);
            // 
            // ultraLabelStretcherK
            // 
            appearance13.BorderColor = System.Drawing.SystemColors.AppWorkspace;
            appearance13.ForeColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(appearance13, "appearance13");
            appearance13.ForceApplyResources = "";
            this.ultraLabelStretcherK.Appearance = appearance13;
            this.ultraLabelStretcherK.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            resources.ApplyResources(this.ultraLabelStretcherK, "ultraLabelStretcherK");
            this.ultraLabelStretcherK.Name = "ultraLabelStretcherK";
            this.toolTip1.SetToolTip(this.ultraLabelStretcherK, resources.GetString("ultraLabelStretcherK.ToolTip"));
            this.ultraLabelStretcherK.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.ultraLabelStretcherK.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.ultraLabelStretcherK.UseMnemonic = false;
            // 
            // ultraButtonStop
            // 
            appearance14.Image = ((object)(resources.GetObject("appearance14.Image")));
            this.ultraButtonStop.Appearance = appearance14;
            this.ultraButtonStop.BackColorInternal = System.Drawing.Color.Transparent;
            this.ultraButtonStop.ButtonStyle = Infragistics.Win.UIElementButtonStyle.NonImageButton;
            appearance15.BorderColor = System.Drawing.Color.Transparent;
            appearance15.Image = ((object)(resources.GetObject("appearance15.Image")));
            this.ultraButtonStop.HotTrackAppearance = appearance15;
            this.ultraButtonStop.ImageSize = new System.Drawing.Size(36, 36);
            resources.ApplyResources(this.ultraButtonStop, "ultraButtonStop");
            this.ultraButtonStop.Name = "ultraButtonStop";
            appearance16.Image = ((object)(resources.GetObject("appearance16.Image")));
            this.ultraButtonStop.PressedAppearance = appearance16;
            this.ultraButtonStop.ShowFocusRect = false;
            this.ultraButtonStop.ShowOutline = false;
            this.toolTip1.SetToolTip(this.ultraButtonStop, resources.GetString("ultraButtonStop.ToolTip"));
            this.ultraButtonStop.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.ultraButtonStop.UseMnemonic = false;
            this.ultraButtonStop.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraButtonStop.Click += new System.EventHandler(this.ultraButtonStop_Click);
            // 
            // ultraButtonPrev
            // 
            appearance17.BorderColor = System.Drawing.Color.Transparent;
            appearance17.Image = ((object)(resources.GetObject("appearance17.Image")));
            appearance17.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            appearance17.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.ultraButtonPrev.Appearance = appearance17;
            this.ultraButtonPrev.BackColorInternal = System.Drawing.Color.Transparent;
            this.ultraButtonPrev.ButtonStyle = Infragistics.Win.UIElementButtonStyle.NonImageButton;
            appearance18.BorderColor = System.Drawing.Color.Transparent;
            appearance18.Image = ((object)(resources.GetObject("appearance18.Image")));
            this.ultraButtonPrev.HotTrackAppearance = appearance18;
            this.ultraButtonPrev.ImageSize = new System.Drawing.Size(36, 36);
            resources.ApplyResources(this.ultraButtonPrev, "ultraButtonPrev");
            this.ultraButtonPrev.Name = "ultraButtonPrev";
            appearance19.BorderColor = System.Drawing.Color.Transparent;
            appearance19.Image = ((object)(resources.GetObject("appearance19.Image")));
            this.ultraButtonPrev.PressedAppearance = appearance19;
            this.ultraButtonPrev.ShowFocusRect = false;
            this.ultraButtonPrev.ShowOutline = false;
            this.toolTip1.SetToolTip(this.ultraButtonPrev, resources.GetString("ultraButtonPrev.ToolTip"));
            this.ultraButtonPrev.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.ultraButtonPrev.UseMnemonic = false;
            this.ultraButtonPrev.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraButtonPrev.Click += new System.EventHandler(this.ultraButtonPrev_Click);
            // 
            // ultraButtonNext
            // 
            appearance20.Image = ((object)(resources.GetObject("appearance20.Image")));
            this.ultraButtonNext.Appearance = appearance20;
            this.ultraButtonNext.BackColorInternal = System.Drawing.Color.Transparent;
            this.ultraButtonNext.ButtonStyle = Infragistics.Win.UIElementButtonStyle.NonImageButton;
            appearance21.Image = ((object)(resources.GetObject("appearance21.Image")));
            this.ultraButtonNext.HotTrackAppearance = appearance21;
            this.ultraButtonNext.ImageSize = new System.Drawing.Size(36, 36);
            resources.ApplyResources(this.ultraButtonNext, "ultraButtonNext");
            this.ultraButtonNext.Name = "ultraButtonNext";
            appearance22.Image = ((object)(resources.GetObject("appearance22.Image")));
            this.ultraButtonNext.PressedAppearance = appearance22;
            this.ultraButtonNext.ShowFocusRect = false;
            this.ultraButtonNext.ShowOutline = false;
            this.toolTip1.SetToolTip(this.ultraButtonNext, resources.GetString("ultraButtonNext.ToolTip"));
            this.ultraButtonNext.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.ultraButtonNext.UseMnemonic = false;
            this.ultraButtonNext.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraButtonNext.Click += new System.EventHandler(this.ultraButtonNext_Click);
            // 
            // ultraLabelPosition
            // 
            appearance23.ForeColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(appearance23, "appearance23");
            appearance23.TextTrimming = Infragistics.Win.TextTrimming.None;
            appearance23.ForceApplyResources = "";
            this.ultraLabelPosition.Appearance = appearance23;
            this.ultraLabelPosition.BackColorInternal = System.Drawing.Color.Transparent;
            this.ultraLabelPosition.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraLabelPosition.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
            resources.ApplyResources(this.ultraLabelPosition, "ultraLabelPosition");
            this.ultraLabelPosition.Name = "ultraLabelPosition";
            this.toolTip1.SetToolTip(this.ultraLabelPosition, resources.GetString("ultraLabelPosition.ToolTip"));
            this.ultraLabelPosition.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.ultraLabelPosition.UseMnemonic = false;
            // 
            // ultraProgressBarRight
            // 
            appearance24.BackColor = System.Drawing.Color.White;
            appearance24.BorderColor = System.Drawing.Color.Silver;
            this.ultraProgressBarRight.Appearance = appearance24;
            this.ultraProgressBarRight.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance25.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance25.ImageBackground")));
            this.ultraProgressBarRight.FillAppearance = appearance25;
            resources.ApplyResources(this.ultraProgressBarRight, "ultraProgressBarRight");
            this.ultraProgressBarRight.Maximum = 96;
            this.ultraProgressBarRight.Name = "ultraProgressBarRight";
            this.ultraProgressBarRight.Step = 1;
            this.toolTip1.SetToolTip(this.ultraProgressBarRight, resources.GetString("ultraProgressBarRight.ToolTip"));
            this.ultraProgressBarRight.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraProgressBarRight.ValueChanged += new System.EventHandler(this.ultraProgressBarRight_ValueChanged);
            // 
            // ultraProgressBarLeft
            // 
            appearance26.BackColor = System.Drawing.Color.White;
            appearance26.BorderColor = System.Drawing.Color.Silver;
            this.ultraProgressBarLeft.Appearance = appearance26;
            this.ultraProgressBarLeft.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance27.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance27.ImageBackground")));
            this.ultraProgressBarLeft.FillAppearance = appearance27;
            resources.ApplyResources(this.ultraProgressBarLeft, "ultraProgressBarLeft");
            this.ultraProgressBarLeft.Maximum = 96;
            this.ultraProgressBarLeft.Name = "ultraProgressBarLeft";
            this.ultraProgressBarLeft.Step = 1;
            this.toolTip1.SetToolTip(this.ultraProgressBarLeft, resources.GetString("ultraProgressBarLeft.ToolTip"));
            this.ultraProgressBarLeft.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraProgressBarLeft.ValueChanged += new System.EventHandler(this.ultraProgressBarLeft_ValueChanged);
            // 
            // ultraLabelDateTime
            // 
            appearance28.ForeColor = System.Drawing.Color.White;
            this.ultraLabelDateTime.Appearance = appearance28;
            this.ultraLabelDateTime.BackColorInternal = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.ultraLabelDateTime, "ultraLabelDateTime");
            appearance29.ForeColor = System.Drawing.Color.Aquamarine;
            this.ultraLabelDateTime.HotTrackAppearance = appearance29;
            this.ultraLabelDateTime.Name = "ultraLabelDateTime";
            this.toolTip1.SetToolTip(this.ultraLabelDateTime, resources.GetString("ultraLabelDateTime.ToolTip"));
            this.ultraLabelDateTime.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.ultraLabelDateTime.Click += new System.EventHandler(this.ultraLabelDateTime_Click);
            // 
            // ultraButtonProperties
            // 
            appearance30.Image = ((object)(resources.GetObject("appearance30.Image")));
            resources.ApplyResources(appearance30, "appearance30");
            appearance30.ForceApplyResources = "";
            this.ultraButtonProperties.Appearance = appearance30;
            this.ultraButtonProperties.BackColorInternal = System.Drawing.Color.Transparent;
            this.ultraButtonProperties.ButtonStyle = Infragistics.Win.UIElementButtonStyle.NonImageButton;
            appearance31.Image = ((object)(resources.GetObject("appearance31.Image")));
            resources.ApplyResources(appearance31, "appearance31");
            appearance31.ForceApplyResources = "";
            this.ultraButtonProperties.HotTrackAppearance = appearance31;
            this.ultraButtonProperties.ImageSize = new System.Drawing.Size(36, 36);
            resources.ApplyResources(this.ultraButtonProperties, "ultraButtonProperties");
            this.ultraButtonProperties.Name = "ultraButtonProperties";
            appearance32.Image = ((object)(resources.GetObject("appearance32.Image")));
            resources.ApplyResources(appearance32, "appearance32");
            appearance32.ForceApplyResources = "";
            this.ultraButtonProperties.PressedAppearance = appearance32;
            this.ultraButtonProperties.ShowFocusRect = false;
            this.ultraButtonProperties.ShowOutline = false;
            this.toolTip1.SetToolTip(this.ultraButtonProperties, resources.GetString("ultraButtonProperties.ToolTip"));
            this.ultraButtonProperties.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.ultraButtonProperties.UseMnemonic = false;
            this.ultraButtonProperties.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraButtonProperties.Click += new System.EventHandler(this.ultraButtonProperties_Click);
            // 
            // ultraButtonPlay
            // 
            appearance33.Image = ((object)(resources.GetObject("appearance33.Image")));
            this.ultraButtonPlay.Appearance = appearance33;
            this.ultraButtonPlay.BackColorInternal = System.Drawing.Color.Transparent;
            this.ultraButtonPlay.ButtonStyle = Infragistics.Win.UIElementButtonStyle.NonImageButton;
            this.ultraButtonPlay.Image = ((System.Drawing.Image)(resources.GetObject("ultraButtonPlay.Image")));
            this.ultraButtonPlay.Image_Active = ((System.Drawing.Image)(resources.GetObject("ultraButtonPlay.Image_Active")));
            this.ultraButtonPlay.ImageHover = ((System.Drawing.Image)(resources.GetObject("ultraButtonPlay.ImageHover")));
            this.ultraButtonPlay.ImageHover_Active = ((System.Drawing.Image)(resources.GetObject("ultraButtonPlay.ImageHover_Active")));
            this.ultraButtonPlay.ImagePressed = ((System.Drawing.Image)(resources.GetObject("ultraButtonPlay.ImagePressed")));
            this.ultraButtonPlay.ImagePressed_Active = ((System.Drawing.Image)(resources.GetObject("ultraButtonPlay.ImagePressed_Active")));
            this.ultraButtonPlay.ImageSize = new System.Drawing.Size(49, 49);
            resources.ApplyResources(this.ultraButtonPlay, "ultraButtonPlay");
            this.ultraButtonPlay.Name = "ultraButtonPlay";
            this.ultraButtonPlay.ShowFocusRect = false;
            this.ultraButtonPlay.ShowOutline = false;
            this.toolTip1.SetToolTip(this.ultraButtonPlay, resources.GetString("ultraButtonPlay.ToolTip"));
            this.ultraButtonPlay.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.ultraButtonPlay.UseMnemonic = false;
            this.ultraButtonPlay.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraButtonPlay.Click += new System.EventHandler(this.ultraButtonPlay_Click);
            // 
            // ultraButtonRing
            // 
            appearance34.Image = ((object)(resources.GetObject("appearance38.Image")));
            this.ultraButtonRing.Appearance = appearance34;
            this.ultraButtonRing.BackColorInternal = System.Drawing.Color.Transparent;
            this.ultraButtonRing.ButtonStyle = Infragistics.Win.UIElementButtonStyle.NonImageButton;
            this.ultraButtonRing.Image = ((System.Drawing.Image)(resources.GetObject("ultraButtonRing.Image")));
            this.ultraButtonRing.Image_Active = ((System.Drawing.Image)(resources.GetObject("ultraButtonRing.Image_Active")));
            this.ultraButtonRing.ImageHover = ((System.Drawing.Image)(resources.GetObject("ultraButtonRing.ImageHover")));
            this.ultraButtonRing.ImageHover_Active = ((System.Drawing.Image)(resources.GetObject("ultraButtonRing.ImageHover_Active")));
            this.ultraButtonRing.ImagePressed = ((System.Drawing.Image)(resources.GetObject("ultraButtonRing.ImagePressed")));
            this.ultraButtonRing.ImagePressed_Active = ((System.Drawing.Image)(resources.GetObject("ultraButtonRing.ImagePressed_Active")));
            this.ultraButtonRing.ImageSize = new System.Drawing.Size(36, 36);
            resources.ApplyResources(this.ultraButtonRing, "ultraButtonRing");
            this.ultraButtonRing.Name = "ultraButtonRing";
            this.ultraButtonRing.ShowFocusRect = false;
            this.ultraButtonRing.ShowOutline = false;
            this.toolTip1.SetToolTip(this.ultraButtonRing, resources.GetString("ultraButtonRing.ToolTip"));
            this.ultraButtonRing.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.ultraButtonRing.UseMnemonic = false;
            this.ultraButtonRing.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraButtonRing.Click += new System.EventHandler(this.ultraButtonRing_Click);
            // 
            // ultraButtonDenoiser
            // 
            appearance35.Image = ((object)(resources.GetObject("appearance39.Image")));
            this.ultraButtonDenoiser.Appearance = appearance35;
            this.ultraButtonDenoiser.BackColorInternal = System.Drawing.Color.Transparent;
            this.ultraButtonDenoiser.ButtonStyle = Infragistics.Win.UIElementButtonStyle.NonImageButton;
            this.ultraButtonDenoiser.Image = ((System.Drawing.Image)(resources.GetObject("ultraButtonDenoiser.Image")));
            this.ultraButtonDenoiser.Image_Active = ((System.Drawing.Image)(resources.GetObject("ultraButtonDenoiser.Image_Active")));
            this.ultraButtonDenoiser.ImageHover = ((System.Drawing.Image)(resources.GetObject("ultraButtonDenoiser.ImageHover")));
            this.ultraButtonDenoiser.ImageHover_Active = ((System.Drawing.Image)(resources.GetObject("ultraButtonDenoiser.ImageHover_Active")));
            this.ultraButtonDenoiser.ImagePressed = ((System.Drawing.Image)(resources.GetObject("ultraButtonDenoiser.ImagePressed")));
            this.ultraButtonDenoiser.ImagePressed_Active = ((System.Drawing.Image)(resources.GetObject("ultraButtonDenoiser.ImagePressed_Active")));
            this.ultraButtonDenoiser.ImageSize = new System.Drawing.Size(36, 36);
            resources.ApplyResources(this.ultraButtonDenoiser, "ultraButtonDenoiser");
            this.ultraButtonDenoiser.Name = "ultraButtonDenoiser";
            this.ultraButtonDenoiser.ShowFocusRect = false;
            this.ultraButtonDenoiser.ShowOutline = false;
            this.toolTip1.SetToolTip(this.ultraButtonDenoiser, resources.GetString("ultraButtonDenoiser.ToolTip"));
            this.ultraButtonDenoiser.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.ultraButtonDenoiser.UseMnemonic = false;
            this.ultraButtonDenoiser.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraButtonDenoiser.Click += new System.EventHandler(this.ultraButtonDenoiser_Click);
            // 
            // ultraButtonSpeechSearch
            // 
            appearance36.Image = ((object)(resources.GetObject("appearance35.Image")));
            this.ultraButtonSpeechSearch.Appearance = appearance36;
            this.ultraButtonSpeechSearch.BackColorInternal = System.Drawing.Color.Transparent;
            this.ultraButtonSpeechSearch.ButtonStyle = Infragistics.Win.UIElementButtonStyle.NonImageButton;
            appearance37.Image = ((object)(resources.GetObject("appearance36.Image")));
            this.ultraButtonSpeechSearch.HotTrackAppearance = appearance37;
            this.ultraButtonSpeechSearch.Image = ((System.Drawing.Image)(resources.GetObject("ultraButtonSpeechSearch.Image")));
            this.ultraButtonSpeechSearch.Image_Active = ((System.Drawing.Image)(resources.GetObject("ultraButtonSpeechSearch.Image_Active")));
            this.ultraButtonSpeechSearch.ImageHover = ((System.Drawing.Image)(resources.GetObject("ultraButtonSpeechSearch.ImageHover")));
            this.ultraButtonSpeechSearch.ImageHover_Active = ((System.Drawing.Image)(resources.GetObject("ultraButtonSpeechSearch.ImageHover_Active")));
            this.ultraButtonSpeechSearch.ImagePressed = ((System.Drawing.Image)(resources.GetObject("ultraButtonSpeechSearch.ImagePressed")));
            this.ultraButtonSpeechSearch.ImagePressed_Active = ((System.Drawing.Image)(resources.GetObject("ultraButtonSpeechSearch.ImagePressed_Active")));
            this.ultraButtonSpeechSearch.ImageSize = new System.Drawing.Size(36, 36);
            resources.ApplyResources(this.ultraButtonSpeechSearch, "ultraButtonSpeechSearch");
            this.ultraButtonSpeechSearch.Name = "ultraButtonSpeechSearch";
            appearance38.Image = ((object)(resources.GetObject("appearance37.Image")));
            this.ultraButtonSpeechSearch.PressedAppearance = appearance38;
            this.ultraButtonSpeechSearch.ShowFocusRect = false;
            this.ultraButtonSpeechSearch.ShowOutline = false;
            this.toolTip1.SetToolTip(this.ultraButtonSpeechSearch, resources.GetString("ultraButtonSpeechSearch.ToolTip"));
            this.ultraButtonSpeechSearch.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.ultraButtonSpeechSearch.UseMnemonic = false;
            this.ultraButtonSpeechSearch.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraButtonSpeechSearch.Click += new System.EventHandler(this.ultraButtonSpeechSearch_Click);
            // 
            // ultraButtonMixer
            // 
            appearance39.Image = ((object)(resources.GetObject("appearance40.Image")));
            resources.ApplyResources(appearance39, "appearance40");
            appearance39.ForceApplyResources = "";
            appearance39.BackColor = System.Drawing.Color.Transparent;
            this.ultraButtonMixer.Appearance = appearance39;
            this.ultraButtonMixer.BackColorInternal = System.Drawing.Color.Transparent;
            this.ultraButtonMixer.ButtonStyle = Infragistics.Win.UIElementButtonStyle.NonImageButton;
            appearance40.Image = ((object)(resources.GetObject("appearance41.Image")));
            resources.ApplyResources(appearance40, "appearance41");
            appearance40.ForceApplyResources = "";
            appearance40.BackColor = System.Drawing.Color.Transparent;
            this.ultraButtonMixer.HotTrackAppearance = appearance40;
            this.ultraButtonMixer.Name = "ultraButtonMixer";
            this.ultraButtonMixer.Image = ((System.Drawing.Image)(resources.GetObject("mixerButton_normal")));
            this.ultraButtonMixer.Image_Active = ((System.Drawing.Image)(resources.GetObject("mixerButton_pressed_normal")));
            this.ultraButtonMixer.ImageHover = ((System.Drawing.Image)(resources.GetObject("mixerButton_hover")));
            this.ultraButtonMixer.ImageHover_Active = ((System.Drawing.Image)(resources.GetObject("mixerButton_pressed_hover")));
            this.ultraButtonMixer.ImagePressed = ((System.Drawing.Image)(resources.GetObject("mixerButton_pressed_normal")));
            this.ultraButtonMixer.ImagePressed_Active = ((System.Drawing.Image)(resources.GetObject("mixerButton_pressed_hover")));
            this.ultraButtonMixer.ImageSize = new System.Drawing.Size(36, 36);
            appearance41.Image = ((object)(resources.GetObject("appearance42.Image")));
            resources.ApplyResources(appearance41, "appearance42");
            appearance41.ForceApplyResources = "";
            appearance41.BackColor = System.Drawing.Color.Transparent;
            this.ultraButtonMixer.PressedAppearance = appearance41;
            this.ultraButtonMixer.Size = new System.Drawing.Size(36, 36);
            this.ultraButtonMixer.ShowFocusRect = false;
            this.ultraButtonMixer.ShowOutline = false;
            this.ultraButtonMixer.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.ultraButtonMixer.UseMnemonic = false;
            this.ultraButtonMixer.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraButtonMixer.Click += new System.EventHandler(this.ultraButtonMixer_Click);
            // 
            // ultraButtonAgc
            // 
            appearance42.Image = ((object)(resources.GetObject("appearance34.Image")));
            this.ultraButtonAgc.Appearance = appearance42;
            this.ultraButtonAgc.BackColorInternal = System.Drawing.Color.Transparent;
            this.ultraButtonAgc.ButtonStyle = Infragistics.Win.UIElementButtonStyle.NonImageButton;
            this.ultraButtonAgc.Image = ((System.Drawing.Image)(resources.GetObject("ultraButtonAgc.Image")));
            this.ultraButtonAgc.Image_Active = ((System.Drawing.Image)(resources.GetObject("ultraButtonAgc.Image_Active")));
            this.ultraButtonAgc.ImageHover = ((System.Drawing.Image)(resources.GetObject("ultraButtonAgc.ImageHover")));
            this.ultraButtonAgc.ImageHover_Active = ((System.Drawing.Image)(resources.GetObject("ultraButtonAgc.ImageHover_Active")));
            this.ultraButtonAgc.ImagePressed = ((System.Drawing.Image)(resources.GetObject("ultraButtonAgc.ImagePressed")));
            this.ultraButtonAgc.ImagePressed_Active = ((System.Drawing.Image)(resources.GetObject("ultraButtonAgc.ImagePressed_Active")));
            this.ultraButtonAgc.ImageSize = new System.Drawing.Size(36, 36);
            resources.ApplyResources(this.ultraButtonAgc, "ultraButtonAgc");
            this.ultraButtonAgc.Name = "ultraButtonAgc";
            this.ultraButtonAgc.ShowFocusRect = false;
            this.ultraButtonAgc.ShowOutline = false;
            this.toolTip1.SetToolTip(this.ultraButtonAgc, resources.GetString("ultraButtonAgc.ToolTip"));
            this.ultraButtonAgc.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.ultraButtonAgc.UseMnemonic = false;
            this.ultraButtonAgc.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraButtonAgc.Click += new System.EventHandler(this.ultraButtonAgc_Click);
            // 
            // RecOptionsImgList
            // 
            this.RecOptionsImgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("RecOptionsImgList.ImageStream")));
            this.RecOptionsImgList.TransparentColor = System.Drawing.Color.Transparent;
            this.RecOptionsImgList.Images.SetKeyName(0, "activ.png");
            this.RecOptionsImgList.Images.SetKeyName(1, "najatie.png");
            this.RecOptionsImgList.Images.SetKeyName(2, "navedenie.png");
            this.RecOptionsImgList.Images.SetKeyName(3, "norm.png");
            // 
            // oscillogramViewer
            // 
            resources.ApplyResources(this.oscillogramViewer, "oscillogramViewer");
            this.oscillogramViewer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.oscillogramViewer.CursorPosInSeconds = 0;
            this.oscillogramViewer.EnableContextLabelOperations = true;
            this.oscillogramViewer.HeightSqueezeCoef = 0;
            this.oscillogramViewer.Name = "oscillogramViewer";
            this.oscillogramViewer.ScrollButtonColor = System.Drawing.Color.Silver;
            this.oscillogramViewer.TabStop = false;
            this.oscillogramViewer.TextLabelEditor = null;
            this.oscillogramViewer.TimeLineHeight = 20;
            this.oscillogramViewer.TimeLinePosition = OscillogramBuilder.OscilloBox.VerticalPositionEnum.Bottom;
            this.oscillogramViewer.UserLabelsMaxCount = ((ushort)(1));
            this.oscillogramViewer.TextLabelOperation += new OscillogramBuilder.OscilloBox.TextLabelOperationEventHandler(this.oscillogramViewer_TextLabelOperation);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.pictureBox4);
            this.panel2.Controls.Add(this.oscillogramViewer);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Name = "panel2";
            // 
            // pictureBox4
            // 
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.buttonSignBox);
            this.panel1.Controls.Add(this.pictureBox3);
            this.panel1.Controls.Add(this.ultraCombo1);
            this.panel1.Controls.Add(this.ultraButtonClose);
            this.panel1.Controls.Add(this.ultraButtonPlay);
            this.panel1.Controls.Add(this.ultraLabelPosition);
            this.panel1.Controls.Add(this.ultraButtonAgc);
            this.panel1.Controls.Add(this.ultraButtonNext);
            this.panel1.Controls.Add(this.ultraButtonSpeechSearch);
            this.panel1.Controls.Add(this.ultraProgressBarRight);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.ultraButtonRing);
            this.panel1.Controls.Add(this.ultraLabelDateTime);
            this.panel1.Controls.Add(this.ultraButtonSpeedDown);
            this.panel1.Controls.Add(this.ultraButtonPrev);
            this.panel1.Controls.Add(this.ultraButtonSettings);
            this.panel1.Controls.Add(this.ultraProgressBarLeft);
            this.panel1.Controls.Add(this.ultraButtonStop);
            this.panel1.Controls.Add(this.ultraButtonSpeedUp);
            this.panel1.Controls.Add(this.ultraButtonMixer);
            this.panel1.Controls.Add(this.trackBarVolume);
            this.panel1.Controls.Add(this.pictureBox2);
            this.panel1.Controls.Add(this.ultraButtonDenoiser);
            this.panel1.Controls.Add(this.ultraButtonProperties);
            this.panel1.Controls.Add(this.ultraLabelStretcherK);
            this.panel1.Name = "panel1";
            // 
            // buttonSignBox
            // 
            this.buttonSignBox.BackColor = System.Drawing.Color.Transparent;
            this.buttonSignBox.Image = global::DigitalSignatureUI.Images.progress;
            resources.ApplyResources(this.buttonSignBox, "buttonSignBox");
            this.buttonSignBox.Name = "buttonSignBox";
            this.buttonSignBox.TabStop = false;
            this.buttonSignBox.Visible = false;
            this.buttonSignBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.buttonSignBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonSignBox.Click += new System.EventHandler(this.ButtonSign_Click);
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // ultraCombo1
            // 
            this.ultraCombo1.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.StandardAlternate;
            this.ultraCombo1.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            resources.ApplyResources(this.ultraCombo1, "ultraCombo1");
            this.ultraCombo1.Name = "ultraCombo1";
            this.ultraCombo1.PreferredDropDownSize = new System.Drawing.Size(0, 0);
            this.ultraCombo1.RowSelected += new Infragistics.Win.UltraWinGrid.RowSelectedEventHandler(this.ultraCombo1_RowSelected);
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // trackBarVolume
            // 
            this.trackBarVolume.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.trackBarVolume, "trackBarVolume");
            this.trackBarVolume.BaseBackgroundImage = ((System.Drawing.Image)(resources.GetObject("trackBarVolume.BaseBackgroundImage")));
            this.trackBarVolume.ButtonsBreak = true;
            this.trackBarVolume.ButtonsFunction = ScrollControlLibrary.ButtonsFunctions.None;
            this.trackBarVolume.ButtonsHeight = 0;
            this.trackBarVolume.ButtonsWidth = 0;
            this.trackBarVolume.Interpolation = System.Drawing.Drawing2D.InterpolationMode.Bicubic;
            this.trackBarVolume.Name = "trackBarVolume";
            this.trackBarVolume.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.trackBarVolume.ScrollBarStyle = ScrollControlLibrary.ScrollBarStyle.TextBorderRight;
            this.trackBarVolume.ScrollerImage = ((System.Drawing.Image)(resources.GetObject("trackBarVolume.ScrollerImage")));
            this.trackBarVolume.SizeStyle = ScrollControlLibrary.SizeStyles.Normal;
            this.trackBarVolume.StickHeight = 17;
            this.trackBarVolume.StickWidth = 13;
            this.trackBarVolume.TickDistance = 0;
            this.trackBarVolume.TickFrequency = 10;
            this.trackBarVolume.TickLocation = ScrollControlLibrary.TickLocations.BottomRight;
            this.trackBarVolume.TickStyle = System.Windows.Forms.TickStyle.BottomRight;
            this.trackBarVolume.Value = 93;
            this.trackBarVolume.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBarVolume_MouseDown);
            this.trackBarVolume.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarVolume_MouseUp);
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // UCPlayer
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panel2);
            this.Name = "UCPlayer";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.UCPlayer_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UCPlayer_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UCPlayer_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.oscillogramViewer)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonSignBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCombo1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
