/*
 * Event data for a click on a chart element: the number of the clicked paint element and, if
 * given, the control that raised the click.
 */
using System;
using System.Windows.Forms;

namespace ScoreStatistics.Classes
{

    /// <summary>
    /// Класс аргументов события PaintElementClicked
    /// </summary>
    /// 
    public class PaintElementClickedEventArgs : EventArgs
    {
        private int m_PaintElementNumber;
        private Control m_Control;
        public PaintElementClickedEventArgs()
        {
        }

        public PaintElementClickedEventArgs(int _PaintElementNumber)
            : this()
        {
            m_PaintElementNumber = _PaintElementNumber;
        }
       
        /// <summary>
        /// Chains to the single-argument constructor, which sets the number before the control is
        /// stored. When this overload is not used, Control stays null.
        /// </summary>
        public PaintElementClickedEventArgs(int _PaintElementNumber, Control _Control)
            : this(_PaintElementNumber)
        {
            m_Control = _Control;
        }

        public int PaintElementNumber
        {
            get { return m_PaintElementNumber; }
            set { m_PaintElementNumber = value; }
        }

        public Control Control
        {
            get { return m_Control; }
            set { m_Control = value; }
        }

    }
}
