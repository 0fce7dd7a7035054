/*
 * Loads operators once through GetOperators(false) and returns the same cached array to every
 * later caller.
 */
using System;
using System.Windows.Forms;

namespace ArGui
{
    public class OperatorsPool
    {
        private static Dalc.CTIOperator[] m_operators;
        public static Dalc.CTIOperator[] Get()
        {
            if (m_operators == null)
            {
                try
                {
                    m_operators = Dalc.CTIDALC.Instance.GetOperators(false);
                }
                catch (Exception)
                {
                    // A failure rethrows with the field still null, while an empty array, unlike
                    // null, stays cached.
                    throw;
                }
            }
            return m_operators;
        }
    }
}
