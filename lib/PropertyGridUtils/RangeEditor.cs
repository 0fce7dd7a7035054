/*
 * Drop-down editor for a bounded integer property, shown through the grid's editor service as a
 * NumericUpDown or a TrackBar limited to the attribute's range. A MyProgressTrackValue also shows
 * its Progress in a bar under the slider, and is updated in place and returned.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace PropertyGridUtils
{
    /// <summary>
    /// Выпадающий редактор целого свойства в PropertyGrid: ползунок (DisplayTrackBar) или числовое поле
    /// (DisplayNumericEditor) в границах атрибута. Для MyProgressTrackValue под ползунком показывается Progress.
    /// PropDispNameWrapper отдаёт его свойствам с этими атрибутами.
    /// </summary>
    public class RangeEditor : UITypeEditor
    {
        private DisplayValueBoundsAttribute m_bounds;

        public RangeEditor(DisplayValueBoundsAttribute _bounds)
        {
            m_bounds = _bounds;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService service = provider != null ?
                (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService)) : null;
            // Without the grid's editor service no drop-down can be shown, so the value is
            // returned unchanged.
            if (service == null)
                return value;

            MyProgressTrackValue trackValue = value as MyProgressTrackValue;
            int current = trackValue != null ? trackValue.Value : Convert.ToInt32(value);
            // Clamps the start value so the controls accept it; with bounds 0..100, a stored 130
            // opens at 100.
            current = Math.Min(Math.Max(current, m_bounds.Minimum), m_bounds.Maximum);

            int result;
            if (m_bounds is DisplayNumericEditorAttribute)
            {
                NumericUpDown numeric = new NumericUpDown();
                numeric.Minimum = m_bounds.Minimum;
                numeric.Maximum = m_bounds.Maximum;
                numeric.Value = current;
                // DropDownControl returns only when the drop-down closes, so the value read next
                // is the user's final choice.
                service.DropDownControl(numeric);
                result = (int)numeric.Value;
            }
            else
            {
                Panel panel = new Panel();
                panel.Height = 45;
                TrackBar track = new TrackBar();
                track.Dock = DockStyle.Top;
                track.Minimum = m_bounds.Minimum;
                track.Maximum = m_bounds.Maximum;
                // One tick per tenth of the range, at least 1; range 0..100 gives 10, and range
                // 0..5 gives 0, which becomes 1.
                track.TickFrequency = Math.Max(1, (m_bounds.Maximum - m_bounds.Minimum) / 10);
                track.Value = current;
                panel.Controls.Add(track);
                if (trackValue != null)
                {
                    ProgressBar progress = new ProgressBar();
                    progress.Dock = DockStyle.Bottom;
                    progress.Height = 8;
                    progress.Minimum = m_bounds.Minimum;
                    progress.Maximum = m_bounds.Maximum;
                    // Progress is clamped like the value, because ProgressBar rejects values
                    // outside its range.
                    progress.Value = Math.Min(Math.Max(trackValue.Progress, m_bounds.Minimum), m_bounds.Maximum);
                    panel.Controls.Add(progress);
                    panel.Height += progress.Height;
                }
                service.DropDownControl(panel);
                result = track.Value;
            }

            // A MyProgressTrackValue gets the chosen number written into it and is returned as the
            // same instance; plain properties get a boxed int.
            if (trackValue != null)
            {
                trackValue.Value = result;
                return trackValue;
            }
            return result;
        }
    }
}
