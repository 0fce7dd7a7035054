/*
 * Shrinks the indentation of Infragistics tree nodes with a creation filter. Before an element's
 * children are built, node connector elements are dropped from their parent. After a pre-node area
 * is built, the selectable area is moved to 5 pixels right of that area's left edge, and the
 * pre-node area is removed.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;

namespace OperatorUI.CreationFilters
{
    class SmallIndentCreationFilter : IUIElementCreationFilter
    {
        public bool BeforeCreateChildElements(UIElement parent)
        {
            if (parent is NodeConnectorUIElement)
            {
                parent.Parent.ChildElements.Remove(parent);
            }

            // Returning false lets the control create the element's children as usual.
            return false;
        }

        public void AfterCreateChildElements(UIElement parent)
        {
            PreNodeAreaUIElement preNodeArea = (parent as PreNodeAreaUIElement);

            if (preNodeArea != null)
            {
                // This expects the selectable area to be the second child of the pre-node area's
                // parent. Any other element type there leaves the layout unchanged.
                NodeSelectableAreaUIElement selectableArea = (parent.Parent.ChildElements[1] as NodeSelectableAreaUIElement);

                if (selectableArea != null)
                {
                    selectableArea.Rect = new System.Drawing.Rectangle(preNodeArea.Rect.X + 5, preNodeArea.Rect.Y, selectableArea.Rect.Width, selectableArea.Rect.Height);
                    parent.Parent.ChildElements.Remove(parent);
                }
            }
        }
    }
}
