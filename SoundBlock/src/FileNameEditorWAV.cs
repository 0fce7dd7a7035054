/*
 * Narrows the inherited file-name dialog to .wav files by replacing its filter after the base
 * setup.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace SoundBlock
{
    public class FileNameEditorWAV : FileNameEditor
    {
        protected override void InitializeDialog(OpenFileDialog dlg)
        {
            base.InitializeDialog(dlg);
            dlg.Filter = "WAV files (*.wav)|*.wav";
        }
    }
}
