/*
 * Holds five shared appearance objects, which the static constructor colours once, and hands them
 * to grids and rows. Every grid styled here gets the same silver background, light grey row
 * borders and navy selected rows with white text.
 */
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using System.Drawing;
namespace OperatorUI
{
    public class MyAppearance
    {
        private static Appearance appearance1 = new Appearance();
        private static Appearance appearance2 = new Appearance();
        private static Appearance appearance3 = new Appearance();
        private static Appearance appearance4 = new Appearance();        
        private static Appearance appearance5 = new Appearance();

        static MyAppearance()
        {
            appearance1.BackColor = System.Drawing.Color.Silver;
            appearance2.BackColor = System.Drawing.Color.Transparent;

            appearance3.BorderColor = System.Drawing.Color.LightGray;

            appearance4.BackColor = System.Drawing.Color.Navy;
            appearance4.ForeColor = System.Drawing.Color.White;            

           appearance5.BackColor = System.Drawing.Color.White;
            appearance5.ForeColor = System.Drawing.Color.Black;
        }

        public static void SetAppearance(UltraGrid grid)
        {
            grid.DisplayLayout.Appearance = appearance1;
            grid.DisplayLayout.Override.CardAreaAppearance = appearance2;
            grid.DisplayLayout.Override.RowAppearance = appearance3;
            grid.DisplayLayout.Override.SelectedRowAppearance = appearance4;

        }

        /// <summary>
        /// Gives a single row a white background with black text, which the grid-level settings
        /// above do not set.
        /// </summary>
        public static void SetAppearance(UltraGridRow Row)
        {
            Row.Appearance = appearance5;
        }
    }
}
