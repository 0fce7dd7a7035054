/*
 * Shows a list of colour-and-hatch entries in a grid, painting each row with its own entry's
 * colour and hatch pattern. On load the control fills a binding list with three entries and binds
 * it to the grid. The grid then raises InitializeRow for each row, and the row's bound object
 * supplies its appearance. Two lists are kept, but only the pie list is filled and bound here.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using NetUtils;

namespace ScoreStatistics.Controls
{
    public partial class ChartColorSchemeSelector : UserControl
    {
        BindingList<ColorSchemeElement> m_PieColors = new BindingList<ColorSchemeElement>();
        BindingList<ColorSchemeElement> m_ColumnColors = new BindingList<ColorSchemeElement>();


        public ChartColorSchemeSelector()
        {
            InitializeComponent();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {

        }

        private void ultraTabStripControl1_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            
        }

        private void ChartColorSchemeSelector_Load(object sender, EventArgs e)
        {
            m_PieColors.Add(new ColorSchemeElement(Color.Red, BackHatchStyle.Vertical));
            m_PieColors.Add(new ColorSchemeElement(Color.Green, BackHatchStyle.Wave));
            m_PieColors.Add(new ColorSchemeElement(Color.Blue, BackHatchStyle.Wave));


            // Because the source is a BindingList, later Add or Remove calls on it show up as row
            // changes in the grid.
            ultraGridColors.DataSource = m_PieColors;
        }

        private void ultraGridColors_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            UltraGridRow row = e.Row;

            if (e.Row != null && row.ListObject !=null)
            {
                // ListObject is the bound ColorSchemeElement, so this cast throws if the grid is
                // bound to a list of any other type.
                ColorSchemeElement element = (ColorSchemeElement)row.ListObject;

                row.Appearance.BackColor2 = element.Color;
                row.Appearance.BackColor = Color.Black;
                // The hatch is drawn from the two colours set just above: black and the element's
                // colour.
                row.Appearance.BackHatchStyle = element.HatchStyle;
            }
        }
    }

    [Serializable]
    public class ColorSchemeElement
    {
        Color m_Color;
        BackHatchStyle m_HatchStyle;


        public ColorSchemeElement()
        {
            m_Color = Color.White;
            m_HatchStyle = BackHatchStyle.None;
        }

        /// <summary>
        /// Chains to the parameterless constructor, then overwrites both of its defaults.
        /// </summary>
        public ColorSchemeElement(Color _Color, BackHatchStyle _HatchStyle) : this()
        {
            m_Color = _Color;
            m_HatchStyle = _HatchStyle;
        }

        /// <summary>
        /// Browsable(false) hides Color from property-descriptor consumers such as the bound grid,
        /// so no Color column is shown. The colour appears only through the row appearance.
        /// </summary>
        [Browsable(false)]
        public Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
        
        public BackHatchStyle HatchStyle
        {
            get { return m_HatchStyle; }
            set { m_HatchStyle = value; }
        }

        public string Dummy
        {
            get { return ""; }
        }
    }
}
