// Stand-in for Infragistics.Win.UIElement and its draw/creation filter hooks: a tree of rectangles with a
// context object each; the controls build it where a caller asks for it (ElementFromPoint, GetDescendant, ...).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public class UIElementsCollection : List<UIElement>
    {
    }

    public class UIElement
    {
        readonly UIElementsCollection m_ChildElements = new UIElementsCollection();

        public UIElement(UIElement parent) { Parent = parent; }
        public UIElement(UIElement parent, object context) : this(parent) { Context = context; }

        public UIElement Parent { get; private set; }
        public Rectangle Rect { get; set; }
        public Rectangle RectInsideBorders { get { return Rect; } }
        public Rectangle ClipRect { get { return Rect; } }
        public virtual object Context { get; set; }
        public UIElementsCollection ChildElements { get { return m_ChildElements; } }
        public bool HasChildElements { get { return m_ChildElements.Count > 0; } }
        public AppearanceBase Appearance { get; set; }
        public event UIElementEventHandler ElementClick;
        /// <summary>The element the mouse last entered, kept on the root element.</summary>
        public virtual UIElement LastElementEntered { get; set; }

        /// <summary>The control this element belongs to (the context of the root element).</summary>
        public virtual Control Control
        {
            get
            {
                for (UIElement e = this; e != null; e = e.Parent)
                    if (e.Context is Control c) return c;
                return null;
            }
        }

        /// <summary>The nearest context of the given type, from this element up.</summary>
        public virtual object GetContext(Type type)
        {
            for (UIElement e = this; e != null; e = e.Parent)
                if (e.Context != null && type.IsInstanceOfType(e.Context)) return e.Context;
            return null;
        }

        public UIElement GetAncestor(Type type)
        {
            for (UIElement e = Parent; e != null; e = e.Parent)
                if (type.IsInstanceOfType(e)) return e;
            return null;
        }

        public UIElement GetDescendant(Type type, object context)
        {
            foreach (UIElement child in m_ChildElements)
            {
                if (type.IsInstanceOfType(child) && (context == null || Equals(child.Context, context))) return child;
                UIElement found = child.GetDescendant(type, context);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>The deepest element whose rectangle holds the point.</summary>
        public virtual UIElement ElementFromPoint(Point point)
        {
            if (!Rect.Contains(point)) return null;
            for (int i = m_ChildElements.Count - 1; i >= 0; i--)
            {
                UIElement found = m_ChildElements[i].ElementFromPoint(point);
                if (found != null) return found;
            }
            return this;
        }
    }

    public class ButtonUIElement : UIElement
    {
        public ButtonUIElement(UIElement parent) : base(parent) { }
        public string Text { get; set; }
    }

    /// <summary>The root element of a control: its whole client area, with the control as context.</summary>
    public class ControlUIElementBase : UIElement
    {
        public ControlUIElementBase(Control control) : base(null, control) { Rect = control.ClientRectangle; }
    }

    public class UIElementEventArgs : EventArgs
    {
        public UIElementEventArgs(UIElement element) { Element = element; }
        public UIElement Element { get; private set; }
    }

    public delegate void UIElementEventHandler(object sender, UIElementEventArgs e);

    /// <summary>What a draw filter is asked about; the stand-in's controls draw themselves.</summary>
    public struct UIElementDrawParams
    {
    }

    public interface IUIElementDrawFilter
    {
        DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);
        bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);
    }

    public interface IUIElementCreationFilter
    {
        void AfterCreateChildElements(UIElement parent);
        bool BeforeCreateChildElements(UIElement parent);
    }

    /// <summary>What changed: a property id, and the change of a sub-object that caused it.</summary>
    public class PropChangeInfo
    {
        public PropChangeInfo(object propId, PropChangeInfo trigger) { PropId = propId; Trigger = trigger; }
        public object PropId { get; private set; }
        public PropChangeInfo Trigger { get; private set; }
    }

    public class PropertyChangedEventArgs : EventArgs
    {
        public PropertyChangedEventArgs(PropChangeInfo changeInfo) { ChangeInfo = changeInfo; }
        public PropChangeInfo ChangeInfo { get; private set; }
    }

    public delegate void PropertyChangedEventHandler(object sender, PropertyChangedEventArgs e);
}
