/*
 * Derives two row appearances from one back colour and one fore colour. Regular uses the back
 * colour as is for background, gradient and border. Alternate uses the same colour with each RGB
 * channel lowered by 6 and clamped at 0.
 */
using System;
using System.Linq;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace OperatorUI
{
    public class GridRowStyle
    {
        private const int ColorOffset = 6;

        public Appearance Regular { get; private set; }
        public Appearance Alternate { get; private set; }

        public GridRowStyle(System.Drawing.Color _backColor, System.Drawing.Color _foreColor)
        {
            this.Regular = new Appearance
                           {
                               BackColor = _backColor,
                               BackColor2 = _backColor,
                               BorderColor = _backColor,
                               ForeColor = _foreColor
                           };

            // For example, back colour (255, 250, 3) gives (249, 244, 0). FromArgb with three
            // parts sets alpha to 255, so any transparency of the input is dropped.
            var alternateColor = System.Drawing.Color.FromArgb(ReduceColorPart(_backColor.R), ReduceColorPart(_backColor.G), ReduceColorPart(_backColor.B));
            this.Alternate = new Appearance
                             {
                                 BackColor = alternateColor,
                                 BackColor2 = alternateColor,
                                 BorderColor = alternateColor,
                                 ForeColor = _foreColor
                             };
        }

        private int ReduceColorPart(int _part)
        {
            return Math.Max(0, _part - ColorOffset);
        }
    }
}
