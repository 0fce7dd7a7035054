/*
 * Applies a fixed colour scheme to an Infragistics grid: a silver layout background, a transparent
 * card area, light gray row borders and white text on navy for selected rows.
 */
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using System.Drawing;


namespace GatewayGUI
{
    public class MyAppearance
    {
        public static void SetAppearance(UltraGrid grid)
        {
            // Each call builds new Appearance objects, so grids styled by separate calls never
            // share appearance instances.
            Appearance RootAppearance = new Appearance(); 
            RootAppearance.BackColor = Color.Silver;
            grid.DisplayLayout.Appearance = RootAppearance;

            Appearance BodyAppearance = new Appearance(); 
            BodyAppearance.BackColor = Color.Transparent; 
            grid.DisplayLayout.Override.CardAreaAppearance = BodyAppearance;

            Appearance rowAppearance = new Appearance();
            rowAppearance.BorderColor = Color.LightGray;
            grid.DisplayLayout.Override.RowAppearance = rowAppearance;

            Appearance selectedRowAppearance = new Appearance();
            selectedRowAppearance.BackColor = Color.Navy;
            selectedRowAppearance.ForeColor = Color.White;
            grid.DisplayLayout.Override.SelectedRowAppearance = selectedRowAppearance;
        }

    }
}
