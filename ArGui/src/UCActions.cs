using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NetUIResources;

namespace ArGui
{
    public delegate void ActionsChangedHandler(Int64 mask, Boolean state);

    /// <summary>
    /// Checklist of the flags of a privilege enum: one line per bit (the first name declared for it), lines whose
    /// bit is in HideMask are not shown; Rights is the set of checked bits, hidden bits included.
    /// </summary>
    public class UCActions : UserControl
    {
        private readonly CheckedListBox m_List = new CheckedListBox();
        private readonly List<KeyValuePair<Int64, string>> m_Actions = new List<KeyValuePair<Int64, string>>();
        private Int64 m_Rights;
        private Int64 m_HideMask;
        private bool m_Filling;

        public event ActionsChangedHandler OnActionsChanged;

        public UCActions()
        {
            m_List.Dock = DockStyle.Fill;
            m_List.CheckOnClick = true;
            m_List.IntegralHeight = false;
            m_List.ItemCheck += List_ItemCheck;
            Controls.Add(m_List);
        }

        /// <summary>
        /// Lists the single-bit members of the enum, with their text from the enum resources or the string table
        /// </summary>
        public void Init(Type _enumType, Int64 _hideMask)
        {
            m_Actions.Clear();
            foreach (FieldInfo field in _enumType.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                Int64 bit = Convert.ToInt64(field.GetValue(null));
                if (bit == 0 || (bit & (bit - 1)) != 0 || m_Actions.Any(x => x.Key == bit))
                    continue;
                // The enum texts are by language: the invariant culture has none
                CultureInfo culture = CultureInfo.CurrentUICulture;
                string text = culture.Equals(CultureInfo.InvariantCulture) ? null
                            : EnumDescriptors.EnumHelper.GetResourceString(_enumType.Name + "_" + field.Name, culture);
                if (string.IsNullOrWhiteSpace(text))
                    text = ResStringLoader.LoadString(field.Name);
                m_Actions.Add(new KeyValuePair<Int64, string>(bit, string.IsNullOrWhiteSpace(text) ? field.Name : text));
            }
            HideMask = _hideMask;
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Int64 HideMask
        {
            get { return m_HideMask; }
            set
            {
                m_HideMask = value;
                Fill();
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Int64 Rights
        {
            get { return m_Rights; }
            set
            {
                m_Rights = value;
                Fill();
            }
        }

        private void Fill()
        {
            m_Filling = true;
            m_List.Items.Clear();
            foreach (var action in m_Actions.Where(x => (x.Key & m_HideMask) == 0))
                m_List.Items.Add(new ActionItem(action.Key, action.Value), (m_Rights & action.Key) != 0);
            m_Filling = false;
        }

        private void List_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (m_Filling)
                return;
            ActionItem item = (ActionItem)m_List.Items[e.Index];
            bool state = e.NewValue == CheckState.Checked;
            m_Rights = state ? m_Rights | item.Bit : m_Rights & ~item.Bit;
            if (OnActionsChanged != null)
                BeginInvokeIfCreated(() => OnActionsChanged(item.Bit, state));
        }

        /// <summary>
        /// The handler may set Rights or HideMask, which refills the list: it runs after the check has been applied.
        /// </summary>
        private void BeginInvokeIfCreated(MethodInvoker _action)
        {
            if (IsHandleCreated)
                BeginInvoke(_action);
            else
                _action();
        }

        private class ActionItem
        {
            public readonly Int64 Bit;
            private readonly string m_Text;

            public ActionItem(Int64 _bit, string _text)
            {
                Bit = _bit;
                m_Text = _text;
            }

            public override string ToString()
            {
                return m_Text;
            }
        }
    }
}
