/*
 * Property-grid editor that opens a mixer control in a drop-down for a Mixer.MyMixer value and
 * returns the same object it received.
 */
using System;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;

namespace PlayerGUI {
  public class MixerEditor : UITypeEditor
    {
    private Mixer.UCMixer ui;
    public MixerEditor()
      : base()
    {

    }
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
    {
      if (context != null && context.Instance != null)
      {
        // Display a drop-down box with UI.
        return UITypeEditorEditStyle.DropDown;
      }

      return base.GetEditStyle(context);
    }

    public override object EditValue(ITypeDescriptorContext context, IServiceProvider sp, object value)
    {
      IWindowsFormsEditorService service = (IWindowsFormsEditorService)sp.GetService(typeof(IWindowsFormsEditorService));
      if (service == null)
        return value;
      // The control is created once per editor instance and reused each time the drop-down opens.
      if (ui == null)
        ui = new Mixer.UCMixer();
      // The cast throws if the value is not a Mixer.MyMixer.
      Mixer.MyMixer mixer = (Mixer.MyMixer)(value);
      ui.ChannelsCount = mixer.Count;
      ui.Mixer = mixer;
      // Blocks until the drop-down closes.
      service.DropDownControl(ui);

      return value;
    }

    
  }
}
