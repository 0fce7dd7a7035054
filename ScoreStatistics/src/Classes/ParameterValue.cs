/*
 * Holds a name with an integer value as plain read-write properties, which start as null and zero.
 */
using System;

namespace ScoreStatistics.Classes
{
    class ParameterValue
    {
        private string m_Name;
        private Int32 m_Value;

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public Int32 Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        public ParameterValue()
        {
        }
    }
}
