namespace MMiscLib.Controls
{
    /// <summary>
    /// The grids' draw filter that leaves the focus rectangle out: Bubblebreaker's NoFocusRectangleDrawFilter
    /// under the name the grids use.
    /// </summary>
    public class NoFocusRectangleFilter : Bubblebreaker.NoFocusRectangleDrawFilter
    {
    }
}
