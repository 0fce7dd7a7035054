/*
 * Keeps a form's window state, location and size, plus a zoom multiplier and an auto-scaling flag,
 * in UserProfileConfig, each under a key made of a base name and a property suffix. LoadConfig
 * reads the values back and keeps the form's current value for any key that is missing, blank or
 * does not parse. SaveConfig writes every value as a string. The typed Load overloads report
 * whether a stored value was applied, so paired values such as X and Y are set only when both
 * load.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using UserProfile;

namespace VideoPlayerGUI
{
    public class VideoWindowSettings
    {
        private string BaseName;

        public double Multiplier = 1.0;
        public bool AutoScaling = true;

        public VideoWindowSettings(string base_name)
        {
            // guarda o nome base para recuperação dos valores
            BaseName = base_name;
        }

        /// <summary>
        /// Leaves value untouched and returns false when the stored string is blank or is not a
        /// valid integer, so callers pass in the current value as the default.
        /// </summary>
        protected bool Load(string name, ref int value)
        {
            int parsed;

            // recupera o valor armazenado
            string stored = UserProfileConfig.Instance.Load(name);

            if (!string.IsNullOrWhiteSpace(stored) && int.TryParse(stored, out parsed))
            {
                value = parsed;
                return true;
            }
            return false;
        }

        protected bool Load(string name, ref bool value)
        {
            bool parsed;

            // recupera o valor armazenado
            string stored = UserProfileConfig.Instance.Load(name);

            if (!string.IsNullOrWhiteSpace(stored) && bool.TryParse(stored, out parsed))
            {
                value = parsed;
                return true;
            }
            return false;
        }

        protected bool Load(string name, ref double value)
        {
            double parsed;

            // recupera o valor armazenado
            string stored = UserProfileConfig.Instance.Load(name);

            if (!string.IsNullOrWhiteSpace(stored) && double.TryParse(stored, out parsed))
            {
                value = parsed;
                return true;
            }
            return false;
        }

        protected void Save(string name, int value)
        {
            UserProfileConfig.Instance.Save(name, value.ToString());
        }

        protected void Save(string name, bool value)
        {
            UserProfileConfig.Instance.Save(name, value.ToString());
        }

        protected void Save(string name, double value)
        {
            UserProfileConfig.Instance.Save(name, value.ToString());
        }

        /// <summary>
        /// Builds the storage key; for example, base name "Video" and "SizeW" give "Video_SizeW".
        /// </summary>
        protected string GetConfigName( string propname )
        {
            return BaseName + "_" + propname;
        }

        public void LoadConfig( Form frm )
        {
            // carrega o estado da janela
            int windowState = (int)frm.WindowState;
            // A stored Minimized state is skipped so the window never reopens minimized; any other
            // stored integer is cast straight to FormWindowState.
            if (
                Load(GetConfigName("WinState"), ref windowState) &&
                windowState != (int)FormWindowState.Minimized
                )
                frm.WindowState = (FormWindowState)windowState;

            // carrega a posição da janela
            int x = frm.Location.X;
            int y = frm.Location.Y;
            // The && short-circuits, so Y is read only when X loaded; if either fails, the form
            // keeps its current location.
            if (
                Load(GetConfigName("LocationX"), ref x) &&
                Load(GetConfigName("LocationY"), ref y))
            {
                frm.Location = new Point(x, y);
                Trace.WriteLine(string.Format("VideoWindowConfig.LoadConfig Form='{0}' Location=[{1},{2}]", frm.Name, frm.Location.X, frm.Location.Y));
            }

            // carrega o tamanho da janela
            int width = frm.Size.Width;
            int height = frm.Size.Height;
            // Width and height follow the same all-or-nothing rule as the location.
            if (
                Load(GetConfigName("SizeW"), ref width) &&
                Load(GetConfigName("SizeH"), ref height))
            {
                frm.Size = new Size(width, height);
                Trace.WriteLine(string.Format("VideoWindowConfig.LoadConfig Form='{0}' Size=[{1},{2}]", frm.Name, frm.Size.Width, frm.Size.Height));
            }

            // The return values are ignored here: on failure Multiplier and AutoScaling keep their
            // current field values, which are 1.0 and true for a new instance.
            Load(GetConfigName("Multiplier"), ref Multiplier);
            Load(GetConfigName("AutoScaling"), ref AutoScaling);
        }

        public void SaveConfig( Form frm )
        {
            //guarda estado
            Save(GetConfigName("WinState"), (int)frm.WindowState);

            //guarda posição
            Save(GetConfigName("LocationX"), frm.Location.X);
            Save(GetConfigName("LocationY"), frm.Location.Y);

            //guarda tamanho
            Save(GetConfigName("SizeW"), frm.Size.Width);
            Save(GetConfigName("SizeH"), frm.Size.Height);

            Save(GetConfigName("Multiplier"), Multiplier);
            Save(GetConfigName("AutoScaling"), AutoScaling);
            Trace.WriteLine(string.Format("VideoWindowConfig.SaveConfig Form='{0}' Size=[{1},{2}]", frm.Name, frm.Size.Width, frm.Size.Height));
        }

    }
}
