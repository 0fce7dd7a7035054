/*
 * Loads the group array once from the data-access singleton and returns that same cached array on
 * every later call.
 */
using System;
using System.Windows.Forms;
using System.DirectoryServices;

namespace ArGui
{
    public class GroupsPool
    {
        private static Dalc.CTIGroup[] m_groups;
        public static Dalc.CTIGroup[] Get()
        {
            if (m_groups == null)
            {
                try
                {
                    m_groups = Dalc.CTIDALC.Instance.GetGroups();
                }
                catch (Exception)
                {
                    // Rethrowing leaves the field null, so the next call tries the fetch again.
                    throw;
                }
            }
            return m_groups;
        }
    }
}
