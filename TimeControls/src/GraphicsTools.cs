/*
 * Extension helpers for System.Drawing: a RectangleF overload of DrawRectangle, a string
 * measurement based on character ranges, and scoped clipping. Clip returns a ClipRegion that sets
 * the clip as soon as it is created and calls ResetClip on Dispose, so it is meant for a using
 * block; after the block the Graphics has no clip at all.
 */
using System;
using System.Drawing;
using System.Drawing.Text;

namespace TimeControls
{
    public static class GraphicsTools
    {
        public static void DrawRectangle( this Graphics g, Pen pen, RectangleF rectangle )
        {
            g.DrawRectangle( pen, rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height );
        }

        public static RectangleF MeasureString( String _string, Graphics _g, Font _font )
        {
            // GenericTypographic leaves out the extra padding of the default format, so the bounds
            // fit the glyphs more tightly.
            StringFormat format = new StringFormat( StringFormat.GenericTypographic );
            // Text is laid out in a box 10000 wide and 30 high, so parts past these sizes may not
            // be measured.
            Rectangle rect = new Rectangle( new Point( 0, 0 ), new Size( 10000, 30 ) );
            format.SetMeasurableCharacterRanges( new CharacterRange[] { new CharacterRange( 0, _string.Length ) } );
            Region[] regions = _g.MeasureCharacterRanges( _string, _font, rect, format );

            // Empty is returned if the measurement yields no region.
            RectangleF measure = RectangleF.Empty;

            if ( regions.Length > 0 )
                measure = regions[0].GetBounds( _g );
            return measure;
        }

        public static IDisposable Clip( this Graphics _g, Rectangle _rect )
        {
            return new ClipRegion( _g, _rect );
        }

        public static IDisposable Clip( this Graphics _g, RectangleF _rect )
        {
            return new ClipRegion( _g, _rect );
        }
    }
    public class ClipRegion : IDisposable
    {
        public Graphics Graphics
        {
            get;
            private set;
        }

        public ClipRegion( Graphics _g, Rectangle _rect ) : this( _g )
        {
            Graphics.SetClip( _rect );
        }

        public ClipRegion( Graphics _g, RectangleF _rect ) : this( _g )
        {
            Graphics.SetClip( _rect );
        }

        /// <summary>
        /// Both public constructors run this null check first, so SetClip is never called on a null
        /// Graphics.
        /// </summary>
        private ClipRegion( Graphics _g )
        {
            if ( _g != null )
                Graphics = _g;
            else
                throw new ArgumentNullException( "_g" );
        }

        public void Dispose()
        {
            Graphics.ResetClip();
        }
    }
}
