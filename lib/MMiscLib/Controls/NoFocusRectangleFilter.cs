namespace MMiscLib.Controls
{
    /// <summary>
    /// The grids' draw filter that leaves the focus rectangle out: 002's NoFocusRectangleDrawFilter
    /// under the name the grids use.
    /// </summary>
    public class NoFocusRectangleFilter : Bubblebreaker.NoFocusRectangleDrawFilter
    {
    }
}
