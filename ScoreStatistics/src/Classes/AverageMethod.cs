/*
 * Pairs an averaging mode with its display name. The parameterless constructor starts the mode at
 * AverageType.None and leaves the name null; the other constructor sets both values.
 */
using System;
using System.Windows.Forms;

namespace ScoreStatistics.Classes
{
    /// <summary>
    /// Способ усреднения и его название
    /// </summary>
    public class AverageMethod
    {
        private AverageType m_AverageType;
        private String m_Name;

        public AverageMethod()
        {
            m_AverageType = AverageType.None;
        }

        public AverageMethod(AverageType _AverageType, String _AverageName)
        {
            m_Name = _AverageName;
            m_AverageType = _AverageType;
        }

        /// <summary>
        /// Browsable(false) hides the mode from property grids and designers, so Name is the only
        /// property shown there.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public AverageType AverageType
        {
            get { return m_AverageType; }
            set { m_AverageType = value; }
        }

        public String Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
    }
}
