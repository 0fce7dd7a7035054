namespace RALMEFEN.Utils
{
    /// <summary>
    /// General helpers. OperatorUI names the class through an alias; none of its members are called yet.
    /// </summary>
    public static class Utils
    {
    }
}
