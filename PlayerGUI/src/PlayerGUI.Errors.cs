/*
 * Shows modal message boxes about the wave output device, loading every text from resource keys
 * through the loader alias, with the same title key for all three.
 */
namespace PlayerGUI
{
	using System.Windows.Forms;
	using PlayerError_Control = NetUIResources.ResStringLoader;

    public class PlayerError
    {
        public static void ShowDefaultWavOutDeviceError()
        {
            MessageBox.Show(PlayerError_Control.LoadString("WavOutDeviceError_DefaultText"),
                        PlayerError_Control.LoadString("WavOutDeviceError_Title"), MessageBoxButtons.OK,
                        MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Like the parameterless overload, but the body text comes from the resource key passed in
        /// `tag`.
        /// </summary>
        public static void ShowDefaultWavOutDeviceError(string tag)
        {
            MessageBox.Show(PlayerError_Control.LoadString(tag),
                        PlayerError_Control.LoadString("WavOutDeviceError_Title"), MessageBoxButtons.OK,
                        MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        public static void ShowDefaultWavOutDeviceWarning(string tag)
        {
            // Passes a new TopMost form as the owner so the box is placed above other windows, and
            // uses a warning icon instead of an error icon.
            MessageBox.Show(new Form() { TopMost = true }, PlayerError_Control.LoadString(tag),
                        PlayerError_Control.LoadString("WavOutDeviceError_Title"), MessageBoxButtons.OK,
                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }
    }
}
