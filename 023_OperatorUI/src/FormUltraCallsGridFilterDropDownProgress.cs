using System;
using System.Windows.Forms;
using NetUIResources;

namespace OperatorUI
{
    /// <summary>
    /// Окно "идет подготовка списка значений", пока таблица вызовов с большим числом строк собирает значения
    /// выпадающего фильтра колонки
    /// </summary>
    public class FormUltraCallsGridFilterDropDownProgress : Form
    {
        public FormUltraCallsGridFilterDropDownProgress()
        {
            Text = ResStringLoader.LoadString("FormUltraCallsGridFilterDropDownProgress");
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ControlBox = false;
            ClientSize = new System.Drawing.Size(300, 60);
            Controls.Add(new ProgressBar { Dock = DockStyle.Fill, Style = ProgressBarStyle.Marquee });
        }
    }
}
