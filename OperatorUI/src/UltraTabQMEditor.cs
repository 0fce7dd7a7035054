using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using QMControlLib;
using QMControlsWindowsFormsAdapter.Helpers;

namespace OperatorUI
{
    /// <summary>
    /// Tab hosting the QM template editor (tool ShowQMTemplates), filling the whole tab page.
    /// </summary>
    internal class UltraTabQMEditor : UltraTab
    {
        private readonly QMTemplatesEditor m_editor;

        public UltraTabQMEditor()
        {
            TabPage = new UltraTabPageControl();
            m_editor = new QMTemplatesEditor
                       {
                           Dock = DockStyle.Fill
                       };
            Key = "QMEditor";
            Text = Localization.UltraTabQMEditor_txt_tabName;
            TabPage.Controls.Add(m_editor);
        }

        public sealed override string Key
        {
            get { return base.Key; }
            set { base.Key = value; }
        }

        public QMTemplatesEditor Editor
        {
            get { return m_editor; }
        }

        /// <summary>
        /// What the signed-in user may do with the templates
        /// </summary>
        public QMRights UserRights
        {
            get { return m_editor.UserRights; }
            set { m_editor.UserRights = value; }
        }

        /// <summary>
        /// The signed-in user the editor works for
        /// </summary>
        public string UserName
        {
            get { return m_editor.UserName; }
            set { m_editor.UserName = value; }
        }

        /// <summary>
        /// Reloads the templates
        /// </summary>
        public void Refresh()
        {
            m_editor.Reload();
        }
    }
}
