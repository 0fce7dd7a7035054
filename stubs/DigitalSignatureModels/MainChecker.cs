// Plain stand-in for the digital-signature checker (DigitalSignatureModels.MainChecker) and its
// window (DigitalSignatureUI): there is no signature service here, so every recording is reported
// as carrying no signature, and the window lists nothing to play.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DigitalSignatureModels
{
    public enum CheckState
    {
        CheckStateNone,
        CheckStateGood,
        CheckStateBad,
        CheckStateFail
    }

    public delegate void AllCompletedDelegate(CheckState _state);

    public class MainChecker : IDisposable
    {
        public MainChecker(string _fileName)
        {
            FileName = _fileName;
        }

        public string FileName { get; private set; }

        public event AllCompletedDelegate OnAllCompleted;

        public void StartWork()
        {
            if (OnAllCompleted != null)
                OnAllCompleted(CheckState.CheckStateNone);
        }

        public void Dispose()
        {
            OnAllCompleted = null;
        }
    }
}

namespace DigitalSignatureUI
{
    public delegate void WatermarkPlayDelegate(int _position);

    public class FormDigitalSignatureUI : Form
    {
        public FormDigitalSignatureUI(DigitalSignatureModels.MainChecker _checker)
        {
            Text = _checker.FileName;
            Size = new Size(300, 120);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
        }

        public event WatermarkPlayDelegate OnWatermarkPlay;
    }

    public static class Images
    {
        public static readonly Bitmap progress = new Bitmap(16, 16);
        public static readonly Bitmap all_ok = new Bitmap(16, 16);
        public static readonly Bitmap fail = new Bitmap(16, 16);
        public static readonly Bitmap normal = new Bitmap(16, 16);
    }
}
