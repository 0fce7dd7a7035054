/*
 * Builds two Infragistics grid row appearances from one back colour and one text colour. The
 * regular appearance uses the given back colour for fill, gradient end and border. The alternate
 * appearance uses the same roles with a slightly darker copy of that colour, and keeps the same
 * text colour.
 */
using System;
using System.Linq;

namespace PlayerGUI
{
    public class GridRowStyle
    {
        /// <summary>
        /// Amount taken off each red, green and blue channel for alternate rows, so a channel of
        /// 200 becomes 194.
        /// </summary>
        const int ColorOffset = 6;

        public Infragistics.Win.Appearance Regular { get; private set; }
        public Infragistics.Win.Appearance Alternate { get; private set; }

        public GridRowStyle(System.Drawing.Color _backColor, System.Drawing.Color _foreColor)
        {
            Infragistics.Win.Appearance _regular = new Infragistics.Win.Appearance
                                                  {
                                                      BackColor = _backColor, 
                                                      BackColor2 = _backColor,
                                                      BorderColor = _backColor,
                                                      ForeColor = _foreColor
                                                 };
            // The three-argument FromArgb makes an opaque colour, so any transparency in the given
            // back colour is lost for alternate rows.
            System.Drawing.Color _darkerColor = System.Drawing.Color.FromArgb(ReduceColorPart(_backColor.R),
                                                                              ReduceColorPart(_backColor.G),
                                                                              ReduceColorPart(_backColor.B));
            Infragistics.Win.Appearance _alternate = new Infragistics.Win.Appearance
                                                    {
                                                        BackColor = _darkerColor,
                                                        BackColor2 = _darkerColor,
                                                        BorderColor = _darkerColor,
                                                        ForeColor = _foreColor
                                                    };
            Regular = _regular;
            Alternate = _alternate;
        }

        private int ReduceColorPart(int _part)
        {
            // Clamps at zero so a channel below the offset, such as 4, becomes 0 rather than a
            // negative value, which FromArgb would reject with an ArgumentException.
            return Math.Max(0, _part - ColorOffset);
        }
    }
}
