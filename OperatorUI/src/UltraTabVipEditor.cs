using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using VIPCommon;

namespace OperatorUI
{
    /// <summary>
    /// Tab hosting the VIP list editor (VIPCommon), filling the whole tab page.
    /// </summary>
    public class UltraTabVipEditor : UltraTab
    {
        private readonly UCVIPEditor m_editor;

        public UltraTabVipEditor()
        {
            TabPage = new UltraTabPageControl();
            m_editor = new UCVIPEditor
                       {
                           Dock = DockStyle.Fill
                       };
            Key = "VIPEditor";
            Text = Localization.UltraTabVipEditor;
            TabPage.Controls.Add(m_editor);
        }

        public sealed override string Key
        {
            get { return base.Key; }
            set { base.Key = value; }
        }

        public UCVIPEditor Editor
        {
            get { return m_editor; }
        }

        /// <summary>
        /// Reloads the VIP list; the editor first offers to save the entry being edited.
        /// </summary>
        public void Refresh()
        {
            m_editor.Reinitialize();
        }
    }
}
