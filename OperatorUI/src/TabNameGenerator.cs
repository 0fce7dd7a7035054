/*
 * Generates a name for a new calls tab by finding a number that no existing operator tab name
 * already uses. The static constructor builds a regex for the digits after the localized tab-name
 * prefix, and a pool of candidate numbers from 1 to MaxCallPages + 1. GenerateTabName removes
 * every number it finds in the stored tabs and formats the preset with the first number left.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using OperatorUI.Properties;

namespace OperatorUI
{
    internal static class TabNameGenerator
    {
        #region Fields

        private static int[] m_indexes = null;

        private static string m_defListNamePattern;
        private static Regex m_regEx;

        #endregion

        #region Constructor

        static TabNameGenerator()
        {
            // The lookbehind keeps the prefix out of the match, so only one or two digits are
            // captured; a name ending in "123" after the prefix yields 12.
            m_defListNamePattern = @"(?<=" + Localization.txt_callsTabNamePrefixNoFormat + @")\d{1,2}";
            m_regEx = new Regex(m_defListNamePattern);
            
            // One slot more than MaxCallPages; with MaxCallPages = 3 the pool is {1, 2, 3, 4}.
            m_indexes = new int[Settings.Default.MaxCallPages + 1];

            for (int i = 0; i < m_indexes.Length; i++)
            {
                m_indexes[i] = i + 1;
            }

            TabNamePreset = Localization.txt_callsTabNamePreset;
            // Starts at the number of stored operator tabs.
            TabIndex = (uint)UserProfile.UserProfileConfig.Instance.OperatorTabs.Count;
        }

        #endregion

        #region Properties

        public static uint TabIndex { get; set; }
        public static string TabNamePreset { get; set; }

        #endregion

        #region Methods

        public static string GenerateTabName()
        {
            var freeNumbers = new HashSet<int>(m_indexes);

            foreach (var tab in UserProfile.UserProfileConfig.Instance.OperatorTabs)
            {
                var match = m_regEx.Match(tab.TabName);

                if (match.Success)
                {
                    int takenNumber;
                    if (int.TryParse(match.Value, out takenNumber))
                    {
                        // Numbers outside the pool, such as 5 when the pool is {1..4}, are not in
                        // the set, so Remove does nothing.
                        freeNumbers.Remove(takenNumber);
                    }
                }
            }

            // Takes the first number in HashSet enumeration order; if every number is taken the
            // set is empty and First throws InvalidOperationException.
            return string.Format(Localization.txt_callsTabNamePreset, freeNumbers.First());
        }

        #endregion

        public static object List { get; set; }
    }
}
