namespace OperatorUI
{
    /// <summary>
    /// The player labels colours page: the caller (NetUIForm.OnOptions) reads its colours on OK and saves them;
    /// the channels' RCID page, which changes a channel's RCID at once
    /// </summary>
    public partial class FormOptions
    {
        public UCPlayerLabelsColors ucPlayerLabelsColors;

        partial void AddPages()
        {
            this.ucPlayerLabelsColors = new UCPlayerLabelsColors();
            AddPage("Player labels", this.ucPlayerLabelsColors);
            AddPage("Channels RCID", new UCRCIDReset());
            AddLdapPage();
        }
    }
}
