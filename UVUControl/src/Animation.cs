/*
 * Time-driven overlay animations drawn inside a rectangle supplied by the caller. The abstract
 * base keeps a nesting count so paired Begin/End calls can overlap. The first Begin runs the
 * subclass's OnBegin, the last End runs OnEnd and hides the animation, and Draw forwards to OnDraw
 * only while it is visible. Each subclass reads a TimeInterval inside OnDraw to pick its frame, so
 * the picture advances only as often as the owner calls Draw. AnimPause and AnimPlay grow and
 * fade, then call End themselves once faded; AnimCheckedButton is visible from construction and
 * plays a shrink each time Checked is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using RALMEFEN.Utils;

namespace UVUControl
{
    abstract class Animation
    {
        /// <summary>
        /// Shared by the subclasses: the starting alpha for fills, and the long and short side
        /// lengths of the bar shapes.
        /// </summary>
        public static readonly int mBaseAlpha = 220;
        public static readonly int mBaseLogSize = 30;
        public static readonly int mBaseShortSize = 10;

        /// <summary>
        /// Written by Begin/End and read by Draw; volatile so that a write made on one thread is
        /// seen by reads on another.
        /// </summary>
        protected volatile bool mVidible = false;
        protected volatile int mBegCntr = 0;

        public bool Enabled { get { return mVidible; } }

        public Animation()
        { }

        /// <summary>
        /// Only the first Begin of a nested run calls OnBegin. Example: Begin, Begin, End leaves
        /// the counter at 1 and the animation still visible; only a second End hides it.
        /// </summary>
        public void Begin()
        {
            if (mBegCntr == 0) OnBegin();
            mBegCntr++;
            mVidible = true;
        }

        public void End()
        {
            mBegCntr--;
            // An unmatched End can drive the counter to zero or below; resetting it to 0 makes the
            // next Begin count as the first again.
            if (mBegCntr <= 0)
            {
                OnEnd();
                mVidible = false;
                mBegCntr = 0;
            }
        }

        public void Draw(Graphics g, Rectangle rc)
        {
            if (mVidible)
                OnDraw(g, rc);
        }

        public abstract void OnBegin();
        public abstract void OnDraw(Graphics g, Rectangle rc);
        public abstract void OnEnd();
    }

    class AnimLoading : Animation
    {
        /// <summary>
        /// Index of the filled bar; it is taken modulo the bar count, so it only ever grows.
        /// </summary>
        int fillrc_active = 0;
        TimeInterval mTimer = new TimeInterval(TimeSpan.FromMilliseconds(150));

        SolidBrush mFilledBrush = new SolidBrush(Color.FromArgb(Animation.mBaseAlpha, Color.DeepSkyBlue));

        public AnimLoading()
            : base()
        { }

        public override void OnBegin()
        {
            mTimer.Update();
        }

        public override void OnDraw(Graphics g, Rectangle rc)
        {
            var pt = new Point(rc.X + rc.Width / 2, rc.Y + rc.Height / 2);
            var sz = new Size(mBaseLogSize, mBaseShortSize);
            var list = new List<Rectangle>();
            // Three 30x10 bars with 15-pixel gaps and the middle one centred: for a centre X of
            // 100 they span 40-70, 85-115 and 130-160.
            list.Add(new Rectangle(new Point(pt.X - 2 * sz.Width, pt.Y - sz.Height / 2), sz));
            list.Add(new Rectangle(new Point(pt.X - sz.Width / 2, pt.Y - sz.Height / 2), sz));
            list.Add(new Rectangle(new Point(pt.X + sz.Width, pt.Y - sz.Height / 2), sz));

            // One bar is filled per frame, and the fill moves right one bar each time the timer
            // reports elapsed, wrapping after the third; outlines are drawn on all three bars.
            g.FillRectangle(mFilledBrush, list[this.fillrc_active % list.Count]);
            if (mTimer.IsElapsed) fillrc_active++;

            using (Pen pen = new Pen(Color.FromArgb(196, Color.DeepSkyBlue)))
            {
                g.DrawRectangles(pen, list.ToArray());
            }
        }

        public override void OnEnd()
        { }
    }

    class AnimPause : Animation
    {
        TimeInterval mTimer = new TimeInterval(TimeSpan.FromMilliseconds(40));

        double mMultiplier = 1.0;
        int mAplha = mBaseAlpha;

        public AnimPause()
            : base()
        { }

        public override void OnBegin()
        {
            mMultiplier = 1.0f;
            mAplha = mBaseAlpha;
            mTimer.Update();
        }

        public override void OnDraw(Graphics g, Rectangle rc)
        {
            // Progress s grows with the timer's Elapsed value. At 200, s is 0.5, giving alpha
            // 220-110=110 and multiplier 1.0, so the bars are their base 10x30. At 0 the bars have
            // zero size, and at 400 alpha reaches 0 and they are 20x60.
            var s = ((double)this.mTimer.Elapsed) / 400;
            mAplha = mBaseAlpha - (int)Math.Round(mBaseAlpha * s);
            mMultiplier = 2.0 * s;

            var pt = new Point(rc.X + rc.Width / 2, rc.Y + rc.Height / 2);
            var sz = new Size((int)Math.Round(mBaseShortSize * mMultiplier), (int)Math.Round(mBaseLogSize * mMultiplier));
            var list = new List<Rectangle>();
            // Two vertical bars placed on either side of the centre, separated by one bar width.
            list.Add(new Rectangle(new Point(pt.X - sz.Width - sz.Width / 2, pt.Y - sz.Height / 2), sz));
            list.Add(new Rectangle(new Point(pt.X + sz.Width / 2, pt.Y - sz.Height / 2), sz));

            // Once fully faded the animation ends itself; this frame is still drawn, and clamping
            // alpha to 0 keeps Color.FromArgb within its valid range.
            if (mAplha <= 0)
            {
                mAplha = 0;
                End();
            }

            using (SolidBrush brush = new SolidBrush(Color.FromArgb(mAplha, Color.DeepSkyBlue)))
            {
                g.FillRectangles(brush, list.ToArray());
            }
            using (Pen pen = new Pen(Color.FromArgb(mAplha, Color.White)))
            {
                g.DrawRectangles(pen, list.ToArray());
            }
        }

        public override void OnEnd()
        { }
    }

    class AnimPlay : Animation
    {
        TimeInterval mTimer = new TimeInterval(TimeSpan.FromMilliseconds(40));

        double mMultiplier = 1.0;
        int mAplha = mBaseAlpha;

        public AnimPlay()
            : base()
        { }

        public override void OnBegin()
        {
            mMultiplier = 1.0f;
            mAplha = mBaseAlpha;
            mTimer.Update();
        }

        public override void OnDraw(Graphics g, Rectangle rc)
        {
            // Same timing as AnimPause: progress s sets a fading alpha and a growing scale.
            var s = ((double)this.mTimer.Elapsed) / 400;
            mAplha = mBaseAlpha - (int)Math.Round(mBaseAlpha * s);
            mMultiplier = 2.0 * s;

            var pt = new Point(rc.X + rc.Width / 2, rc.Y + rc.Height / 2);
            var sz = new Size((int)Math.Round(mBaseLogSize * mMultiplier), (int)Math.Round(mBaseLogSize * mMultiplier));
            var list = new List<Point>();
            // A right-pointing triangle in a square whose side is 30 times the multiplier. At
            // multiplier 1, the two left vertices sit 15 pixels left of centre and 15 above and
            // below it, and the tip sits 15 right of centre at centre height.
            list.Add(new Point(pt.X - sz.Width / 2, pt.Y - sz.Height / 2));
            list.Add(new Point(pt.X + sz.Width / 2, pt.Y));
            list.Add(new Point(pt.X - sz.Width / 2, pt.Y + sz.Height / 2));

            // As in AnimPause, ending here and clamping alpha keeps the last frame drawable.
            if (mAplha <= 0)
            {
                mAplha = 0;
                End();
            }

            using (SolidBrush brush = new SolidBrush(Color.FromArgb(mAplha, Color.DeepSkyBlue)))
            {
                g.FillPolygon(brush, list.ToArray());
            }
            using (Pen pen = new Pen(Color.FromArgb(mAplha, Color.White)))
            {
                g.DrawPolygon(pen, list.ToArray());
            }
        }

        public override void OnEnd()
        { }
    }

    /// <summary>
    /// Draws one of two same-size images in the top-right corner of the client, inset by an offset,
    /// and briefly shrinks it each time Checked is set.
    /// </summary>
    class AnimCheckedButton : Animation
    {
        public bool Checked
        {
            get { return mChecked; }
            // Setting Checked, even to its current value, restarts the press animation; OnDraw
            // shows the previous image until that animation ends.
            set
            {
                mChecked = value;
                mTimer.Update();
                mMultiplier = 1.0;
                mAnimate = true;
            }
        }
        private bool mAnimate = false;
        private bool mChecked = false;

        private TimeInterval mTimer = new TimeInterval(TimeSpan.FromMilliseconds(100));

        double mMultiplier = 1.0;
        int mAplha = mBaseAlpha;
        Bitmap mImageCheck;
        Bitmap mImageUncheck;
        Size mImageSize;
        Size mOffset = new Size(5, 5);

        /// <summary>
        /// Hit test on the unscaled button rectangle, with the right and bottom edges counted as
        /// inside; it is always false while hidden.
        /// </summary>
        public bool PointInBox(Rectangle rc, Point target)
        {
            if (!mVidible)
                return false;

            var btnrc = getButtonRect(rc);

            if (target.X >= btnrc.X && target.Y >= btnrc.Y
                && target.X <= btnrc.X + btnrc.Width && target.Y <= btnrc.Y + btnrc.Height)
                return true;

            return false;
        }

        public AnimCheckedButton(Size off, System.Drawing.Bitmap check, System.Drawing.Bitmap unckeck)
            : base()
        {
            // Going through the setter initialises the timer state; mAnimate is then cleared so no
            // press animation plays on the first draw.
            this.Checked = false;
            mAnimate = false;
            mOffset = off;
            // Visible without any Begin call, so Draw renders it from construction.
            mVidible = true;
            {
                Bitmap tmp_img = check;
                // Both images are converted to 32bpp ARGB; they must be the same size or
                // construction fails.
                mImageCheck = tmp_img.Clone(new Rectangle(new Point(0, 0), tmp_img.Size), PixelFormat.Format32bppArgb); ;
                mImageSize = tmp_img.Size;
            }
            {
                Bitmap tmp_img = unckeck;
                mImageUncheck = tmp_img.Clone(new Rectangle(new Point(0, 0), tmp_img.Size), PixelFormat.Format32bppArgb); ;
                // Compared against the first image's size, which getButtonRect uses for both
                // images.
                if (mImageSize != tmp_img.Size)
                    throw new ApplicationException("AnimCheckedButton ctor Error: Invalid pair images");
            }
            mMultiplier = 1.0f;
            mAplha = mBaseAlpha;
        }

        public override void OnBegin()
        { }

        private Rectangle getButtonRect(Rectangle client)
        {
            // Right-aligned: the image's right edge sits mOffset.Width from the client's right
            // edge, and its top sits mOffset.Height below the client's top.
            var pt = new Point(client.X + (client.Width - this.mImageSize.Width - mOffset.Width), client.Y + mOffset.Height);
            return new Rectangle(pt, this.mImageSize);
        }

        public override void OnDraw(Graphics g, Rectangle rc)
        {
            Rectangle btnrc = getButtonRect(rc);
            // The scale falls linearly from 1.0 by 0.3 per 100 of Elapsed; at Elapsed 50 it is
            // 0.85.
            if (mAnimate)
                mMultiplier = 1.0 - 0.30 * ((double)this.mTimer.Elapsed) / 100;

            // The press ends when the scale reaches 0.7 or the timer elapses, whichever comes
            // first, and the image returns to full size.
            if (mMultiplier <= 0.7 || mTimer.IsElapsed)
            {
                mMultiplier = 1.0;
                mAnimate = false;
            }

            if (mMultiplier < 1.0)
            {
                Size sz;
                {
                    var _sz = btnrc.Size;
                    sz = new Size((int)Math.Round(_sz.Width * mMultiplier), (int)Math.Round(btnrc.Size.Height * mMultiplier));
                }
                // The shrunk image stays centred in the button rectangle: a 20x20 image at 0.85
                // becomes 17x17, offset by (20-17)/2 = 1 pixel.
                btnrc = new Rectangle(new Point(btnrc.X + (btnrc.Size.Width - sz.Width) / 2, btnrc.Y + (btnrc.Size.Height - sz.Height) / 2), sz);
            }

            // While animating, the image for the previous state is shown, because the setter has
            // already flipped mChecked.
            if ((mAnimate) ? !(mChecked) : mChecked)
            {
                g.DrawImage(mImageCheck, btnrc);
            }
            else
            {
                g.DrawImage(this.mImageUncheck, btnrc);
            }
        }

        public override void OnEnd()
        {
        }
    }

    /// <summary>
    /// Draws a fixed image at its natural size, centred in the client, while visible.
    /// </summary>
    class AnimStaticImage : Animation
    {
        static readonly int mInterval = 1000;

        private TimeInterval mTimer = new TimeInterval(TimeSpan.FromMilliseconds(mInterval));
        double mMultiplier = 1.0;
        double mIncer = 0.05;
        Bitmap mImage;
        Size mImageSize;

        public AnimStaticImage(System.Drawing.Bitmap image)
            : base()
        {
            mMultiplier = 1.0;
            mIncer = 0.30;
            mImageSize = image.Size;
            mImage = image.Clone(new Rectangle(new Point(0, 0), image.Size), PixelFormat.Format32bppArgb); ;
        }

        public override void OnBegin()
        {
            mTimer.Update();
            mMultiplier = 1.0;
            mIncer = 0.05;
        }

        private Rectangle getImageRect(Rectangle client)
        {
            // Centred by halving each size with integer division: a 20x10 image in a 100x50 client
            // at the origin lands at (40, 20).
            var pt = new Point(client.X + (client.Width / 2 - this.mImageSize.Width / 2),
                client.Y + (client.Height / 2 - this.mImageSize.Height / 2));
            return new Rectangle(pt, this.mImageSize);
        }

        public override void OnDraw(Graphics g, Rectangle rc)
        {
            Rectangle btnrc = getImageRect(rc);

            g.DrawImage(mImage, btnrc);
            if (mTimer.IsElapsed)
            { }
        }

        public override void OnEnd()
        {
            mMultiplier = 1.0;
        }
    }
}
