// Stand-in for the Infragistics.Win enumerations the callers name.
namespace Infragistics.Win
{
    /// <summary>
    /// Plain enumerations of appearance, button, gradient, tool tip and value list settings.
    /// DrawPhase alone is a flags set in which each member is a distinct bit, so phases can be
    /// combined.
    /// </summary>
    public enum DefaultableBoolean { Default, True, False }
    public enum HAlign { Default, Left, Center, Right }
    public enum VAlign { Default, Top, Middle, Bottom }
    public enum UIElementBorderStyle { Default, None, Solid, Dotted, Dashed, Raised, Inset, RaisedSoft, InsetSoft, Etched, Rounded1, Rounded4, WindowsVista }
    public enum UIElementButtonStyle { Default, Button, Button3D, Flat, FlatBorderless, Borderless, PopupBorderless, Popup, Button3DOld, WindowsXPCommandButton, WindowsXPElement, ButtonSoft, Office2003ToolbarButton, Office2007RibbonButton, Office2010Button, NonImageButton, ScenicRibbonButton, WindowsVistaButton }
    public enum GradientStyle { Default, None, Vertical, Horizontal, BackwardDiagonal, ForwardDiagonal, Elliptical, Rectangular, Circular, VerticalBump, HorizontalBump, GlassTop37, GlassTop50, DiagonalLeft }
    public enum GradientAlignment { Default, Element, Client, Container, Form }
    public enum TextTrimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath, EllipsisCharacterWithLineLimit }
    public enum Alpha { Default, Opaque, Transparent, UseAlphaLevel }
    public enum ButtonDisplayStyle { Always, Never, OnMouseEnter, OnMouseHover, OnFocus }
    public enum DropDownStyle { Default, DropDown, DropDownList }
    public enum HeaderStyle { Default, Standard, XPThemed, WindowsXPCommand, WindowsVista }
    public enum ImageBackgroundStyle { Default, Centered, Stretched, Tiled }
    public enum ItemCheckArea { Default, CheckBox, Item }
    public enum ToolTipDisplayStyle { Default, Standard, BalloonTip, Office2007 }
    public enum ToolTipImage { Default, None, Error, Info, Warning }
    public enum ValueListDisplayStyle { Default, DisplayText, DataValue, Picture, DisplayTextAndPicture, DataValueAndPicture }
    public enum EmbeddableElementDisplayStyle { Default, Standard, StandardAlternate, Office2007 }
    public enum EditorWithComboValueSource { Default, SelectedItem, CheckedItems }
    public enum RelativePosition { Before, After }
    public enum BackHatchStyle { Default, None, Vertical, Horizontal, Wave, Cross, DiagonalCross }

    /// <summary>Phases of drawing an element that a draw filter may take over.</summary>
    [System.Flags]
    public enum DrawPhase
    {
        None = 0, BeforeDrawElement = 1, AfterDrawElement = 2, BeforeDrawBackColor = 4, AfterDrawBackColor = 8,
        BeforeDrawBorders = 16, AfterDrawBorders = 32, BeforeDrawForeground = 64, AfterDrawForeground = 128,
        BeforeDrawFocus = 256, AfterDrawFocus = 512, BeforeDrawImage = 1024, AfterDrawImage = 2048
    }
}
