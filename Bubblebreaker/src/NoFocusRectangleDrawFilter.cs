using Infragistics.Win;

namespace Bubblebreaker
{
    /// <summary>
    /// Draw filter that suppresses drawing of the focus rectangle
    /// </summary>
    public class NoFocusRectangleDrawFilter : IUIElementDrawFilter
    {
        #region IUIElementDrawFilter Members

        /// <summary>
        /// Draws the custom UI element.
        /// </summary>
        /// <param name="drawPhase">The current draw phase.</param>
        /// <param name="drawParams">The element and clipping information.</param>
        /// <returns>True if phase is supported.</returns>
        /// <remarks>
        /// <p class="body">
        /// This method implements the <see cref="IUIElementDrawFilter.DrawElement"/> interface and is used to draw the custom UI element.
        /// </p>
        /// </remarks>
        public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            // Returning true for the focus phase tells the control the drawing was handled, so the
            // default focus rectangle is never painted.
            return true;
        }

        /// <summary>
        /// Gets the draw phases that are processed.
        /// </summary>
        /// <param name="drawParams">The element and clipping information.</param>
        /// <returns>Returns the filtered phase for the element.</returns>
        /// <remarks>
        /// <p class="body">
        /// This method implements the <see cref="IUIElementDrawFilter.GetPhasesToFilter"/> interface and is used to to request the draw phases to filter.
        /// </p>
        /// </remarks>
        public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            // Only the focus-drawing phase is filtered; all other phases draw normally.
            return DrawPhase.BeforeDrawFocus;
        }

        #endregion IUIElementDrawFilter Members


    }
}
