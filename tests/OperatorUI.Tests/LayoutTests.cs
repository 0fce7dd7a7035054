using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static OperatorUI.Tests.MainWindowTools;

namespace OperatorUI.Tests
{
    /// <summary>
    /// Every form and user control whose designer lays it out from its resources (ComponentResourceManager.ApplyResources),
    /// created and shown as the program shows it: each control it shows has a size and lies inside its parent.
    /// </summary>
    public class LayoutTests
    {
        private static readonly OpCode[] s_opCodes = typeof(System.Reflection.Emit.OpCodes).GetFields()
            .Select(f => (System.Reflection.Emit.OpCode)f.GetValue(null)).Select(o => new OpCode(o)).ToArray();

        private struct OpCode
        {
            public OpCode(System.Reflection.Emit.OpCode _code) { Value = (ushort)_code.Value; Size = _code.Size; Operand = _code.OperandType; }
            public ushort Value;
            public int Size;
            public System.Reflection.Emit.OperandType Operand;
        }

        /// <summary>
        /// Whether _method calls ComponentResourceManager.ApplyResources (read from its IL).
        /// </summary>
        private static bool CallsApplyResources(MethodBase _method)
        {
            var il = _method.GetMethodBody()?.GetILAsByteArray();
            for (int i = 0; il != null && i < il.Length;)
            {
                ushort value = il[i] == 0xFE ? (ushort)(0xFE00 | il[i + 1]) : il[i];
                var code = s_opCodes.First(o => o.Value == value);
                i += code.Size;
                if (code.Operand == System.Reflection.Emit.OperandType.InlineMethod)
                {
                    var called = _method.Module.ResolveMethod(BitConverter.ToInt32(il, i));
                    if (called.Name == "ApplyResources" && typeof(System.ComponentModel.ComponentResourceManager).IsAssignableFrom(called.DeclaringType))
                        return true;
                }
                i += OperandSize(code.Operand, il, i);
            }
            return false;
        }

        private static int OperandSize(System.Reflection.Emit.OperandType _operand, byte[] _il, int _at)
        {
            switch (_operand)
            {
                case System.Reflection.Emit.OperandType.InlineNone: return 0;
                case System.Reflection.Emit.OperandType.ShortInlineBrTarget:
                case System.Reflection.Emit.OperandType.ShortInlineI:
                case System.Reflection.Emit.OperandType.ShortInlineVar: return 1;
                case System.Reflection.Emit.OperandType.InlineVar: return 2;
                case System.Reflection.Emit.OperandType.InlineI8:
                case System.Reflection.Emit.OperandType.InlineR: return 8;
                case System.Reflection.Emit.OperandType.InlineSwitch: return 4 + 4 * BitConverter.ToInt32(_il, _at);
                default: return 4;
            }
        }

        /// <summary>
        /// The forms and user controls of the program's own assemblies that lay themselves out from their resources.
        /// </summary>
        private static IEnumerable<Type> Designed()
        {
            var own = new Dictionary<string, Assembly>();
            var next = new Queue<Assembly>(new[] { typeof(NetUIForm).Assembly });
            while (next.Count > 0)
            {
                var assembly = next.Dequeue();
                if (own.ContainsKey(assembly.GetName().Name))
                    continue;
                own.Add(assembly.GetName().Name, assembly);
                foreach (var name in assembly.GetReferencedAssemblies().Where(n => n.GetPublicKeyToken()?.Length == 0 && !own.ContainsKey(n.Name)))
                    next.Enqueue(Assembly.Load(name));
            }
            return own.Values
                .SelectMany(a => a.GetTypes())
                .Where(t => typeof(Control).IsAssignableFrom(t) && !typeof(ToolStripDropDown).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters && t.GetConstructor(Type.EmptyTypes) != null)
                .Where(t => t.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly)
                    .Any(m => m.Name == "InitializeComponent" && CallsApplyResources(m)))
                .OrderBy(t => t.FullName);
        }

        private static HashSet<Type> s_designed = new HashSet<Type>();

        private static bool OwnVisible(Control _control)
        {
            var field = typeof(Control).GetField("is_visible", BindingFlags.Instance | BindingFlags.NonPublic);
            return field != null ? (bool)field.GetValue(_control)
                : (bool)typeof(Control).GetMethod("GetState", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_control, new object[] { 2 });
        }

        /// <summary>
        /// What is wrong with the layout of the controls _parent shows: one line a control that has no size, lies
        /// outside its parent or lies on another (a page of a tab control counts as shown).
        /// </summary>
        private static IEnumerable<string> Faults(Control _parent, string _path)
        {
            var placed = new List<Control>();
            foreach (Control control in _parent.Controls)
            {
                // a control's own inner parts have no name (the designer names each control it adds)
                if (!(control is TabPage) && !OwnVisible(control) || string.IsNullOrEmpty(control.Name))
                    continue;
                string path = _path + "/" + control.Name;
                var client = _parent.ClientRectangle;
                if (control.Width <= 0 || control.Height <= 0)
                    yield return path + " has no size (" + control.Bounds + ")";
                else if (!(_parent is ScrollableControl scrollable && scrollable.AutoScroll) && !(_parent is TabControl)
                    && !client.Contains(control.Bounds))
                    yield return path + " lies outside its parent (" + control.Bounds + " in " + client.Size + ")";
                else if (!(control is TabPage) && placed.FirstOrDefault(c => c.Bounds.IntersectsWith(control.Bounds)) is Control under)
                    yield return path + " lies on " + under.Name + " (" + control.Bounds + ", " + under.Bounds + ")";
                placed.Add(control);
                // a user control laid out by its own code is left to that code (a designed one is checked on its own)
                if (!(control is UserControl) || s_designed.Contains(control.GetType()))
                    foreach (var fault in Faults(control, path))
                        yield return fault;
            }
        }

        // Job: every screen shows its controls placed and sized where a user can read and use them.
        [Fact]
        public void EveryDesignedScreen_ShowsEachControlSizedInsideItsParent()
        {
            Setup();
            var faults = new List<string>();
            var types = Designed().ToList();
            s_designed = new HashSet<Type>(types);
            Assert.True(types.Count > 100, types.Count + " designed screens found");
            using (var timer = new Timer { Interval = 100 })
            {
                // a screen that asks something as it opens is answered
                timer.Tick += (s, e) =>
                {
                    foreach (var dialog in Application.OpenForms.OfType<Form>().Where(f => f.Modal).ToList())
                        dialog.DialogResult = DialogResult.Cancel;
                };
                timer.Start();
                foreach (var type in types)
                {
                    Form form = null;
                    try
                    {
                        var screen = (Control)Activator.CreateInstance(type);
                        form = screen as Form;
                        if (form == null)
                        {
                            form = new Form { ClientSize = screen.Size };
                            form.Controls.Add(screen);
                        }
                        form.StartPosition = FormStartPosition.Manual;
                        form.Location = Point.Empty;
                        form.Show();
                        Idle();
                        faults.AddRange(Faults(form, type.FullName));
                    }
                    catch (Exception ex)
                    {
                        faults.Add(type.FullName + " cannot be shown: " + (ex.InnerException ?? ex).GetType().Name + " " + (ex.InnerException ?? ex).Message);
                    }
                    finally
                    {
                        try { form?.Dispose(); } catch (Exception) { }
                    }
                }
            }
            Assert.True(faults.Count == 0, faults.Count + " faults:\n" + string.Join("\n", faults));
        }
    }
}
