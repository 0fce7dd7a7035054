/*
 * Creation filter for a tab control that draws a gray "+" button in the tab header next to the
 * last tab and adds a new tab when it is clicked. The control calls AfterCreateChildElements for
 * each element it builds. BeforeCreateChildElements returns false, which leaves default child
 * creation alone.
 */
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabs;
using System;
using System.Drawing;

namespace OperatorUI
{
    /// <summary>
    /// Фильтр для добавления дополнительной вкладки
    /// </summary>
    class NewTabCreationFilter : IUIElementCreationFilter
    {

        public void AfterCreateChildElements(UIElement _parent)
        {
            var appearance = new Infragistics.Win.Appearance
                {
                    BackColor = Color.Gray
                };

            // A button is built for every tab item but attached only for the last tab. It is
            // placed 120 pixels right of that tab's left edge at the top of the header and is 65
            // by 24.
            if (_parent is TabItemUIElement)
            {
                var button = new ButtonUIElement(_parent) { Text = "+" };
                button.ElementClick += button_ElementClick;
                UltraTab tab = _parent.GetContext(typeof(UltraTab)) as UltraTab;
                if (tab.Index == tab.TabControl.Tabs.Count - 1)
                {
                    Rectangle rect = _parent.Rect;
                    var x = rect.X;
                    x += 120;

                    var r = new Rectangle(new Point(x, 0), new Size(65, 24));

                    button.Rect = r;
                    button.Appearance = appearance;
                    UIElement headerarea = _parent.GetAncestor(typeof(TabHeaderAreaUIElement));
                    headerarea.ChildElements.Add(button);
                }
                    
            }
        }

        public bool BeforeCreateChildElements(UIElement _parent)
        {
            return false;
        }

        private void button_ElementClick(object _sender, UIElementEventArgs _e)
        {
            // Finds the owning control from the clicked element. The new tab is named from the
            // count after adding, so with three tabs the new one is "Tab 4".
            UIElement tabControlElement = _e.Element.GetAncestor(typeof(UltraTabControlUIElement));
            UltraTabControl tabControl = tabControlElement.GetContext(typeof(UltraTabControl)) as UltraTabControl;
            var tab = tabControl.Tabs.Add();
            tab.Text = @"Tab " + tabControl.Tabs.Count;
        }


    }
}
