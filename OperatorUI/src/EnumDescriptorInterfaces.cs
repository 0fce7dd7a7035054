using System.Collections.Generic;

namespace OperatorUI
{
    /// <summary>
    /// The elements of an enum that EnumSwitch and EnumSwitchForm offer, whatever the enum
    /// </summary>
    public interface IEnumDescriptor
    {
        List<EnumDescriptorElement> Items { get; }
    }

    /// <summary>
    /// A control that can stop painting itself (EnumSwitch hides its label and button so)
    /// </summary>
    public interface ISkipPaint
    {
        bool SkipPaint { get; set; }
    }

    /// <summary>
    /// The window messages the SkipPaint controls drop
    /// </summary>
    public enum Msg
    {
        WM_SETFOCUS = 0x0007,
        WM_KILLFOCUS = 0x0008,
        WM_PAINT = 0x000F,
        WM_ERASEBKGND = 0x0014,
        WM_NCPAINT = 0x0085
    }
}
