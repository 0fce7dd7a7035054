/*
 * Exercises the overlay widgets without a window: each test builds controls, drives them with
 * clicks and mouse moves against a fixed 200×100 client rectangle, then paints them onto a
 * magenta-cleared bitmap and inspects pixels. Panel builds the shared bottom bar with a slider and
 * a check button. The slide-away test depends on wall-clock time through Thread.Sleep.
 */
using System.Drawing;
using System.Threading;
using UVUControl;
using Xunit;

namespace UVUControl.Tests
{
    public class OverlayTests
    {
        private static readonly Rectangle Client = new Rectangle(0, 0, 200, 100);
        /// <summary>
        /// Any pixel not equal to this colour counts as painted by a control.
        /// </summary>
        private static readonly Color Paper = Color.Magenta;

        private static Bitmap Paint(CtrlBase _ctrl)
        {
            var bmp = new Bitmap(Client.Width, Client.Height);
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Paper);
                // The control paints over the cleared bitmap; the caller owns and disposes the
                // returned bitmap.
                _ctrl.OnPaint(g, Client);
            }
            return bmp;
        }

        private static bool IsPaper(Bitmap _bmp, int _x, int _y)
        {
            // Compares ARGB values because Color equality also compares named-ness: GetPixel
            // returns an unnamed colour that never equals Color.Magenta with ==.
            return _bmp.GetPixel(_x, _y).ToArgb() == Paper.ToArgb();
        }

        /// <summary>
        /// A bottom panel over the whole width with a slider at the left and a check button at the right.
        /// </summary>
        private static CtrlPanel Panel(out CtrlSlider _slider, out CtrlButtonChecked _button)
        {
            // Anchored at the bottom with height 40, the panel occupies rows 60 to 100 of the
            // client.
            var panel = new CtrlPanel(new Point(0, 0), new Size(0, 40), CtrlAnchor.Button | CtrlAnchor.Left, null);
            // Absolute position is x 10 to 110, y 70 to 90, so a click at x 35 lies 25 of 100 px
            // in, giving the 25.0 asserted below.
            _slider = new CtrlSlider(new Point(10, 10), new Size(100, 20), CtrlAnchor.Top | CtrlAnchor.Left);
            // Right-anchored at offset 10, it spans x 170 to 190, so the click at x 180 lands on
            // it.
            _button = new CtrlButtonChecked(new Point(10, 10), new Size(20, 20), CtrlAnchor.Top | CtrlAnchor.Right);
            panel.AddChild(_slider);
            panel.AddChild(_button);
            return panel;
        }

        // Job: the overlay widgets of the video window: a click goes to the widget under it, the
        // slider takes its value from the click and paints its fill, the button toggles.
        [Fact]
        public void Overlay_ClickSetsSliderAndTogglesButton()
        {
            CtrlSlider slider;
            CtrlButtonChecked button;
            var panel = Panel(out slider, out button);
            // The sentinels -1 and null show whether each callback ran at all.
            double changed = -1;
            bool? checkedValue = null;
            slider.OnChangeValue = v => changed = v;
            button.OnCheckedChanged = c => checkedValue = c;

            Assert.True(panel.OnClick(new Point(35, 80), Client));
            Assert.True(panel.OnClick(new Point(180, 80), Client));

            Assert.Equal(25.0, changed);
            Assert.Equal(25.0, slider.Value);
            Assert.True(button.Checked);
            Assert.Equal(true, checkedValue);

            using (var bmp = Paint(panel))
            {
                // x 20 lies inside the filled span 10 to 35; x 90 lies beyond it.
                Color fill = bmp.GetPixel(20, 80);
                Color rest = bmp.GetPixel(90, 80);
                Assert.True(fill.B > 200 && fill.R < 60, "filled part: " + fill);
                Assert.True(rest.R == rest.B && rest.R > 100, "unfilled part: " + rest);
            }
        }

        [Fact]
        public void Panel_ClickOutside_SlidesAwayAndMouseMoveBringsItBack()
        {
            CtrlSlider slider;
            CtrlButtonChecked button;
            var panel = Panel(out slider, out button);
            // (150, 95) is panel background between the slider and the button.
            panel.OnMouseMove(new Point(150, 95), Client, 0);
            using (var bmp = Paint(panel)) Assert.False(IsPaper(bmp, 150, 95));

            // A click outside the panel (on the video) is not handled by it: the panel slides away.
            Assert.False(panel.OnClick(new Point(100, 30), Client));
            // Gives the timed slide-away time to finish before painting.
            Thread.Sleep(600);

            using (var bmp = Paint(panel)) Assert.True(IsPaper(bmp, 150, 95));
            // A move under 3 px is jitter; a larger one shows the panel again.
            panel.OnMouseMove(new Point(151, 96), Client, 0);
            using (var bmp = Paint(panel)) Assert.True(IsPaper(bmp, 150, 95));
            panel.OnMouseMove(new Point(160, 96), Client, 0);
            using (var bmp = Paint(panel)) Assert.False(IsPaper(bmp, 150, 95));
        }

        [Theory]
        [InlineData(CtrlAnchor.Top | CtrlAnchor.Left, 10, 5, 40, 20)]
        [InlineData(CtrlAnchor.Top | CtrlAnchor.Right, 150, 5, 40, 20)]
        [InlineData(CtrlAnchor.Button | CtrlAnchor.HCenter, 80, 80, 40, 20)]
        [InlineData(CtrlAnchor.VCenter | CtrlAnchor.Left, 10, 40, 40, 20)]
        public void GetRect_PlacesWidgetByAnchor(CtrlAnchor _anchor, int _x, int _y, int _w, int _h)
        {
            // Traces: Top|Right gives x = 200 − 10 − 40 = 150; HCenter gives x = (200 − 40) / 2 =
            // 80; VCenter gives y = (100 − 20) / 2 = 40; Button expects y = 80, so the bottom edge
            // meets the client bottom.
            var ctrl = new CtrlBase(new Point(10, 5), new Size(40, 20), _anchor, null);

            Assert.Equal(new Rectangle(_x, _y, _w, _h), ctrl.getRect(Client));
        }

        [Fact]
        public void Hint_NearTheEdge_StaysInsideTheClient()
        {
            // The control point sits 2 px from the right edge, so an unshifted bubble would be
            // clipped.
            var hint = new CtrlHint(Point.Empty, null) { HintText = "00:01:02\n12", ControlPoint = new Point(198, 60) };

            using (var bmp = Paint(hint))
            {
                int minX = int.MaxValue, maxX = -1, maxY = -1;
                for (int y = 0; y < bmp.Height; y++)
                    for (int x = 0; x < bmp.Width; x++)
                        if (!IsPaper(bmp, x, y))
                        {
                            if (x < minX) minX = x;
                            if (x > maxX) maxX = x;
                            if (y > maxY) maxY = y;
                        }
                Assert.True(maxX >= 0, "no bubble painted");
                // The bubble must be moved left to stay inside the 200 px width.
                Assert.True(maxX <= 197, "right edge " + maxX);
                Assert.True(minX < 190, "left edge " + minX);
                // At most 57 means the bubble is drawn wholly above the control point at y 60.
                Assert.True(maxY <= 57, "bottom " + maxY);
            }
        }
    }
}
