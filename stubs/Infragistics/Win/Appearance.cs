// Stand-in for Infragistics.Win.Appearance / AppearanceBase / FontData: appearance values kept and applied to
// the Windows Forms control that shows them (back/fore colour, font, image, text alignment).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public class FontData
    {
        internal event EventHandler Changed;
        string m_Name; float m_Size; DefaultableBoolean m_Bold;
        public string Name { get { return m_Name; } set { m_Name = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public float SizeInPoints { get { return m_Size; } set { m_Size = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public DefaultableBoolean Bold { get { return m_Bold; } set { m_Bold = value; Changed?.Invoke(this, EventArgs.Empty); } }

        /// <summary>The given font with the values set here laid over it.</summary>
        internal Font Apply(Font baseFont)
        {
            if (m_Name == null && m_Size <= 0 && m_Bold == 0) return baseFont;
            FontStyle style = baseFont.Style;
            if (m_Bold != 0) style = m_Bold == DefaultableBoolean.True ? style | FontStyle.Bold : style & ~FontStyle.Bold;
            return new Font(m_Name ?? baseFont.FontFamily.Name, m_Size > 0 ? m_Size : baseFont.SizeInPoints, style);
        }
    }

    public abstract class AppearanceBase
    {
        /// <summary>Raised when a value changes, so that the owner shows it again.</summary>
        internal event EventHandler Changed;
        protected void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
        public abstract Color BackColor { get; set; }
        public abstract Color ForeColor { get; set; }
        public abstract object Image { get; set; }
        public abstract FontData FontData { get; }
        public abstract HAlign TextHAlign { get; set; }
        public abstract VAlign TextVAlign { get; set; }
    }

    public class Appearance : AppearanceBase
    {
        Color m_BackColor, m_ForeColor; object m_Image; HAlign m_TextHAlign; VAlign m_TextVAlign;
        readonly FontData m_FontData = new FontData();

        public Appearance() { m_FontData.Changed += (s, e) => OnChanged(); }

        public override Color BackColor { get { return m_BackColor; } set { m_BackColor = value; OnChanged(); } }
        public override Color ForeColor { get { return m_ForeColor; } set { m_ForeColor = value; OnChanged(); } }
        public override object Image { get { return m_Image; } set { m_Image = value; OnChanged(); } }
        public override FontData FontData { get { return m_FontData; } }
        public override HAlign TextHAlign { get { return m_TextHAlign; } set { m_TextHAlign = value; OnChanged(); } }
        public override VAlign TextVAlign { get { return m_TextVAlign; } set { m_TextVAlign = value; OnChanged(); } }
        /// <summary>
        /// BackColor2 and the properties below only hold their value in this stub. Setting them
        /// raises no Changed event, and ApplyTo never shows them, whereas Infragistics paints
        /// BackColor2 as a gradient by BackGradientStyle and draws borders with BorderColor.
        /// </summary>
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public Color ForeColorDisabled { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public GradientAlignment BackGradientAlignment { get; set; }
        public BackHatchStyle BackHatchStyle { get; set; }
        public TextTrimming TextTrimming { get; set; }
        public HAlign ImageHAlign { get; set; }
        public VAlign ImageVAlign { get; set; }
        public Image ImageBackground { get; set; }
        public ImageBackgroundStyle ImageBackgroundStyle { get; set; }
        public Alpha ImageBackgroundAlpha { get; set; }
        public Alpha BorderAlpha { get; set; }
        public Alpha ThemedElementAlpha { get; set; }
        public string ForceApplyResources { get; set; }

        /// <summary>The image to show: an Image, or an index/key into the owner's image list.</summary>
        internal Image GetImage(ImageList list)
        {
            if (m_Image is Image img) return img;
            if (list != null && m_Image is int i && i >= 0 && i < list.Images.Count) return list.Images[i];
            if (list != null && m_Image is string k && list.Images.ContainsKey(k)) return list.Images[k];
            return null;
        }

        /// <summary>Shows the values that are set on the given control.</summary>
        internal void ApplyTo(Control control)
        {
            if (control == null) return;
            // Controls that cannot show a see-through back colour keep their own.
            if (!m_BackColor.IsEmpty && (m_BackColor.A == 255 || control is ButtonBase || control is Label || control is Panel || control is GroupBox)) control.BackColor = m_BackColor;
            if (!m_ForeColor.IsEmpty) control.ForeColor = m_ForeColor;
            Font f = m_FontData.Apply(control.Font);
            if (f != control.Font) control.Font = f;
            ContentAlignment? align = ToContentAlignment(m_TextHAlign, m_TextVAlign);
            // Because no image list is passed, an index or key held in Image is never shown here,
            // whereas Infragistics looks such a value up in the owning control's image list.
            Image image = GetImage(null);
            switch (control)
            {
                case ButtonBase b:
                    if (image != null) b.Image = image;
                    if (align.HasValue) b.TextAlign = align.Value;
                    if (ImageAlign.HasValue) b.ImageAlign = ImageAlign.Value;
                    break;
                case Label l:
                    if (image != null) l.Image = image;
                    if (align.HasValue) l.TextAlign = align.Value;
                    if (ImageAlign.HasValue) l.ImageAlign = ImageAlign.Value;
                    break;
                case TextBox t:
                    if (m_TextHAlign == HAlign.Center) t.TextAlign = HorizontalAlignment.Center;
                    else if (m_TextHAlign == HAlign.Right) t.TextAlign = HorizontalAlignment.Right;
                    else if (m_TextHAlign == HAlign.Left) t.TextAlign = HorizontalAlignment.Left;
                    break;
            }
        }

        ContentAlignment? ImageAlign { get { return ToContentAlignment(ImageHAlign, ImageVAlign); } }

        /// <summary>Applies the appearance to the control now and whenever a value of it changes.</summary>
        internal static void Watch(Control control, Appearance appearance)
        {
            if (appearance == null) return;
            appearance.Changed += (s, e) => appearance.ApplyTo(control);
            appearance.ApplyTo(control);
        }

        internal static ContentAlignment? ToContentAlignment(HAlign h, VAlign v)
        {
            if (h == HAlign.Default && v == VAlign.Default) return null;
            int col = h == HAlign.Left ? 0 : h == HAlign.Right ? 2 : 1;
            int row = v == VAlign.Top ? 0 : v == VAlign.Bottom ? 2 : 1;
            return (ContentAlignment)(1 << (row * 4 + col));
        }
    }
}
