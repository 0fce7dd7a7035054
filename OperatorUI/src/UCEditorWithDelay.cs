using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;

namespace OperatorUI
{
    public class UCEditorWithDelay : UltraTextEditor
    {
        private IContainer components;
        private System.Windows.Forms.Timer tmrDelay;

        private int textDataChangedDelay = 3000;

        /// <summary>
        /// Событие происходит через установленный промежуток времени после изменения текста в контроле
        /// </summary>
        public event EventHandler TextDataChanged;

        /// <summary>
        /// Задержка изменений (в миллисекундах), после которой будет сгенерировано событие TextDataChanged
        /// </summary>
        [DefaultValue(3000), Category("Cases")]
        [SettingsBindable(true)]
        [Description("Установить/получить значение задержки, после которого происходит событие TextDataChanged")]
        public int TextDataChangedDelay
        {
            get { return textDataChangedDelay; }
            set
            {
                textDataChangedDelay = value;
                // The Windows Forms Timer rejects values below 1, so a zero or negative delay
                // throws here.
                tmrDelay.Interval = textDataChangedDelay;
            }
        }

        /// <summary>
        /// Вызывает событие изменения текста, если они таки изменились
        /// </summary>
        private void FireTextDataChanged()
        {
            // Raised with null EventArgs, so handlers must not read e.
            if (TextDataChanged != null)
                TextDataChanged(this, null);
        }

        public UCEditorWithDelay()
        {
            InitializeComponent();
            ValueChanged += new EventHandler(UCEditorWithDelay_ValueChanged);
            LostFocus += new EventHandler(UCEditorWithDelay_LostFocus);
            // Replaces the 1000 ms set in InitializeComponent, so the delay starts at 3000 ms.
            tmrDelay.Interval = textDataChangedDelay;
        }

        /// <summary>
        /// Если контрол потерял фокус, то вишенкой на тортик будет сгенерированно событие TextDataChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UCEditorWithDelay_LostFocus(object sender, EventArgs e)
        {
            // Stopping first keeps a pending tick from raising the event a second time. The event
            // fires on every focus loss, even with no edit.
            tmrDelay.Stop();
            FireTextDataChanged();
        }

        /// <summary>
        /// Просто при любых изменениях рестартим таймер.
        /// Если таймер дойдет до конца, то мы не дождавшись следующего обновления тексут спустимся на этаж и 
        /// скажем всем, мол, "Смотрите он сменил текст! Правда молодец?"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UCEditorWithDelay_ValueChanged(object sender, EventArgs e)
        {
            // Each edit restarts the countdown: with a 3000 ms delay, edits 1 s apart give one
            // event, 3 s after the last edit.
            tmrDelay.Stop();
            tmrDelay.Start();
        }

        /// <summary>
        /// По истечении промежутка времени просто проворачиваем ситуацию с пересылкой события об изменении текста
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tmrDelay_Tick(object sender, EventArgs e)
        {
            // Stopping makes the timer one-shot; otherwise the event would repeat every interval.
            tmrDelay.Stop();
            FireTextDataChanged();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            tmrDelay = new System.Windows.Forms.Timer(components);
            ((ISupportInitialize)this).BeginInit();
            SuspendLayout();
            tmrDelay.Interval = 1000;
            tmrDelay.Tick += new EventHandler(tmrDelay_Tick);
            ((ISupportInitialize)this).EndInit();
            ResumeLayout(false);
        }
    }
}
